using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// Point label settings held by AttributesBase.pointLabels; a struct, so a clone of the
	/// attributes gets its own copy.
	/// </summary>
	public struct PointLabelInfo
	{
		public bool visible;
		public bool richText;
		public string format;
		public Font font;
		public Color textColor;
		public Color backColor;
		public Color borderColor;
		public short borderWidth;
		public short angle;
		public Point offset;
		public StringAlignment alignment;
		public StringAlignment lineAlignment;

		public void Serialize(bool saving, IPersistBase p)
		{
			p.Serialize("Visible", ref visible, false);
			p.Serialize("RichText", ref richText, false);
			p.Serialize("Format", ref format);
			p.Serialize("Font", ref font);
			p.Serialize("TextColor", ref textColor);
			p.Serialize("BackColor", ref backColor);
			p.Serialize("BorderColor", ref borderColor);
			// The cast selects the short overload to match the field; the bare literal would be an
			// int.
			p.Serialize("BorderWidth", ref borderWidth, (short) 1);
			p.Serialize("Angle", ref angle, (short) 0);
			p.Serialize("Offset", ref offset);
			// Enums go through the value-returning call and are cast back. Center and Far match
			// the constructor's defaults.
			alignment = (StringAlignment) p.Serialize("Alignment", alignment, StringAlignment.Center);
			lineAlignment = (StringAlignment) p.Serialize("LineAlignment", lineAlignment, StringAlignment.Far);
		}
	}

	/// <summary>
	/// The chart-wide attribute values a point falls back to (GlobalAttributes.Attributes), and the
	/// working copy the painter fills per point (GetClone, then PointAttributes.Apply).
	/// </summary>
	public class AttributesBase
	{
		public Color color;
		public Color alternateColor;
		public HatchStyle pattern;
		public FillMode fillMode;
		public BorderEffect borderEffect;
		public LineInfo border;
		public LineInfo line;
		public PointLabelInfo pointLabels;
		public BarShape barShape;
		public MarkerShape markerShape;
		public short markerSize;
		public short markerStep;
		public Font markerFont;
		public short volume;
		public short sliceSeparation;
		public Image image;
		public Link link;
		public string text;
		public Stacked stacked;
		public AxisX axisX;
		public AxisY axisY;
		public Gallery gallery;
		public int galleryIndex;
		public IGalleryType galleryType;
		public IGalleryTypeEx galleryTypeEx;
		public GalleryProp typeProp;
		public AttributesFlags flags;
		public MultiFlag multiMask;
		public object source;
		public int seriesIndex;
		public int pointIndex;

		public AttributesBase()
		{
			// The same defaults GlobalAttributes passes to the serializer, so unchanged values are
			// not written. A negative pattern means none is set; the series index picks one.
			color = alternateColor = Color.Empty;
			pattern = (HatchStyle) (-1);
			fillMode = FillMode.Solid;
			borderEffect = BorderEffect.Dark;
			border.width = 1;
			border.dashStyle = DashStyle.Solid;
			line.width = 2;
			line.dashStyle = DashStyle.Solid;
			pointLabels.alignment = StringAlignment.Center;
			pointLabels.lineAlignment = StringAlignment.Far;
			barShape = BarShape.Rectangle;
			markerShape = MarkerShape.Marble;
			markerSize = 3;
			markerStep = 1;
			volume = 75;
			stacked = Stacked.No;
			gallery = Gallery.Lines;
			flags = AttributesFlags.Default;
			// Both stay -1 until a real series and point index are assigned.
			seriesIndex = pointIndex = -1;
		}

		public Attributes GetClone()
		{
			// The clone is always an Attributes, even when called on a plain AttributesBase.
			Attributes clone = new Attributes();
			clone.CopyFrom(this);
			return clone;
		}

		/// <summary>
		/// A shallow copy: the structs are copied, fonts, images and the link are shared.
		/// </summary>
		protected void CopyFrom(AttributesBase source)
		{
			color = source.color;
			alternateColor = source.alternateColor;
			pattern = source.pattern;
			fillMode = source.fillMode;
			borderEffect = source.borderEffect;
			border = source.border;
			line = source.line;
			pointLabels = source.pointLabels;
			barShape = source.barShape;
			markerShape = source.markerShape;
			markerSize = source.markerSize;
			markerStep = source.markerStep;
			markerFont = source.markerFont;
			volume = source.volume;
			sliceSeparation = source.sliceSeparation;
			image = source.image;
			link = source.link;
			text = source.text;
			stacked = source.stacked;
			axisX = source.axisX;
			axisY = source.axisY;
			gallery = source.gallery;
			galleryIndex = source.galleryIndex;
			galleryType = source.galleryType;
			galleryTypeEx = source.galleryTypeEx;
			typeProp = source.typeProp;
			flags = source.flags;
			multiMask = source.multiMask;
			// this. is required because the parameter source hides the field of the same name.
			this.source = source.source;
			seriesIndex = source.seriesIndex;
			pointIndex = source.pointIndex;
		}

		/// <summary>
		/// How many consecutive series one item of the gallery takes (e.g. 3 for high-low-close).
		/// </summary>
		public int GetReqSeries()
		{
			// galleryType must be set before this call; a null galleryType throws
			// NullReferenceException.
			return galleryType.GetNumSeries(galleryIndex);
		}

		public bool IsFlag(AttributesFlags flag)
		{
			// True when any bit of flag is set, so a combined mask passes if just one of its bits
			// is set.
			return (flags & flag) != 0;
		}

		public void SetFlag(AttributesFlags flag, bool value)
		{
			// Only the bits of flag change; all other bits are kept.
			if (value)
				flags |= flag;
			else
				flags &= ~flag;
		}

		/// <summary>
		/// Returns the value stored for an attribute code, boxed as the type PointAttributes keeps
		/// for that code (Pattern as short, Visible as bool). Codes with no field here give null.
		/// </summary>
		public object GetAttribute(AttributeCode code)
		{
			// Each value is boxed as its field's type, and SetAttribute unboxes with that exact
			// type. A value must be handed back as read: an int boxed for a short field throws
			// InvalidCastException.
			switch (code)
			{
				case AttributeCode.BarShape:
					return barShape;
				case AttributeCode.MarkerShape:
					return markerShape;
				case AttributeCode.MarkerSize:
					return markerSize;
				case AttributeCode.Picture:
					return image;
				case AttributeCode.Volume:
					return volume;
				case AttributeCode.MarkerStep:
					return markerStep;
				case AttributeCode.Line_Style:
					return line.dashStyle;
				case AttributeCode.Line_Width:
					return line.width;
				case AttributeCode.Border_Style:
					return border.dashStyle;
				case AttributeCode.Border_Color:
					return border.color;
				case AttributeCode.Border_Width:
					return border.width;
				case AttributeCode.FillMode:
					return fillMode;
				case AttributeCode.BorderEffect:
					return borderEffect;
				case AttributeCode.Color:
					return color;
				case AttributeCode.AlternateColor:
					return alternateColor;
				case AttributeCode.Link:
					return link;
				// The "none" pattern -1 comes back as (short) -1.
				case AttributeCode.Pattern:
					return (short) pattern;
				case AttributeCode.Stacked:
					return stacked;
				case AttributeCode.AxisY:
					return axisY;
				case AttributeCode.AxisX:
					return axisX;
				case AttributeCode.Gallery:
					return gallery;
				case AttributeCode.SeparateSlice:
					return sliceSeparation;
				case AttributeCode.Visible:
					// Visible and Border_Visible are stored inverted, as HideSeries and NoBorders,
					// so a cleared bit reads as true.
					return (flags & AttributesFlags.HideSeries) == 0;
				case AttributeCode.Border_Visible:
					return (flags & AttributesFlags.NoBorders) == 0;
				case AttributeCode.Border_UseForLines:
					return (flags & AttributesFlags.UseBorderForLines) != 0;
				case AttributeCode.Border_BetweenSegments:
					return (flags & AttributesFlags.InternalBorder) != 0;
				case AttributeCode.PointLabels_Visible:
					return pointLabels.visible;
				case AttributeCode.PointLabels_TextColor:
					return pointLabels.textColor;
				case AttributeCode.PointLabels_Font:
					return pointLabels.font;
				case AttributeCode.PointLabels_Format:
					return pointLabels.format;
				case AttributeCode.PointLabels_RichText:
					return pointLabels.richText;
				case AttributeCode.PointLabels_BackColor:
					return pointLabels.backColor;
				case AttributeCode.PointLabels_BorderColor:
					return pointLabels.borderColor;
				case AttributeCode.PointLabels_BorderWidth:
					return pointLabels.borderWidth;
				case AttributeCode.PointLabels_Angle:
					return pointLabels.angle;
				case AttributeCode.PointLabels_Offset:
					return pointLabels.offset;
				case AttributeCode.PointLabels_Alignment:
					return pointLabels.alignment;
				case AttributeCode.PointLabels_LineAlignment:
					return pointLabels.lineAlignment;
				case AttributeCode.Line_StartCap:
					return line.startCap;
				case AttributeCode.Line_EndCap:
					return line.endCap;
				case AttributeCode.MarkerFont:
					return markerFont;
				case AttributeCode.Text:
					return text;
			}
			// Codes missing from this switch give null, and SetAttribute ignores them, so they
			// never round-trip.
			return null;
		}

		/// <summary>
		/// Stores a value read by GetAttribute; codes with no field here are ignored.
		/// </summary>
		public void SetAttribute(AttributeCode code, object value)
		{
			// There are no range checks. Any value of the right boxed type is stored, including
			// casts to undefined enum values.
			switch (code)
			{
				case AttributeCode.BarShape:
					barShape = (BarShape) value;
					break;
				case AttributeCode.MarkerShape:
					markerShape = (MarkerShape) value;
					break;
				case AttributeCode.MarkerSize:
					markerSize = (short) value;
					break;
				case AttributeCode.Picture:
					image = (Image) value;
					break;
				case AttributeCode.Volume:
					volume = (short) value;
					break;
				case AttributeCode.MarkerStep:
					markerStep = (short) value;
					break;
				case AttributeCode.Line_Style:
					line.dashStyle = (DashStyle) value;
					break;
				case AttributeCode.Line_Width:
					line.width = (short) value;
					break;
				case AttributeCode.Border_Style:
					border.dashStyle = (DashStyle) value;
					break;
				case AttributeCode.Border_Color:
					border.color = ToColor(value);
					break;
				case AttributeCode.Border_Width:
					border.width = (short) value;
					break;
				case AttributeCode.FillMode:
					fillMode = (FillMode) value;
					break;
				case AttributeCode.BorderEffect:
					borderEffect = (BorderEffect) value;
					break;
				case AttributeCode.Color:
					color = ToColor(value);
					break;
				case AttributeCode.AlternateColor:
					alternateColor = ToColor(value);
					break;
				case AttributeCode.Link:
					link = (Link) value;
					break;
				case AttributeCode.Pattern:
					// Unbox as short first, then convert. Unboxing a boxed short straight to
					// HatchStyle throws.
					pattern = (HatchStyle) (short) value;
					break;
				case AttributeCode.Stacked:
					stacked = (Stacked) value;
					break;
				case AttributeCode.AxisY:
					axisY = (AxisY) value;
					break;
				case AttributeCode.AxisX:
					axisX = (AxisX) value;
					break;
				case AttributeCode.Gallery:
					gallery = (Gallery) value;
					break;
				case AttributeCode.SeparateSlice:
					sliceSeparation = (short) value;
					break;
				case AttributeCode.Visible:
					// Stores the inverse: Visible true clears HideSeries.
					SetFlag(AttributesFlags.HideSeries, !(bool) value);
					break;
				case AttributeCode.Border_Visible:
					SetFlag(AttributesFlags.NoBorders, !(bool) value);
					break;
				case AttributeCode.Border_UseForLines:
					SetFlag(AttributesFlags.UseBorderForLines, (bool) value);
					break;
				case AttributeCode.Border_BetweenSegments:
					SetFlag(AttributesFlags.InternalBorder, (bool) value);
					break;
				case AttributeCode.PointLabels_Visible:
					pointLabels.visible = (bool) value;
					break;
				case AttributeCode.PointLabels_TextColor:
					pointLabels.textColor = ToColor(value);
					break;
				case AttributeCode.PointLabels_Font:
					pointLabels.font = (Font) value;
					break;
				case AttributeCode.PointLabels_Format:
					pointLabels.format = (string) value;
					break;
				case AttributeCode.PointLabels_RichText:
					pointLabels.richText = (bool) value;
					break;
				case AttributeCode.PointLabels_BackColor:
					pointLabels.backColor = ToColor(value);
					break;
				case AttributeCode.PointLabels_BorderColor:
					pointLabels.borderColor = ToColor(value);
					break;
				case AttributeCode.PointLabels_BorderWidth:
					pointLabels.borderWidth = (short) value;
					break;
				case AttributeCode.PointLabels_Angle:
					pointLabels.angle = (short) value;
					break;
				case AttributeCode.PointLabels_Offset:
					pointLabels.offset = (Point) value;
					break;
				case AttributeCode.PointLabels_Alignment:
					pointLabels.alignment = (StringAlignment) value;
					break;
				case AttributeCode.PointLabels_LineAlignment:
					pointLabels.lineAlignment = (StringAlignment) value;
					break;
				case AttributeCode.Line_StartCap:
					line.startCap = (LineCap) value;
					break;
				case AttributeCode.Line_EndCap:
					line.endCap = (LineCap) value;
					break;
				case AttributeCode.MarkerFont:
					markerFont = (Font) value;
					break;
				case AttributeCode.Text:
					text = (string) value;
					break;
			}
		}

		/// <summary>
		/// Colour setters pass null for Color.Empty, which means "not set".
		/// </summary>
		static Color ToColor(object value)
		{
			// Any other non-Color value throws InvalidCastException here.
			return value == null ? Color.Empty : (Color) value;
		}

		/// <summary>
		/// The multi-mask bit raised when a point or series overrides the given attribute; codes
		/// no painter step looks at give 0.
		/// </summary>
		public static MultiFlag AttributeCodeToMultiFlag(AttributeCode code)
		{
			switch (code)
			{
				case AttributeCode.Color:
					return MultiFlag.Color;
				case AttributeCode.AlternateColor:
					return MultiFlag.BkColor;
				case AttributeCode.Pattern:
					return MultiFlag.Pattern;
				case AttributeCode.FillMode:
					return MultiFlag.FillMode;
				case AttributeCode.Picture:
					return MultiFlag.Picture;
				case AttributeCode.BorderEffect:
					return MultiFlag.BorderEffect;
				case AttributeCode.Border_Color:
					return MultiFlag.BorderColor;
				case AttributeCode.Border_Width:
				// Border and line widths share one bit, so overriding either marks both. Styles,
				// the two caps and the two alignments share bits the same way.
				case AttributeCode.Line_Width:
					return MultiFlag.BorderWidth;
				case AttributeCode.Border_Style:
				case AttributeCode.Line_Style:
					return MultiFlag.BorderStyle;
				case AttributeCode.MarkerShape:
					return MultiFlag.MarkerShape;
				case AttributeCode.MarkerSize:
					return MultiFlag.MarkerSize;
				case AttributeCode.MarkerFont:
					return MultiFlag.MarkerFont;
				case AttributeCode.Gallery:
					return MultiFlag.Gallery;
				case AttributeCode.Stacked:
					return MultiFlag.Stacked;
				case AttributeCode.AxisY:
					return MultiFlag.AxisY;
				case AttributeCode.SeparateSlice:
					return MultiFlag.SeparateSlice;
				case AttributeCode.Visible:
					return MultiFlag.Visible;
				case AttributeCode.PointLabels_TextColor:
					return MultiFlag.PointLabelTextColor;
				case AttributeCode.PointLabels_Font:
					return MultiFlag.PointLabelFont;
				case AttributeCode.PointLabels_BackColor:
					return MultiFlag.PointLabelBackColor;
				case AttributeCode.PointLabels_BorderColor:
					return MultiFlag.PointLabelBorderColor;
				case AttributeCode.PointLabels_BorderWidth:
					return MultiFlag.PointLabelBorderWidth;
				case AttributeCode.PointLabels_Angle:
					return MultiFlag.PointLabelAngle;
				case AttributeCode.PointLabels_Alignment:
				case AttributeCode.PointLabels_LineAlignment:
					return MultiFlag.PointLabelAlignment;
				case AttributeCode.Line_StartCap:
				case AttributeCode.Line_EndCap:
					return MultiFlag.LineCap;
			}
			// BarShape, Volume, MarkerStep, Link, AxisX, Text, the border booleans,
			// PointLabels_Visible, Format, RichText and Offset all end here, with the empty mask.
			return (MultiFlag) 0;
		}
	}

	/// <summary>
	/// The painter's working copy of the attributes, made by AttributesBase.GetClone.
	/// </summary>
	public class Attributes : AttributesBase
	{
	}
}
