using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Colour, width and dash style of a line; the colour follows the ambient element colour until
	/// one is set.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Line : IPersistable, IRequiresAmbient
	{
		IAmbient m_ambient;
		AmbientColor m_color;
		int m_width;
		DashStyle m_style;

		/// <summary>
		/// Used when a saved line is created by the serializer.
		/// </summary>
		public Line() : this(null, ElementColor.Custom)
		{
		}

		public Line(ElementColor element) : this(null, element)
		{
		}

		public Line(IAmbient ambient, ElementColor element)
		{
			m_ambient = ambient;
			m_color = new AmbientColor(element);
			m_width = 1;
			m_style = DashStyle.Solid;
		}

		[NotifyParentProperty(true)]
		public Color Color
		{
			get { return m_color.Get(m_ambient); }
			set
			{
				m_color.Set(value);
				Repaint();
			}
		}

		[NotifyParentProperty(true)]
		[DefaultValue(1)]
		public int Width
		{
			get { return m_width; }
			set
			{
				m_width = value;
				Repaint();
			}
		}

		[NotifyParentProperty(true)]
		[DefaultValue(DashStyle.Solid)]
		public DashStyle Style
		{
			get { return m_style; }
			set
			{
				m_style = value;
				Repaint();
			}
		}

		/// <summary>
		/// A pen with this line's width and style; a non-empty color replaces the line's own.
		/// The caller disposes it.
		/// </summary>
		public Pen CreatePen(Color color)
		{
			Pen pen = PaintUtils.CreatePen(color.IsEmpty ? Color : color, m_width);
			pen.DashStyle = m_style;
			return pen;
		}

		public bool ShouldSerializeColor()
		{
			return !m_color.IsFromAmbient;
		}

		protected internal IAmbient Ambient
		{
			get { return m_ambient; }
		}

		protected void SetAmbient(IAmbient ambient)
		{
			m_ambient = ambient;
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			SetAmbient(ambient);
		}

		protected void Repaint()
		{
			if (m_ambient != null)
				m_ambient.Repaint(RepaintFlags.Paint);
		}

		protected void Serialize(bool saving, IPersistBase persist)
		{
			m_color.Serialize("Color", saving, persist);
			persist.Serialize("Width", ref m_width, 1);
			m_style = (DashStyle) persist.Serialize("Style", m_style, DashStyle.Solid);
		}

		void IPersistable.Serialize(bool saving, IPersistBase persist)
		{
			Serialize(saving, persist);
		}
	}

	/// <summary>
	/// A grid line of an axis or axis section: a Line that can be hidden and has a tick mark.
	/// </summary>
	public class GridLine : Line, IPersistable
	{
		bool m_visible;
		TickMark m_tickMark;
		TickMark m_defaultTickMark;

		internal GridLine(TickMark tickMark) : base(ElementColor.AxesLine)
		{
			m_tickMark = m_defaultTickMark = tickMark;
		}

		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool Visible
		{
			get { return m_visible; }
			set
			{
				m_visible = value;
				Repaint();
			}
		}

		[NotifyParentProperty(true)]
		public TickMark TickMark
		{
			get { return m_tickMark; }
			set
			{
				m_tickMark = value;
				Repaint();
			}
		}

		void IPersistable.Serialize(bool saving, IPersistBase persist)
		{
			Serialize(saving, persist);
			persist.Serialize("Visible", ref m_visible, false);
			m_tickMark = (TickMark) persist.Serialize("TickMark", m_tickMark, m_defaultTickMark);
		}
	}

	/// <summary>
	/// The major and minor grid lines of an axis or section and its interlaced band colour.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AxisGrids : IPersistable
	{
		AxisSectionBase m_owner;
		GridLine m_major;
		GridLine m_minor;
		bool m_interlaced;
		AmbientColor m_interlacedColor;

		internal AxisGrids(AxisSectionBase owner)
		{
			m_owner = owner;
			m_major = new GridLine(TickMark.Outside);
			m_minor = new GridLine(TickMark.None);
			m_interlacedColor = new AmbientColor(ElementColor.AxesBkg);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridLine Major
		{
			get { return m_major; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridLine Minor
		{
			get { return m_minor; }
		}

		[DefaultValue(false)]
		public bool Interlaced
		{
			get { return m_interlaced; }
			set
			{
				m_interlaced = value;
				m_owner.Repaint();
			}
		}

		public Color InterlacedColor
		{
			get { return m_interlacedColor.Get(m_owner.Ambient); }
			set
			{
				m_interlacedColor.Set(value);
				m_owner.Repaint();
			}
		}

		public bool ShouldSerializeInterlacedColor()
		{
			return !m_interlacedColor.IsFromAmbient;
		}

		internal void SetAmbient(IAmbient ambient)
		{
			AmbientUtils.SetAmbient(m_major, ambient);
			AmbientUtils.SetAmbient(m_minor, ambient);
		}

		void IPersistable.Serialize(bool saving, IPersistBase persist)
		{
			persist.Serialize("Major", m_major, "GridLine", ObjFlags.PreSet);
			persist.Serialize("Minor", m_minor, "GridLine", ObjFlags.PreSet);
			persist.Serialize("Interlaced", ref m_interlaced, false);
			m_interlacedColor.Serialize("InterlacedColor", saving, persist);
		}
	}

	/// <summary>
	/// What axes and axis sections share: the ambient, grid lines, text colour and repainting.
	/// </summary>
	public abstract class AxisSectionBase
	{
		IAmbient m_ambient;
		AxisGrids m_grids;
		AmbientColor m_textColor;
		int m_repaintDisable;

		protected AxisSectionBase() : this(null)
		{
		}

		protected AxisSectionBase(IAmbient ambient)
		{
			m_ambient = ambient;
			m_grids = new AxisGrids(this);
			m_textColor = new AmbientColor(ElementColor.AxisText);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AxisGrids Grids
		{
			get { return m_grids; }
		}

		public Color TextColor
		{
			get { return m_textColor.Get(m_ambient); }
			set
			{
				m_textColor.Set(value);
				Repaint();
			}
		}

		public bool ShouldSerializeTextColor()
		{
			return !m_textColor.IsFromAmbient;
		}

		protected internal IAmbient Ambient
		{
			get { return m_ambient; }
		}

		public void SetAmbient(IAmbient ambient)
		{
			m_ambient = ambient;
			m_grids.SetAmbient(ambient);
		}

		/// <summary>
		/// While non-zero, changes are stored without asking the ambient to repaint.
		/// </summary>
		internal int RepaintDisable
		{
			get { return m_repaintDisable; }
			set { m_repaintDisable = value; }
		}

		internal void Repaint()
		{
			Repaint(RepaintFlags.Axis);
		}

		internal void Repaint(RepaintFlags flags)
		{
			if (m_repaintDisable == 0 && m_ambient != null)
				m_ambient.Repaint(flags);
		}

		protected void SerializeSectionBase(bool saving, IPersistBase persist)
		{
			persist.Serialize("Grids", m_grids, "AxisGrids", ObjFlags.PreSet);
			if (((FileContents) persist.FileContents & FileContents.ColorsAndStyles) != 0)
				m_textColor.Serialize("TextColor", saving, persist);
		}

		/// <summary>
		/// Handles the grid and text colour commands; any other command is left to the caller
		/// with bContinue set.
		/// </summary>
		protected void OnCmdEvent(object sender, CommandsEventArgs e)
		{
			switch ((CommandId) e.nID)
			{
				case CommandId.AxisGrid:
					m_grids.Major.Visible = !m_grids.Major.Visible;
					break;
				case CommandId.TextColor:
					Color color = TextColor;
					TextColor = Color.FromArgb(color.A, m_ambient.GetPaletteColor(e.nID2));
					break;
				default:
					e.bContinue = true;
					break;
			}
		}
	}
}
