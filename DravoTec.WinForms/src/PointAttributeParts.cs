using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// The border settings of a point or series; each value is an attribute of the owner, so an
	/// unset one falls back to the chart-wide value.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BorderAttributes
	{
		PointAttributes m_owner;

		internal BorderAttributes(PointAttributes owner)
		{
			m_owner = owner;
		}

		[NotifyParentProperty(true)]
		public Color Color
		{
			get { return (Color) m_owner.GetAttribute(AttributeCode.Border_Color, true); }
			set { Set(AttributeCode.Border_Color, value.IsEmpty ? null : (object) value); }
		}

		[NotifyParentProperty(true)]
		public short Width
		{
			get { return (short) m_owner.GetAttribute(AttributeCode.Border_Width, true); }
			set { Set(AttributeCode.Border_Width, value); }
		}

		[NotifyParentProperty(true)]
		public DashStyle Style
		{
			get { return (DashStyle) m_owner.GetAttribute(AttributeCode.Border_Style, true); }
			set { Set(AttributeCode.Border_Style, value); }
		}

		[NotifyParentProperty(true)]
		public BorderEffect Effect
		{
			get { return (BorderEffect) m_owner.GetAttribute(AttributeCode.BorderEffect, true); }
			set { Set(AttributeCode.BorderEffect, value); }
		}

		[NotifyParentProperty(true)]
		public bool Visible
		{
			get { return (bool) m_owner.GetAttribute(AttributeCode.Border_Visible, true); }
			set { Set(AttributeCode.Border_Visible, value); }
		}

		/// <summary>
		/// Lines are drawn with the border settings instead of the line settings.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool UseForLines
		{
			get { return (bool) m_owner.GetAttribute(AttributeCode.Border_UseForLines, true); }
			set { Set(AttributeCode.Border_UseForLines, value); }
		}

		/// <summary>
		/// The border is drawn between the segments of a pie or area as well.
		/// </summary>
		[NotifyParentProperty(true)]
		public bool BetweenSegments
		{
			get { return (bool) m_owner.GetAttribute(AttributeCode.Border_BetweenSegments, true); }
			set { Set(AttributeCode.Border_BetweenSegments, value); }
		}

		void Set(AttributeCode code, object value)
		{
			m_owner.SetAttribute(code, value);
			m_owner.RequestRepaint(RepaintFlags.NeedsRecalcRedraw | RepaintFlags.NeedsRecalcIfLegend);
		}
	}

	/// <summary>
	/// The connecting line settings of a point or series, as attributes of the owner.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LineAttributes
	{
		PointAttributes m_owner;

		internal LineAttributes(PointAttributes owner)
		{
			m_owner = owner;
		}

		[NotifyParentProperty(true)]
		public short Width
		{
			get { return (short) m_owner.GetAttribute(AttributeCode.Line_Width, true); }
			set
			{
				m_owner.SetAttribute(AttributeCode.Line_Width, value);
				m_owner.RequestRepaint(RepaintFlags.NeedsRecalcRedraw | RepaintFlags.NeedsRecalcIfLegend);
			}
		}

		[NotifyParentProperty(true)]
		public DashStyle Style
		{
			get { return (DashStyle) m_owner.GetAttribute(AttributeCode.Line_Style, true); }
			set
			{
				m_owner.SetAttribute(AttributeCode.Line_Style, value);
				m_owner.RequestRepaint(RepaintFlags.NeedsRecalcRedraw | RepaintFlags.NeedsRecalcIfLegend);
			}
		}
	}

	/// <summary>
	/// The point label settings of a point or series, as attributes of the owner.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PointLabelAttributes
	{
		PointAttributes m_owner;

		internal PointLabelAttributes(PointAttributes owner)
		{
			m_owner = owner;
		}

		[NotifyParentProperty(true)]
		public bool Visible
		{
			get { return (bool) m_owner.GetAttribute(AttributeCode.PointLabels_Visible, true); }
			set { Set(AttributeCode.PointLabels_Visible, value); }
		}

		/// <summary>
		/// The label text, with the chart's macros; null gives the default label.
		/// </summary>
		[NotifyParentProperty(true)]
		public string Format
		{
			get { return (string) m_owner.GetAttribute(AttributeCode.PointLabels_Format, true); }
			set { Set(AttributeCode.PointLabels_Format, value); }
		}

		[NotifyParentProperty(true)]
		public Color TextColor
		{
			get { return (Color) m_owner.GetAttribute(AttributeCode.PointLabels_TextColor, true); }
			set { Set(AttributeCode.PointLabels_TextColor, value.IsEmpty ? null : (object) value); }
		}

		[NotifyParentProperty(true)]
		public Font Font
		{
			get { return (Font) m_owner.GetAttribute(AttributeCode.PointLabels_Font, true); }
			set { Set(AttributeCode.PointLabels_Font, value); }
		}

		void Set(AttributeCode code, object value)
		{
			m_owner.SetAttribute(code, value);
			m_owner.RequestRepaint(RepaintFlags.NeedsRecalcRedraw | RepaintFlags.AutoResize);
		}
	}
}
