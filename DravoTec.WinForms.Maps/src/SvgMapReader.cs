/*
 * Reads an SVG map document and turns its elements into GDI+ annotation objects sized for the
 * current screen. FindSvgElement should run first: it locates the root svg element, stores the
 * scaled viewBox size on the gallery through ReadViewBox, and takes the default font from the
 * first g element's style. The Read methods then convert single text, line, polyline, path and
 * rectangle nodes. Each shape goes through an Add helper that fills an AnnotationGroup, and a
 * group holding one member is unwrapped. Every coordinate passes through ParseNumber or the
 * viewBox and transform parsing, which scale SVG points to pixels by screen DPI / 72.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Xml;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
    /// <summary>
    /// SVG to GDI+ scaling algorithm
    /// 1. SVG geometry is measured in points (1/72 of an inch)
    /// 2. Get the screen dpi and calculate the difference between Point size and Pixel size
    /// 3. To convert from user space to device space scale all geometry definitions using the above difference in 2.
    /// </summary>
    internal class SvgMapReader
    {
        /// <summary>
        /// SVG user units are taken as points, so every parsed value is multiplied by DPI / 72; at
        /// 96 DPI a value of 72 becomes 96 pixels.
        /// </summary>
        private const double PointsPerInch = 72.0;
        /// <summary>
        /// Supplies the map font in the constructor and receives the pixel size that ReadViewBox
        /// computes.
        /// </summary>
        private MapGallery gallery;
        /// <summary>
        /// Invariant culture for all number parsing, so "12.5" reads the same whatever the thread
        /// culture is.
        /// </summary>
        private CultureInfo culture;
        /// <summary>
        /// Default font family for text that has no font-family of its own; FindSvgElement may
        /// replace it with the g element's style.
        /// </summary>
        private string currentFontName;
        /// <summary>
        /// Default font size, paired with currentFontName and replaced in the same way.
        /// </summary>
        private float currentFontSize;
        /// <summary>
        /// The map's own font, kept so ReadTextAnnotation can tell whether a text element asks for
        /// a different font.
        /// </summary>
        private Font mapFont;
        /// <summary>
        /// The defaults start as the map font's family name and size, so text with no style still
        /// gets a usable font.
        /// </summary>
        public SvgMapReader(MapGallery gallery)
        {
            this.gallery = gallery;
            this.mapFont = this.gallery.Map.Font;
            this.currentFontName = this.mapFont.FontFamily.Name;
            this.currentFontSize = this.mapFont.Size;
            this.culture = CultureInfo.InvariantCulture;
        }
        /// <summary>
        /// Only name is upper-cased, so upperName must already be in upper case; for example
        /// "viewBox" matches "VIEWBOX".
        /// </summary>
        internal static bool IsEqualIgnoreCase(string name, string upperName, CultureInfo nameCulture)
        {
            return name.ToUpper(nameCulture) == upperName;
        }
        /// <summary>
        /// The invariant culture makes "id" upper-case to "ID" whatever the thread culture, so
        /// culture-specific letter mapping cannot break a match.
        /// </summary>
        internal bool IsNameEqual(string name, string upperName)
        {
            return IsEqualIgnoreCase(name, upperName, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Only element children of the document are checked, and the first one named svg (any
        /// case) is used. The method returns its first child named g, or null when there is no svg
        /// element or the svg element has no g child.
        /// </summary>
        internal XmlNode FindSvgElement(XmlDocument document)
        {
            XmlNode xmlNode = null;
            IEnumerator enumerator = document.ChildNodes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                xmlNode = (XmlNode)enumerator.Current;
                if (xmlNode.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (this.IsNameEqual(xmlNode.Name, "SVG"))
                {
                    // The viewBox is read as soon as the svg element is found, so MapSvgSize is
                    // set even when null is returned for lack of a g element.
                    this.ReadViewBox(xmlNode);
                    IEnumerator childEnumerator = xmlNode.ChildNodes.GetEnumerator();
                    while (childEnumerator.MoveNext())
                    {
                        XmlNode groupNode = (XmlNode)childEnumerator.Current;
                        if (this.IsNameEqual(groupNode.Name, "G"))
                        {
                            XmlAttributeCollection attributes = groupNode.Attributes;
                            IEnumerator attributeEnumerator = attributes.GetEnumerator();
                            while (attributeEnumerator.MoveNext())
                            {
                                XmlAttribute xmlAttribute = (XmlAttribute)attributeEnumerator.Current;
                                if (this.IsNameEqual(xmlAttribute.Name, "STYLE"))
                                {
                                    // The reader's own default font fields are the out targets
                                    // here, so later text without a style inherits the group's
                                    // font.
                                    this.ParseFontStyle(xmlAttribute.Value, out currentFontName, out currentFontSize);
                                    break;
                                }
                            }
                            return groupNode;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the value of the first attribute named id in any case, or null when there is
        /// none or the node has no attribute collection, as text and whitespace nodes do.
        /// </summary>
        internal string GetElementId(XmlNode node)
        {
            string result = null;
            XmlAttributeCollection attributes = node.Attributes;
            if (attributes != null)
            {
                IEnumerator enumerator = attributes.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    XmlAttribute xmlAttribute = (XmlAttribute)enumerator.Current;
                    if (this.IsNameEqual(xmlAttribute.Name, "ID"))
                    {
                        result = xmlAttribute.Value;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// MapSvgSize is reset to 0×0 first, so an svg element without a viewBox leaves the gallery
        /// with an empty size.
        /// </summary>
        internal void ReadViewBox(XmlNode node)
        {
            string text = string.Empty;
            this.gallery.MapSvgSize = new Size(0, 0);
            float dpi = GetScreenDpi();
            XmlAttributeCollection attributes = node.Attributes;
            IEnumerator enumerator = attributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                XmlAttribute xmlAttribute = (XmlAttribute)enumerator.Current;
                if (!IsNameEqual(xmlAttribute.Name, "VIEWBOX"))
                {
                    continue;
                }
                text = xmlAttribute.Value;
                break;
            }
            if (text.Length > 0)
            {
                // The first two tokens, min-x and min-y, are read and discarded.
                text = SplitFirstToken(text, out string token);
                text = SplitFirstToken(text, out token);
                text = SplitFirstToken(text, out token);
                // The third token is the width. It is rounded to an integer before scaling, so "0
                // 0 720 360" at 96 DPI gives 720*96/72 = 960 by 480 pixels.
                int width = (int)(Convert.ToInt32(Convert.ToDouble(token, culture), culture) * dpi / PointsPerInch);
                text = SplitFirstToken(text, out token);
                int height = (int)(Convert.ToInt32(Convert.ToDouble(token, culture), culture) * dpi / PointsPerInch);
                this.gallery.MapSvgSize = new Size(width, height);
            }
        }
        /// <summary>
        /// Uses the node's TRANSFORM attribute for the text position.
        /// </summary>
        internal AnnotationText ReadTextAnnotation(XmlNode node, out string text, out ViewMode viewMode)
        {
            return this.ReadTextAnnotation(node, out text, out viewMode, false);
        }
        internal AnnotationText ReadTextAnnotation(XmlNode node, out string text, out ViewMode viewMode, bool reserved)
        {
            int left = 0;
            int top = 0;
            string fontName = this.currentFontName;
            float fontSize = this.currentFontSize;
            // The font fields are preset and then overwritten through ReadTextSpan's out
            // parameters, which fall back to the current defaults.
            text = this.ReadTextSpan(node, out left, out top, "TRANSFORM", out fontName, out fontSize);
            AnnotationText annotation =
                new AnnotationText(text);
            annotation.Clip = false;
            annotation.WordWrap = false;
            // A font that differs from the map font in family or size gets a new Font, which drops
            // the map font's style, and Secondary view mode. Otherwise the text gets a copy of the
            // map font with its style and Tertiary view mode.
            if (fontName != this.mapFont.FontFamily.Name || fontSize != this.mapFont.Size)
            {
                annotation.Font = new Font(fontName, fontSize);
                viewMode = ViewMode.Secondary;
            } else
            {
                annotation.Font =
                    new Font(mapFont.FontFamily, mapFont.Size, mapFont.Style);
                viewMode = ViewMode.Tertiary;
            }
            annotation.Color = Color.Transparent;
            // Moves the box up by the font height and 5 more pixels, and left by 5. A scaled
            // position (133, 266) with a 10-point font gives Left 128 and Top 251.
            annotation.Left = left - 5;
            annotation.Top = top - (int)fontSize - 5;
            annotation.Align = StringAlignment.Center;
            annotation.LineAlignment = StringAlignment.Center;
            annotation.Border.Color = Color.Transparent;
            return annotation;
        }
        /// <summary>
        /// Builds a two-point polygon from x1/y1/x2/y2 and colours it from the first style
        /// attribute that has a fill.
        /// </summary>
        internal AnnotationObject ReadLine(XmlNode node)
        {
            AnnotationGroup group = new AnnotationGroup();
            this.AddLine(group, node);
            IEnumerator enumerator = node.Attributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                XmlAttribute xmlAttribute = (XmlAttribute)enumerator.Current;
                if (!this.IsNameEqual(xmlAttribute.Name, "STYLE"))
                {
                    continue;
                }
                this.ParseFillColor(xmlAttribute.Value, out Color fillColor);
                if (!fillColor.IsEmpty)
                {
                    // The fill is applied to the group, which passes it on to its members, so an
                    // unwrapped single child keeps the colour too.
                    group.Color = fillColor;
                }
                break;
            }
            // Bounds are recalculated before any unwrapping, so both the group and its single
            // member have current bounds.
            group.RecalcBounds();
            if (group.List.Count == 1)
            {
                return group.List[0];
            }
            return group;
        }
        /// <summary>
        /// Same flow as ReadLine, but the vertices come from the points attribute through
        /// AddPolygon.
        /// </summary>
        internal AnnotationObject ReadPolyline(XmlNode node)
        {
            AnnotationGroup group = new AnnotationGroup();
            this.AddPolygon(group, node);
            IEnumerator enumerator = node.Attributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                XmlAttribute xmlAttribute = (XmlAttribute)enumerator.Current;
                if (!this.IsNameEqual(xmlAttribute.Name, "STYLE"))
                {
                    continue;
                }
                this.ParseFillColor(xmlAttribute.Value, out Color fillColor);
                if (!fillColor.IsEmpty)
                {
                    group.Color = fillColor;
                }
                break;
            }
            group.RecalcBounds();
            if (group.List.Count == 1)
            {
                return group.List[0];
            }
            return group;
        }
        /// <summary>
        /// Same flow as ReadLine, but the d attribute goes through AddPath, which can produce
        /// several polygons. The group is only unwrapped when there was one subpath.
        /// </summary>
        internal AnnotationObject ReadPath(XmlNode node)
        {
            AnnotationGroup group = new AnnotationGroup();
            this.AddPath(group, node);
            IEnumerator enumerator = node.Attributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                XmlAttribute xmlAttribute = (XmlAttribute)enumerator.Current;
                if (!this.IsNameEqual(xmlAttribute.Name, "STYLE"))
                {
                    continue;
                }
                this.ParseFillColor(xmlAttribute.Value, out Color fillColor);
                if (!fillColor.IsEmpty)
                {
                    group.Color = fillColor;
                }
                break;
            }
            group.RecalcBounds();
            if (group.List.Count == 1)
            {
                return group.List[0];
            }
            return group;
        }
        /// <summary>
        /// Same flow as ReadLine, but the shape is a four-corner polygon built from x, y, width and
        /// height.
        /// </summary>
        internal AnnotationObject ReadRectangle(XmlNode node)
        {
            AnnotationGroup group = new AnnotationGroup();
            this.AddRectangle(group, node);
            IEnumerator enumerator = node.Attributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                XmlAttribute xmlAttribute = (XmlAttribute)enumerator.Current;
                if (!this.IsNameEqual(xmlAttribute.Name, "STYLE"))
                {
                    continue;
                }
                this.ParseFillColor(xmlAttribute.Value, out Color fillColor);
                if (!fillColor.IsEmpty)
                {
                    group.Color = fillColor;
                }
                break;
            }
            group.RecalcBounds();
            if (group.List.Count == 1)
            {
                return group.List[0];
            }
            return group;
        }
        /// <summary>
        /// The position is only set when the named attribute has text with "(" after its first
        /// character. For "matrix(1 0 0 1 100 200)" the fifth and sixth numbers give x = 133 and y
        /// = 266 at 96 DPI. Text is gathered only when attributeName is exactly "TRANSFORM"
        /// (case-sensitive); for any other name the method returns null.
        /// </summary>
        internal string ReadTextSpan(XmlNode node, out int x, out int y, string attributeName, out string fontName, out float fontSize)
        {
            string text = string.Empty;
            x = 0;
            y = 0;
            string result = null;
            fontName = this.currentFontName;
            fontSize = this.currentFontSize;
            float dpi = GetScreenDpi();
            XmlAttributeCollection attributes = node.Attributes;
            IEnumerator enumerator = attributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                XmlAttribute xmlAttribute = (XmlAttribute)enumerator.Current;
                if (!this.IsNameEqual(xmlAttribute.Name, attributeName))
                {
                    continue;
                }
                text = xmlAttribute.Value;
                break;
            }
            if (text.Length > 0)
            {
                int openIndex = text.IndexOf("(");
                if (openIndex > 0)
                {
                    text = text.Substring(openIndex + 1);
                    // SplitFirstToken cuts at the first space, so these five calls leave the fifth
                    // matrix number in token. The sixth number is then cut at ")" because no space
                    // is left.
                    text = this.SplitFirstToken(text, out string token);
                    text = this.SplitFirstToken(text, out token);
                    text = this.SplitFirstToken(text, out token);
                    text = this.SplitFirstToken(text, out token);
                    text = this.SplitFirstToken(text, out token);
                    x = (int)(Convert.ToInt32(Convert.ToDouble(token, culture), culture) * dpi / PointsPerInch);
                    text = this.SplitFirstToken(text, out token);
                    y = (int)(Convert.ToInt32(Convert.ToDouble(token, culture), culture) * dpi / PointsPerInch);
                }
            }
            if (attributeName != "TRANSFORM")
            {
                return null;
            }
            // Each tspan child adds its trimmed text. A tspan whose y differs from the last y seen
            // starts a new CRLF line; one with the same y is joined with no separator.
            if (node.ChildNodes.Count > 0)
            {
                double lastY = 0.0;
                IEnumerator childEnumerator = node.ChildNodes.GetEnumerator();
                while (childEnumerator.MoveNext())
                {
                    XmlNode xmlNode = (XmlNode)childEnumerator.Current;
                    // Significant whitespace between spans is skipped here; other non-tspan nodes
                    // are skipped by the name check below.
                    if (xmlNode.NodeType == XmlNodeType.SignificantWhitespace)
                    {
                        continue;
                    }
                    if (!this.IsNameEqual(xmlNode.Name, "TSPAN"))
                    {
                        continue;
                    }
                    XmlAttributeCollection spanAttributes = xmlNode.Attributes;
                    bool newLine = false;
                    IEnumerator spanAttributeEnumerator = spanAttributes.GetEnumerator();
                    while (spanAttributeEnumerator.MoveNext())
                    {
                        XmlAttribute spanAttribute = (XmlAttribute)spanAttributeEnumerator.Current;
                        // A style attribute ends the scan of that span's attributes, so a y
                        // attribute placed after it is not read. Because each styled span
                        // overwrites fontName and fontSize, the last styled span sets the font.
                        if (this.IsNameEqual(spanAttribute.Name, "STYLE"))
                        {
                            this.ParseFontStyle(spanAttribute.Value, out fontName,
                                out fontSize);
                            break;
                        }
                        if (newLine || !this.IsNameEqual(spanAttribute.Name, "Y"))
                        {
                            continue;
                        }
                        // The "px" suffix is removed by writing back into the attribute, which
                        // changes the loaded XmlDocument.
                        if (spanAttribute.Value.EndsWith("px"))
                        {
                            spanAttribute.Value =
                                spanAttribute.Value.Substring(0,
                                spanAttribute.Value.Length - 2);
                        }
                        // lastY starts at 0, so the first span at a non-zero y only records its y,
                        // since result is still null and no line break is added.
                        if (double.Parse(spanAttribute.Value, culture) != lastY)
                        {
                            newLine = true;
                            lastY = double.Parse(spanAttribute.Value, culture);
                        }
                    }
                    if (result == null)
                    {
                        result = xmlNode.InnerText.Trim();
                    }
                    else if (newLine)
                    {
                        result = result + "\r\n" + xmlNode.InnerText.Trim();
                    }
                    else
                    {
                        result += xmlNode.InnerText.Trim();
                    }
                }
            }
            // With no tspan children the whole node's trimmed InnerText is used, so plain text
            // elements still return their content.
            if (result == null)
            {
                result = node.InnerText.Trim();
            }
            return result;
        }
        /// <summary>
        /// Returns the horizontal DPI of the screen, or 96 when no screen graphics can be created.
        /// The same value scales both x and y.
        /// </summary>
        private static float GetScreenDpi()
        {
            float result = 96f;
            // A new screen graphics object is created and disposed on every call, and ParseNumber
            // calls this method once per number.
            GraphicsEx graphicsEx = GraphicsEx.FromScreen();
            if (graphicsEx != null)
            {
                result = graphicsEx.Graphics.DpiX;
                graphicsEx.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Only the exact lowercase "fill:#" followed by six hex digits is read. For example
        /// "fill:#FF8000" gives (255, 128, 0). Without a match the colour stays Color.Empty, and
        /// the Read methods then leave the group colour unchanged.
        /// </summary>
        internal void ParseFillColor(string style, out Color color)
        {
            color = Color.Empty;
            int index = style.IndexOf("fill:#", 0);
            if (index >= 0)
            {
                index += "fill:#".Length;
                color =
                    Color.FromArgb(int.Parse(style.Substring(index, 2),
                    NumberStyles.AllowHexSpecifier, culture),
                    int.Parse(style.Substring(index + 2, 2),
                    NumberStyles.AllowHexSpecifier, culture),
                    int.Parse(style.Substring(index + 4, 2),
                    NumberStyles.AllowHexSpecifier, culture));
            }
        }
        /// <summary>
        /// Adds spaces at case changes in a font name. "TimesNewRoman" becomes "Times New Roman"
        /// and "ArialMT" becomes "Arial MT". The first character and the last two are always copied
        /// as they are, and the separated flag stops a second space straight after one was added.
        /// </summary>
        private string SplitWords(string text)
        {
            string result = text;
            StringBuilder stringBuilder = new StringBuilder();
            int length = text.Length;
            bool separated = false;
            for (int index = 0; index < length; index++)
            {
                char current = text[index];
                if (index == 0 || index >= length - 2)
                {
                    stringBuilder.Append(current);
                    continue;
                }
                char next = text[index + 1];
                if (current >= '0' && current <= '9')
                {
                    stringBuilder.Append(current);
                    separated = false;
                }
                else if (!separated && current >= 'a' && current <= 'z' && next >= 'A' && next <= 'Z')
                {
                    stringBuilder.Append(current);
                    stringBuilder.Append(' ');
                    separated = true;
                }
                else if (!separated && current >= 'A' && current <= 'Z' && next >= 'a' && next <= 'z')
                {
                    stringBuilder.Append(' ');
                    stringBuilder.Append(current);
                    separated = true;
                }
                else
                {
                    stringBuilder.Append(current);
                    separated = false;
                }
            }
            // An empty input gives an empty builder, and the input string is returned as it is.
            if (stringBuilder.Length > 0)
            {
                result = stringBuilder.ToString();
            }
            return result;
        }
        /// <summary>
        /// Each out value starts at the reader's current default and is only replaced when the
        /// style names that property. The results are not written back to the fields; callers
        /// decide where they go.
        /// </summary>
        internal void ParseFontStyle(string style, out string fontName, out float fontSize)
        {
            fontName = currentFontName;
            fontSize = currentFontSize;
            int start = style.IndexOf("font-family:", 0);
            int end = -1;
            if (start >= 0)
            {
                bool quoted = false;
                start += "font-family:".Length;
                const string quote = "'";
                // A quoted family ends at the closing single quote, an unquoted one at the next
                // ";". If neither is found, the name runs to the end of the style.
                if (style[start] == '\'')
                {
                    quoted = true;
                    start++;
                }
                end =
                    quoted ? style.IndexOf(quote, start) : style.IndexOf(";", start);
                if (end < 0)
                {
                    end = style.Length;
                }
                fontName = style.Substring(start, end - start);
                // Anything from the first hyphen on is dropped, so "Arial-BoldMT" becomes "Arial".
                // A hyphen at index 0 is kept.
                start = fontName.IndexOf("-");
                if (start > 0)
                {
                    fontName = fontName.Substring(0, start);
                }
                fontName = SplitWords(fontName);
            }
            start = style.IndexOf("font-size:", 0);
            end = -1;
            if (start < 0)
            {
                return;
            }
            start += "font-size:".Length;
            // The size runs to the next ";" or to the end of the style when there is none.
            end = style.IndexOf(";", start);
            int length = end - start;
            if (end < 0)
            {
                length = style.Length - start;
            }
            string sizeText = style.Substring(start, length);
            // The size is parsed with the invariant culture. A unit suffix
            // such as "px" makes double.Parse throw.
            fontSize =
                (float)double.Parse(sizeText, culture);
        }
        /// <summary>
        /// Cuts text at the first space, or at ")" when there is no space. The part before the cut
        /// goes to token and the part after it is returned. With neither character, the whole text
        /// becomes the token and an empty string is returned.
        /// </summary>
        internal string SplitFirstToken(string text, out string token)
        {
            string result = string.Empty;
            int index = text.IndexOf(" ");
            if (index < 0)
            {
                index = text.IndexOf(")");
            }
            if (index >= 0)
            {
                token = text.Substring(0, index);
                result = text.Substring(index + 1);
            }
            else
            {
                token = text;
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Reads the points attribute as space-separated "x,y" pairs, each scaled by ParseNumber
        /// and truncated to int. The pairs form one polygon added to the group.
        /// </summary>
        internal void AddPolygon(AnnotationGroup group, XmlNode node)
        {
            string text = string.Empty;
            XmlAttributeCollection attributes = node.Attributes;
            IEnumerator enumerator = attributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                XmlAttribute xmlAttribute = (XmlAttribute)enumerator.Current;
                if (!this.IsNameEqual(xmlAttribute.Name, "POINTS"))
                {
                    continue;
                }
                text = xmlAttribute.Value;
                break;
            }
            text = text.Trim();
            AnnotationPolygon polygon = new AnnotationPolygon();
            string[] tokens = text.Split(new char[1] { ' ' });
            Point[] vertices;
            // A trailing space leaves an empty last token, which gets no vertex slot. The loop
            // below still reaches it, but the comma test skips it.
            if (tokens[tokens.Length - 1].Length == 0)
            {
                vertices = new Point[tokens.Length - 1];
            }
            else
            {
                vertices = new Point[tokens.Length];
            }
            double pointX = 0.0;
            double pointY = 0.0;
            for (int index = 0; index < tokens.Length; index++)
            {
                int commaIndex = tokens[index].IndexOf(',');
                if (commaIndex != -1)
                {
                    this.ParseCoordinatePair(tokens[index].Trim(), out pointX,
                        out pointY);
                    vertices[index] = new Point((int)pointX, (int)pointY);
                }
            }
            polygon.Vertices = vertices;
            group.List.Add(polygon);
        }
        /// <summary>
        /// Attribute names match in any case. A missing attribute leaves that value at 0. Corners
        /// run top-left, top-right, bottom-right, bottom-left, and each sum is taken before
        /// truncating to int.
        /// </summary>
        internal void AddRectangle(AnnotationGroup group, XmlNode node)
        {
            double x = 0.0;
            double y = 0.0;
            double width = 0.0;
            double height = 0.0;
            XmlAttributeCollection attributes = node.Attributes;
            IEnumerator enumerator = attributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                XmlAttribute xmlAttribute = (XmlAttribute)enumerator.Current;
                if (this.IsNameEqual(xmlAttribute.Name, "X"))
                {
                    this.ParseNumber(xmlAttribute.Value, out x);
                }
                else if (this.IsNameEqual(xmlAttribute.Name, "Y"))
                {
                    this.ParseNumber(xmlAttribute.Value, out y);
                }
                else if (this.IsNameEqual(xmlAttribute.Name, "WIDTH"))
                {
                    this.ParseNumber(xmlAttribute.Value, out width);
                }
                else if (this.IsNameEqual(xmlAttribute.Name, "HEIGHT"))
                {
                    this.ParseNumber(xmlAttribute.Value, out height);
                }
            }
            AnnotationPolygon polygon = new AnnotationPolygon();
            polygon.Vertices = new Point[4]
            {
                new Point((int)x, (int)y),
                new Point((int)(x + width), (int)y),
                new Point((int)(x + width), (int)(y + height)),
                new Point((int)x, (int)(y + height))
            };
            group.List.Add(polygon);
        }
        /// <summary>
        /// Attributes can come in any order. The line is stored as a polygon with exactly two
        /// vertices, and missing end points default to (0, 0).
        /// </summary>
        internal void AddLine(AnnotationGroup group, XmlNode node)
        {
            double x1 = 0.0;
            double y1 = 0.0;
            double x2 = 0.0;
            double y2 = 0.0;
            XmlAttributeCollection attributes = node.Attributes;
            IEnumerator enumerator = attributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                XmlAttribute xmlAttribute = (XmlAttribute)enumerator.Current;
                if (this.IsNameEqual(xmlAttribute.Name, "X1"))
                {
                    this.ParseNumber(xmlAttribute.Value, out x1);
                }
                else if (this.IsNameEqual(xmlAttribute.Name, "X2"))
                {
                    this.ParseNumber(xmlAttribute.Value, out x2);
                }
                else if (this.IsNameEqual(xmlAttribute.Name, "Y1"))
                {
                    this.ParseNumber(xmlAttribute.Value, out y1);
                }
                else if (this.IsNameEqual(xmlAttribute.Name, "Y2"))
                {
                    this.ParseNumber(xmlAttribute.Value, out y2);
                }
            }
            AnnotationPolygon polygon = new AnnotationPolygon();
            polygon.Vertices = new Point[2]
            {
                new Point((int)x1, (int)y1),
                new Point((int)x2, (int)y2)
            };
            group.List.Add(polygon);
        }
        /// <summary>
        /// Handles path commands M, L, l, H, h, V, v and z, and keeps absolute and relative moves
        /// in one current point. With a factor of 1 (72 DPI), "M10 10h20v20z" yields (10,10),
        /// (30,10) and (30,30).
        /// </summary>
        internal void AddPath(AnnotationGroup group, XmlNode node)
        {
            string text = string.Empty;
            ArrayList points = new ArrayList(100);
            XmlAttributeCollection attributes = node.Attributes;
            IEnumerator enumerator = attributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                XmlAttribute xmlAttribute = (XmlAttribute)enumerator.Current;
                if (!this.IsNameEqual(xmlAttribute.Name, "D"))
                {
                    continue;
                }
                text = xmlAttribute.Value;
                break;
            }
            text = text.Trim();
            AnnotationPolygon polygon = new AnnotationPolygon();
            double valueX = 0.0;
            double valueY = 0.0;
            double currentX = 0.0;
            double currentY = 0.0;
            // Set to false by z, which stops points from being recorded until the next M starts a
            // new polygon.
            bool drawing = true;
            int moveCount = 0;
            while (text.Length > 0)
            {
                text = this.TakeFirstCharacter(text, out string command);
                if (command == "M")
                {
                    // A new polygon starts only when an M follows a z. An M without a preceding z
                    // keeps adding to the same polygon.
                    if (moveCount > 0 && !drawing)
                    {
                        if (points.Count > 0)
                        {
                            // A subpath with no recorded points is still added, with its Vertices
                            // left unset.
                            polygon.Vertices = (Point[])points.ToArray(typeof(Point));
                        }
                        group.List.Add(polygon);
                        points = new ArrayList(100);
                        polygon = new AnnotationPolygon();
                        drawing = true;
                    }
                    text = this.ParseCoordinatePair(text, out valueX, out valueY);
                    currentX = valueX;
                    currentY = valueY;
                    moveCount++;
                }
                else if (command == "L")
                {
                    text = this.ParseCoordinatePair(text, out valueX, out valueY);
                    currentX = valueX;
                    currentY = valueY;
                }
                else if (command == "l")
                {
                    text = this.ParseCoordinatePair(text, out valueX, out valueY);
                    currentX += valueX;
                    currentY += valueY;
                }
                else if (command == "h")
                {
                    text = this.ParseNumber(text, out valueX);
                    currentX += valueX;
                }
                else if (command == "H")
                {
                    text = this.ParseNumber(text, out valueX);
                    currentX = valueX;
                }
                else if (command == "v")
                {
                    text = this.ParseNumber(text, out valueY);
                    currentY += valueY;
                }
                else if (command == "V")
                {
                    text = this.ParseNumber(text, out valueY);
                    currentY = valueY;
                }
                else if (command == "z")
                {
                    drawing = false;
                }
                // Any other character, including a space between commands, is consumed on its own
                // and, while drawing, appends the current point again.
                if (drawing)
                {
                    points.Add(new Point((int)currentX, (int)currentY));
                }
            }
            // The last subpath is always added, even when the path data is empty.
            if (points.Count > 0)
            {
                polygon.Vertices = (Point[])points.ToArray(typeof(Point));
            }
            group.List.Add(polygon);
        }
        /// <summary>
        /// Callers only pass non-empty text. The single-character command goes out and the rest is
        /// returned.
        /// </summary>
        internal string TakeFirstCharacter(string text, out string first)
        {
            first = text.Substring(0, 1);
            return text.Substring(1);
        }
        /// <summary>
        /// Accepts a pair separated by whitespace, a comma or nothing. In "10-5" the minus sign
        /// ends the first number, so x is 10 and y is -5, both before scaling.
        /// </summary>
        internal string ParseCoordinatePair(string text, out double x, out double y)
        {
            string rest = this.ParseNumber(text, out x);
            if (rest[0] == ' ' || rest[0] == ',' || rest[0] == '\t' ||
                rest[0] == '\r' || rest[0] == '\n')
            {
                if (rest[0] == ',')
                {
                    rest = rest.Substring(1);
                }
                return this.ParseNumber(rest.TrimStart(new char[0]), out y);
            }
            return this.ParseNumber(rest, out y);
        }
        internal string ParseNumber(string text, out double value)
        {
            int index = 0;
            text = text.TrimStart();
            int length = text.Length;
            char c = default(char);
            StringBuilder stringBuilder = new StringBuilder();
            for (index = 0; index < length; index++)
            {
                c = text[index];
                if (c >= '0' && c <= '9' || c == '.' || (c == '-' && index == 0))
                {
                    stringBuilder.Append(c);
                    continue;
                }
                break;
            }
            value = Convert.ToDouble(stringBuilder.ToString(), culture) * GetScreenDpi() /
                PointsPerInch;
            // index stops at the first character that is not accepted, so the returned rest starts
            // there, or is empty when the whole text was numeric.
            return text.Substring(index);
        }
    }
}
