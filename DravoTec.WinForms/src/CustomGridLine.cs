using System;
using System.Drawing;
using System.Globalization;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;
using System.ComponentModel;

namespace DravoTec.WinForms {
	///<Summary>
	/// <para>[* Represents a custom grid line in a chart.]</para>
	/// <para>[# Represents a custom grid line in a chart.]</para>
	/// <filterpriority>1</filterpriority>
	/// <related type="Article">Related topics</related>
	///</Summary>
	[TypeConverter(typeof(DravoTec.WinForms.Internal.InstanceDescriptorConverter))]
	public class CustomGridLine : Line, IRequiresAmbient, IRequiresIndex, IAttributesOwner, IPersistable, IUIObject, IDisposable, IHighlightObject, ILegendBoxItem {
		const int CommandMenu = 39;

		public CustomGridLine() : base(ElementColor.CustomGridLine) {
			m_text = string.Empty;
			m_textColor = new AmbientColor(ElementColor.AxisText);
			m_font = new AmbientFont();
			m_highlight = new ConditionalHighlightAttributes();
		}
		public CustomGridLine(double value, string text): this() {
			m_value = value;
			m_text = text;
		}

		void IDisposable.Dispose() {
			m_font.Dispose();
		}

		#region Ambient
		void IRequiresAmbient.SetAmbient(IAmbient ambient) {
			base.SetAmbient(ambient);
			if (m_link != null)
				m_link.Init(this, (ILinkHost)ambient);
		}
		#endregion

		#region Chart value
		/// <summary><para>[*Gets or sets the location for the custom grid line in workspace coordinates.]</para>
		/// <para>[#Gets or sets the location for the custom grid line in workspace coordinates.]</para></summary>
		/// <remarks>
		/// <para>[*The DravoTec.CustomGridLine.Value property indicates the location of a custom grid line in the chart.  The measure is a workspace unit which is based on the workspace values for the associated axis. The reference property DravoTec.CustomGridLine.Axis indicates the axis to which the custom grid line is coupled.  <seealso cref="DravoTec.WinForms.Line.ArrowStyle">Line.ArrowStyle</seealso> property enables you to specify arrows for the ends of the custom grid line.]</para>
		/// <para>[#The DravoTec.CustomGridLine.Value property indicates the location of a custom grid line in the chart.  The measure is a workspace unit which is based on the workspace values for the associated axis. The reference property DravoTec.CustomGridLine.Axis indicates the axis to which the custom grid line is coupled.  <seealso cref="Line.ArrowStyle">Line.ArrowStyle</seealso> property enables you to specify arrows for the ends of the custom grid line.]</para>
		/// </remarks>
		[DefaultValue(0.0)]
		public double Value {
			get { return m_value; }
			set {
				m_value = value;
				Repaint();
			}
		}
		double m_value;
		#endregion
		#region ExtraStyle
		/// <summary><para>[*Specifies the visual style of the custom grid line.]</para>
		/// <para>[#For Internal Use.]</para></summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CustomGridLineStyles ExtraStyle {
			get { return m_extraStyle; }
			set {
				m_extraStyle = value;
				RepaintDesign();
			}
		}
		CustomGridLineStyles m_extraStyle;
		#endregion

		#region TextColor
		/// <summary><para>[*Specifies the color of the text of the custom grid line.]</para>
		/// <para>[#Specifies the color of the text of the custom grid line.]</para></summary>
		public System.Drawing.Color TextColor {
			get { return m_textColor.Get(Ambient); }
			set {
				m_textColor.Set(value);
				Repaint();
			}
		}
		AmbientColor m_textColor;
		#endregion

		#region Text
		/// <summary><para>[*Gets or sets the text displayed on the custom grid line for the custom grid line.]</para>
		/// <para>[#Gets or sets the text displayed on the custom grid line for the custom grid line.]</para></summary>
		/// <remarks>
		/// <para>[*This property returns or sets the label assigned to a custom grid line.]</para>
		/// <para>[#This property returns or sets the label assigned to a custom grid line.]</para>
		/// </remarks>
		[DefaultValue("")]
		public string Text {
			get { return m_text; }
			set {
				// The old text is passed to the collection before it is overwritten, so the
				// collection sees the previous value and the index set by SetIndex.
				if (m_collection != null)
					m_collection.UpdateText(m_index, m_text);
				m_text = value;
				RepaintDesign();
			}
		}
		string m_text;
		#endregion
		#region Alignment
		/// <summary><para>[*Specifies the horiontal alignment of the text displayed in custom grid line.]</para>
		/// <para>[#Specifies the horiontal alignment of the text displayed in custom grid line.]</para></summary>
		[DefaultValue(StringAlignment.Near)]
		public StringAlignment Alignment {
			get { return m_alignment; }
			set {
				m_alignment = value;
				RepaintDesign();
			}
		}
		StringAlignment m_alignment;
		#endregion
		#region LineAlignment
		/// <summary><para>[*Specifies the vertical alignment of the text displayed in custom grid line.]</para>
		/// <para>[#Specifies the vertical alignment of the text displayed in custom grid line.]</para></summary>
		[DefaultValue(StringAlignment.Near)]
		public StringAlignment LineAlignment {
			get { return m_lineAlignment; }
			set {
				m_lineAlignment = value;
				Repaint();
			}
		}
		StringAlignment m_lineAlignment;
		#endregion
		#region Font
		/// <summary><para>[*Specifies the font of the text displayed in the custom grid line.]</para>
		/// <para>[#Specifies the font of the text displayed in the custom grid line.]</para></summary>
		public Font Font {
			get { return m_font.Get(Ambient); }
			set {
				m_font.Set(value);
				RepaintDesign();
			}
		}
		AmbientFont m_font;
		#endregion
		#region Highlight
		/// <summary><para>[*Specifies the conditional highlight attributes for the background color and the font of the custom grid line.]</para>
		/// <para>[#Specifies the conditional highlight attributes for the background color and the font of the custom grid line.]</para></summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ConditionalHighlightAttributes Highlight {
			get { return m_highlight; }
		}
		ConditionalHighlightAttributes m_highlight;
		#endregion
		#region ShowText
		/// <summary><para>[*Indicates whether the text of the custom grid line is visible or not.]</para>
		/// <para>[#Indicates whether the text of the custom grid line is visible or not.]</para></summary>
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowText {
			get { return (m_extraStyle & CustomGridLineStyles.HideText) == 0; }
			set {
				if (value)
					m_extraStyle &= ~CustomGridLineStyles.HideText;
				else
					m_extraStyle |= CustomGridLineStyles.HideText;
				RepaintDesign();
			}
		}
		#endregion
		#region ShowLine
		/// <summary><para>[*Indicates whether the line of the custom grid line is visible or not.]</para>
		/// <para>[#Indicates whether the line of the custom grid line is visible or not.]</para></summary>
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowLine {
			get { return (m_extraStyle & CustomGridLineStyles.HideLine) == 0; }
			set {
				if (value)
					m_extraStyle &= ~CustomGridLineStyles.HideLine;
				else
					m_extraStyle |= CustomGridLineStyles.HideLine;
				Repaint();
			}
		}
		#endregion
		#region OutsideText
		/// <summary><para>[*Indicates whether the text of the custom grid line is visible outside the inner-plot area.]</para>
		/// <para>[#Indicates whether the text of the custom grid line is visible outside the inner-plot area.]</para></summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(false)]
		public bool OutsideText {
			get { return ((m_extraStyle & CustomGridLineStyles.OutsideText) != 0); }
			set {
				if (value)
					m_extraStyle |= CustomGridLineStyles.OutsideText;
				else
					m_extraStyle &= ~CustomGridLineStyles.OutsideText;
				RepaintDesign();
			}
		}
		#endregion
		#region Link
		/// <summary><para>[*Links to a URL, or a page, or an HTML help topic.]</para>
		/// <para>[#Links to a URL, or a page, or an HTML help topic.]</para></summary>
		///<Summary>
		/// <para>[* This property will return a link to a URL (web uri, file system, local resources...), a page or an HTML help topic.]</para>
		///</Summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Link Link {
			// The link is created lazily on first access. SetAmbient re-initialises it only when
			// it already exists.
			get {
				if (m_link == null)
					m_link = new Link(this, (ILinkHost)Ambient, false);
				return m_link;
			}
		}
		Link m_link;
		#endregion

		#region IPersistable Members
		void IPersistable.Serialize(bool read, IPersistBase persist) {
			FileContents fileContents = (FileContents)persist.FileContents;
			if ((fileContents & FileContents.Scale) != 0) {
				persist.Serialize("Value", ref m_value, 0.0);
			}
			if ((fileContents & FileContents.Text) != 0) {
				persist.Serialize("Text", ref m_text);
			}
			if ((fileContents & FileContents.General) != 0) {
				// Flags are read first. In compatibility files the older separate boolean entries
				// are then folded into the same bits: ShowText and ShowLine map to inverted Hide
				// bits, while OutsideText maps directly.
				m_extraStyle = (CustomGridLineStyles)persist.Serialize("Flags", (Enum)m_extraStyle, CustomGridLineStyles.None);
				if (((SerializationFlags)persist.Flags & SerializationFlags.Compatibility) != 0) {
					uint styleBits = (uint)m_extraStyle;
					styleBits = PaintUtils.SerializeFlags(persist, "ShowText", styleBits, (uint)CustomGridLineStyles.HideText, true, false);
					styleBits = PaintUtils.SerializeFlags(persist, "ShowLine", styleBits, (uint)CustomGridLineStyles.HideLine, true, false);
					styleBits = PaintUtils.SerializeFlags(persist, "OutsideText", styleBits, (uint)CustomGridLineStyles.OutsideText, false, true);
					m_extraStyle = (CustomGridLineStyles)styleBits;
				}
				m_alignment = (StringAlignment)persist.Serialize("Alignment", (Enum)m_alignment, StringAlignment.Near);
				m_lineAlignment = (StringAlignment)persist.Serialize("LineAlignment", (Enum)m_lineAlignment, StringAlignment.Near);
				// The link may be created, replaced or left null by loading, so the field is
				// reassigned rather than updated in place.
				m_link = Link.Serialize(read, persist, m_link);
				m_highlight = (ConditionalHighlightAttributes)persist.Serialize("Highlight", m_highlight, "ConditionalHighlightAttributes", ObjFlags.None);
			}
			if ((fileContents & FileContents.Fonts) != 0) {
				m_font.Serialize("Font", read, persist);
			}
			if ((fileContents & FileContents.ColorsAndStyles) != 0) {
				m_textColor.Serialize("TextColor", read, persist);
				// The base line colour and style are saved under ColorsAndStyles together with the
				// text colour.
				Serialize(read, persist);
			}
		}
		#endregion

		#region Internal implementation
		/// <summary>Get the string to be used when drawing a custom grid line or strip; returns
		/// m_text unless the value should be shown and an 'axis' is specified, in which case the formatted value is appended
		/// </summary>
		/// <param name="axis">axis used when formatting axis scale values; it may be null, in this case all returned values will be m_text</param>
		internal string BuildLabel(Axis axis) {
			// Without ShowValue the plain text is returned as it stands, even when it is empty.
			if ((m_extraStyle & CustomGridLineStyles.ShowValue) == 0)
				return m_text;
			var text = new System.Text.StringBuilder(m_text);
			if (axis != null) {
				// The "=" separator is added only when there is text before the value, so a line
				// with no text and ShowValue set shows just the number, for example "5". Text
				// "Limit" with value 5 gives "Limit=5".
				if (text.Length != 0)
					text.Append("=");
				text.Append(axis.GetActiveFormat().FormatNumber(m_value));
			}
			return text.ToString();
		}

		/// <summary>
		/// Draws the custom grid line
		/// </summary>
		/// <param name="painter"></param>
		/// <param name="axis"></param>
		/// <param name="outsideInner">outside of the inner-plot area</param>
		internal void Draw(SeriesMarkPainter painter, Axis axis, bool outsideInner) {
			if (0 != (m_extraStyle & CustomGridLineStyles.Hide))
				return;
			ScaleInfoBase scaleInfo = painter.m_scaleInfo;
			IGraphicsEx gx = painter.m_gx;
			gx.CurrentObject = this;
			bool horizontal = axis.IsHorizontal(scaleInfo);
			HighlightState state = HighlightState.Normal;
			if (painter.IsHighlighted())
				state = painter.m_highlightManager.GetState(HighlightType.CustomGridLine, this);
			bool backOnly = 0 != (m_extraStyle & CustomGridLineStyles.BackOnly);
			int value = -1;
			// The line is drawn in two passes: the inner pass (outsideInner false) draws it unless
			// BackOnly is set; the outer pass draws it only when BackOnly is set or the chart is
			// in 3D. A value of -1 means no line was drawn in this pass, which also suppresses the
			// text below.
			if (outsideInner ? (backOnly || painter.IsFlag(AttributesFlags.Show3D)) : !backOnly) {
				value = painter.DrawGridLineAt(outsideInner, m_value, axis, horizontal, this, 0 == (m_extraStyle & CustomGridLineStyles.HideLine), state);
			}

			// Text is drawn only after a line was placed, never in a rotated view, and only while
			// HideText is clear; value holds the pixel position returned by DrawGridLineAt.
			if (!painter.m_rotatedView && 0 == (m_extraStyle & CustomGridLineStyles.HideText) && value != -1) {
				Font font = Font;
				int angle = horizontal ? 900 : 0;
				Color color;
				// Monochrome takes priority over ColorText, which uses the line colour instead of
				// TextColor. Highlighting is then applied on top of whichever colour was chosen.
				if (painter.IsStyle(ChartStyles.Monochrome))
					color = Color.Black;
				else if ((m_extraStyle & CustomGridLineStyles.ColorText) != 0)
					color = Color;
				else
					color = TextColor;
				if (painter.IsHighlighted())
					color = painter.ApplyHighlightColor(color, state);
				StringAlignment alignHorz = m_alignment;
				Rectangle r;
				// For outside text, Near places the label in the bottom margin (horizontal axis)
				// or the left margin (vertical axis), and Far places it in the top or right
				// margin. The alignment inside that margin is flipped so the label sits against
				// the plot edge. These pairings must match GetRepaintFlags.
				if (0 != (m_extraStyle & CustomGridLineStyles.OutsideText) && m_alignment != StringAlignment.Center) {
					// The margins are read as indices 0 to 3, which the branches below pair with
					// left, top, right and bottom so that they agree with GetRepaintFlags.
					Rectangle[] outer = scaleInfo.GetMarginsArray();
					if (m_alignment == StringAlignment.Near) {
						alignHorz = StringAlignment.Far;
						if (horizontal)
							r = outer[3];
						else
							r = outer[0];
					}
					else {
						alignHorz = StringAlignment.Near;
						if (horizontal)
							r = outer[1];
						else
							r = outer[2];
					}
				}
				else {
					r = (Rectangle)scaleInfo.m_rcChart;
				}
				DrawText dt = new DrawText(color, alignHorz, LineAlignment, DrawTextStyles.SingleLine, angle, angle, true);
				string text = BuildLabel(axis);
				var size = gx.MeasureString(text, font).ToSize();
				int e = scaleInfo.LogicalToPhysical(2);
				if (horizontal) {
					// The label band is centred on the line and is two text heights across. For
					// example, with the line at x=100 and a text height of 12, the band spans x 88
					// to 112 before the inset of 2 logical units is applied.
					r.X = value - size.Height;
					r.Width = size.Height * 2;
					r.Inflate(0, -e);
				}
				else {
					r.Y = value - size.Height;
					r.Height = size.Height * 2;
					r.Inflate( -e, 0);
				}
				// In detecting mode a filled rectangle the size of the text is painted instead of
				// the string, so hit testing follows the text's aligned bounds. The size is
				// swapped for horizontal axes because that text is rotated 90 degrees.
				if (painter.m_bDetecting) {
					if (horizontal)
						PaintUtils.SwapSizeDimensions(ref size);
					Rectangle rf = PaintUtils.AlignRectangle(ref r, ref size, horizontal ? LineAlignment : alignHorz, horizontal ? alignHorz : LineAlignment, horizontal, false);
					gx.FillRectangle(painter.m_brushFill, rf);
				}
				else {
					// A horizontal axis draws its text at angle 900 (tenths of a degree), so the
					// rectangle is swapped before drawing to match the rotated text.
					if (horizontal)
						PaintUtils.SwapRectangleDimensions(ref r);
					dt.DrawString(gx, font, text, ref r);
				}
				dt.Dispose();
			}
			gx.CurrentObject = null;
		}
		/// <summary>
		/// Determine which margin has to be recalculated for text drawn outside the inner-plot area
		/// </summary>
		/// <param name="scaleInfo"></param>
		/// <param name="axis"></param>
		internal RepaintFlags GetRepaintFlags(ScaleInfoBase scaleInfo, Axis axis) {
			RepaintFlags flags = RepaintFlags.None;
			// Only outside, non-centred, visible text takes up margin space, so only then does a
			// margin need to be recalculated. The side chosen must be the same one that Draw uses.
			if ((m_extraStyle & CustomGridLineStyles.OutsideText) != 0 && m_alignment != StringAlignment.Center && (m_extraStyle & CustomGridLineStyles.HideText) == 0) {
				bool horz = axis.IsHorizontal(scaleInfo);
				if (m_alignment == StringAlignment.Near)
					flags = horz ? RepaintFlags.Bottom : RepaintFlags.Left;
				else
					flags = horz ? RepaintFlags.Top : RepaintFlags.Right;
			}
			return flags;
		}
		#endregion

		/// <summary>
		/// Changes that can alter the label's size or margin placement call this method to request
		/// that all four margins be recalculated. Changes made through Repaint do not.
		/// </summary>
		void RepaintDesign() {
			if (Ambient != null)
				Ambient.Repaint(RepaintFlags.Left | RepaintFlags.Top | RepaintFlags.Right | RepaintFlags.Bottom | RepaintFlags.Recalculate);
		}

		#region IHitTestElement
		HitType IHitTestElement.HitType {
			get { return HitType.CustomGridLine; }
		}

		object IHitTestElement.ContextData {
			get { return null; }
		}

		#endregion
		#region IUIObject
		int IUIObject.GetCommandMenu() {
			Ambient.GetCommand(CommandId.ShowText).Checked = ShowText;
			return CommandMenu;
		}

		void IUIObject.OnCommandEvent(object sender, DravoTec.WinForms.Internal.CommandsEventArgs e, ref bool refresh) {
			CommandId commandID = (CommandId)e.nID;
			switch (commandID) { 
				case CommandId.Font:
					Font = PaintUtils.ShowFontDialog(Font, ref refresh);
					break;
				case CommandId.TextColor:
					Color color = TextColor;
					// The current alpha is kept and only the RGB is taken from the chosen palette
					// entry.
					TextColor = Color.FromArgb(color.A, this.Ambient.GetPaletteColor(e.nID2));
					break;
				case CommandId.ShowText:
					ShowText = !ShowText;
					break;
				case CommandId.Color:
					color = Color;
					Color = Color.FromArgb(color.A, this.Ambient.GetPaletteColor(e.nID2));
					break;
				default:
					e.bContinue = true;
					break;
			}
		}

		string IUIObject.GetString(UIString need) {
			switch (need) {
			case UIString.CodeName:
				// Passing a null axis leaves the value out, so the code name is always the plain
				// text.
				return BuildLabel(null);

			case UIString.SelectionPath:
				if (Axis != null) {
					string axisString = ((IUIObject)Axis).GetString(UIString.SelectionPath);
					// The selection path is "G", the index, and then the axis path. It is returned
					// only when the line is attached to an axis; otherwise the result is null.
					return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", 'G', m_index, axisString);
				}
				break;
			}
			return null;
		}

		object IUIObject.GetValue(UIValue requestReason) {
			switch (requestReason) {
			case UIValue.Color:
				return Color;
			case UIValue.Link:
				return m_link;
			case UIValue.TextColor:
				return TextColor;
			}
			return null;
		}
		bool IUIObject.MouseTrack(int x, int y) {
			return false;
		}
		#endregion
		#region IHighlightObject
		bool IHighlightObject.IsHighlight(Chart chart, object sender, HighlightEventArgs args) {
			args.Resolver = new CustomGridLineResolver(chart, this);
			return true;
		}
		#endregion
		#region IRequiresIndex
		void IRequiresIndex.SetIndex(int index) {
			m_index = index;
		}
		int m_index;
		#endregion
		#region IAttributesOwner
		void IAttributesOwner.SetCollection(AttributeCollection collection) {
			m_collection = collection;
		}
		AttributeCollection m_collection;
		#endregion

		#region ToString()
		public override string ToString() {
			// An empty or null text falls back to "Constant" followed by the value, formatted with
			// the current culture.
			return string.IsNullOrEmpty(m_text) ? String.Format(CultureInfo.CurrentCulture,"Constant {0}",m_value) : m_text;
		}
		#endregion
		#region Axis
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Axis Axis { get; internal set; }
		#endregion

		#region Serialization helpers
		/// <summary>
		/// The font and text colour are serialized only when set explicitly, not when inherited
		/// from the ambient.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFont() { return !m_font.IsFromAmbient; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTextColor() { return !m_textColor.IsFromAmbient; }
		#endregion

	}
}
