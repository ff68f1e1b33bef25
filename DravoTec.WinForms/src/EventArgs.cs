using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Data of the UserScroll event.
	/// </summary>
	public class AxisEventArgs : EventArgs
	{
		private Axis axis;

		public AxisEventArgs(Axis axis)
		{
			this.axis = axis;
		}

		public Axis Axis
		{
			get { return axis; }
		}
	}

	/// <summary>
	/// Data of the GetAxisLabel event; setting Text marks it changed.
	/// </summary>
	public class AxisLabelEventArgs : EventArgs
	{
		private Axis axis;
		private string text;
		private bool textChanged;

		public AxisLabelEventArgs(Axis axis, string text)
		{
			this.axis = axis;
			this.text = text;
		}

		public Axis Axis
		{
			get { return axis; }
		}

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				textChanged = true;
			}
		}

		public bool TextChanged
		{
			get { return textChanged; }
		}
	}

	/// <summary>
	/// Data of the GetPointLabel and DataChangedByUser events; setting Text marks it changed.
	/// </summary>
	public class PointLabelEventArgs : HandledEventArgs
	{
		private string text;
		private bool textChanged;
		private int series;
		private int point;
		private Axis axis;

		public PointLabelEventArgs(string text, int series, int point, Axis axis)
		{
			this.text = text;
			this.series = series;
			this.point = point;
			this.axis = axis;
		}

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				textChanged = true;
			}
		}

		public bool TextChanged
		{
			get { return textChanged; }
		}

		public int Series
		{
			get { return series; }
		}

		public int Point
		{
			get { return point; }
		}

		public Axis Axis
		{
			get { return axis; }
		}
	}

	/// <summary>
	/// Data of the ChangedByUser event.
	/// </summary>
	public class ChangedByUserEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Data of the InternalCommand and UserCommand events.
	/// </summary>
	public class CommandUIEventArgs : HandledEventArgs
	{
		private int commandId;
		private int subCommand;
		private IHitTestElement hitElement;

		public CommandUIEventArgs(int commandId, IHitTestElement hitElement) : this(commandId, 0, hitElement)
		{
		}

		public CommandUIEventArgs(int commandId, int subCommand, IHitTestElement hitElement)
		{
			this.commandId = commandId;
			this.subCommand = subCommand;
			this.hitElement = hitElement;
		}

		public int CommandId
		{
			get { return commandId; }
		}

		public int SubCommand
		{
			get { return subCommand; }
		}

		public IHitTestElement HitElement
		{
			get { return hitElement; }
		}
	}

	/// <summary>
	/// Data of the ConditionalAttributesCallback event: Attributes is the index of the conditional
	/// attributes applied to the point, -1 for none.
	/// </summary>
	public class ConditionalAttributesEventArgs : EventArgs
	{
		private int series;
		private int point;
		private int attributes = -1;

		public ConditionalAttributesEventArgs(int series, int point)
		{
			this.series = series;
			this.point = point;
		}

		public int Series
		{
			get { return series; }
			set { series = value; }
		}

		public int Point
		{
			get { return point; }
			set { point = value; }
		}

		public int Attributes
		{
			get { return attributes; }
			set { attributes = value; }
		}
	}

	/// <summary>
	/// Data of the PrePaint and PostPaint events.
	/// </summary>
	public class CustomPaintEventArgs : HandledEventArgs
	{
		private Graphics graphics;
		private int width;
		private int height;

		public CustomPaintEventArgs(Graphics graphics, int width, int height)
		{
			this.graphics = graphics;
			this.width = width;
			this.height = height;
		}

		public Graphics Graphics
		{
			get { return graphics; }
		}

		public int Width
		{
			get { return width; }
		}

		public int Height
		{
			get { return height; }
		}
	}

	/// <summary>
	/// Data of the PrePaintMarker and PaintMarker events.
	/// </summary>
	public class PaintMarkerEventArgs : HandledEventArgs
	{
		private Graphics graphics;
		private int series;
		private int point;
		private Point position;

		public PaintMarkerEventArgs(Graphics graphics, int series, int point, Point position)
		{
			this.graphics = graphics;
			this.series = series;
			this.point = point;
			this.position = position;
		}

		public Graphics Graphics
		{
			get { return graphics; }
		}

		public int Series
		{
			get { return series; }
		}

		public int Point
		{
			get { return point; }
		}

		public Point Position
		{
			get { return position; }
		}
	}

	/// <summary>
	/// Data of the GetTip event; a handler may replace Text.
	/// </summary>
	public class GetTipEventArgs : EventArgs
	{
		private IUIObject uiObject;
		private string text;

		public GetTipEventArgs(IUIObject uiObject, string text)
		{
			this.uiObject = uiObject;
			this.text = text;
		}

		public IUIObject Object
		{
			get { return uiObject; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}
	}

	/// <summary>
	/// Data of the mouse events: the element under the mouse and the mouse state.
	/// </summary>
	public class HitTestEventArgs : HandledEventArgs
	{
		private IHitTestElement hitElement;
		private Point location;
		private MouseButtons mouseButton;

		public HitTestEventArgs(IHitTestElement hitElement)
		{
			this.hitElement = hitElement;
		}

		public HitTestEventArgs(MouseEventArgs mouseArgs, object sender, IHitTestElement hitElement)
		{
			this.hitElement = hitElement;
			if (mouseArgs != null)
			{
				location = mouseArgs.Location;
				mouseButton = mouseArgs.Button;
			}
		}

		public IHitTestElement HitElement
		{
			get { return hitElement; }
		}

		public Point Location
		{
			get { return location; }
		}

		public MouseButtons MouseButton
		{
			get { return mouseButton; }
			set { mouseButton = value; }
		}
	}

	/// <summary>
	/// Data of the ProcessUrl event.
	/// </summary>
	public class ProcessUrlEventArgs : EventArgs
	{
		private IUIObject uiObject;

		public ProcessUrlEventArgs(IUIObject uiObject)
		{
			this.uiObject = uiObject;
		}

		public IUIObject Object
		{
			get { return uiObject; }
		}
	}

	/// <summary>
	/// Data of the UserZooming event: the pixel corners of the zoom rectangle.
	/// </summary>
	public class UserZoomingEventArgs : HandledEventArgs
	{
		private int x1;
		private int y1;
		private int x2;
		private int y2;

		public UserZoomingEventArgs(int x1, int y1, int x2, int y2)
		{
			this.x1 = x1;
			this.y1 = y1;
			this.x2 = x2;
			this.y2 = y2;
		}

		public int X1
		{
			get { return x1; }
		}

		public int Y1
		{
			get { return y1; }
		}

		public int X2
		{
			get { return x2; }
		}

		public int Y2
		{
			get { return y2; }
		}
	}

	/// <summary>
	/// Layout pass over the docked bars of a frame: m_rect is the area still free, m_rectBack the
	/// background area and m_rectDraw the draw rectangle the frame keeps.
	/// </summary>
	public class BarLayoutEventArgs : EventArgs
	{
		public IAdornment m_adornment;
		public IAdornmentHost m_host;
		public IGraphicsEx m_gx;
		public LayoutFlag m_flags;
		public Rectangle m_rect;
		public Rectangle m_rectBack;
		public Rectangle m_rectDraw;
		public Rectangle m_rectLastBar;
		public Rectangle m_rectLastBarClient;
		public bool m_bCalcDraw;
		public bool m_bFixDraw;

		public BarLayoutEventArgs(IAdornment adornment, IAdornmentHost host, ref Rectangle rect, IGraphicsEx gx, LayoutFlag flags)
		{
			m_adornment = adornment;
			m_host = host;
			m_rect = rect;
			m_rectBack = rect;
			m_rectDraw = rect;
			m_gx = gx;
			m_flags = flags;
			m_bCalcDraw = true;
			m_bFixDraw = true;
		}

		/// <summary>
		/// Takes the background area as the draw rectangle.
		/// </summary>
		public void SetDrawToBack()
		{
			m_rectDraw = m_rectBack;
		}

		/// <summary>
		/// Before the first docked bar cuts into it, fixes the draw rectangle at the background area.
		/// </summary>
		public void InitBack()
		{
			if (!m_bFixDraw)
				return;
			m_rectDraw = m_rectBack;
			m_bFixDraw = false;
		}
	}

	public delegate void AxisEventHandler(object sender, AxisEventArgs e);
	public delegate void AxisLabelEventHandler(object sender, AxisLabelEventArgs e);
	public delegate void PointLabelEventHandler(object sender, PointLabelEventArgs e);
	public delegate void ChangedByUserEventHandler(object sender, ChangedByUserEventArgs e);
	public delegate void CommandUIEventHandler(object sender, CommandUIEventArgs e);
	public delegate void ConditionalAttributesEventHandler(object sender, ConditionalAttributesEventArgs e);
	public delegate void CustomPaintEventHandler(object sender, CustomPaintEventArgs e);
	public delegate void PaintMarkerEventHandler(object sender, PaintMarkerEventArgs e);
	public delegate void GetTipEventHandler(object sender, GetTipEventArgs e);
	public delegate void HitTestEventHandler(object sender, HitTestEventArgs e);
	public delegate void HighlightingEventHandler(object sender, HighlightingEventArgs e);
	public delegate void ProcessUrlEventHandler(object sender, ProcessUrlEventArgs e);
	public delegate void UserZoomingEventHandler(object sender, UserZoomingEventArgs e);

	/// <summary>
	/// Reduces the values of points startPosition to endPosition of a data array to one value.
	/// </summary>
	public delegate double CompactFormulaHandler(IDataArray values, int offset, int startPosition, int endPosition);
}
