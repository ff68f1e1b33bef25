using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	/// <remarks>
	/// The grid shows the chart's data: a header row with one column per point (the X axis
	/// labels, or the point numbers), then one row per series headed by the series name and its
	/// marker. Columns are as wide as their widest text and start at <see cref="ScrollPosition"/>;
	/// with <see cref="UseChartSize"/> the chart's scrolling moves them, otherwise the grid's own
	/// scroll bar does. A double click on a value edits it unless <see cref="ReadOnly"/>.
	/// </remarks>
	public sealed partial class DataGrid
	{
		#region Private Members
		// The gap for the marker in the series headers, in logical units.
		const int DEF_MARKERGAP = 14;

		IAmbient m_ambient;
		Chart m_chart;
		AmbientFont m_ambfont;
		DataGridHighlight highlightAttributes;
		EmbeddedScrollBar m_scrollBar;
		int m_scrollPosition;
		bool m_useChartSize;
		bool m_readOnly;
		Font m_headerFont;

		// Layout of the last paint, in pixels: the client area, the header column, the row
		// height and the visible point columns.
		Rectangle m_rClient;
		int m_headerWidth;
		int m_cellHeight;
		int m_markerGap;
		int[] m_columnX = new int[0];
		int[] m_columnWidth = new int[0];
		SeriesPointIndex m_hit;

		TextBox m_editor;
		int m_editSeries, m_editPoint;
		#endregion

		#region Constructor
		private DataGrid() : this(null)
		{
		}

		internal DataGrid(Chart chart) : base(ElementColor.DockedGap)
		{
			m_chart = chart;
			m_ambient = chart;
			m_ambfont = new AmbientFont();
			m_useChartSize = true;
			highlightAttributes = new DataGridHighlight(this);
			if (m_ambient != null)
				AmbientUtils.SetAmbient(highlightAttributes, m_ambient);

			Dock = DockArea.Bottom;
			Border = DockBorder.Bevel;
			AutoSize = true;
			ZOrder = 20;
		}
		#endregion

		#region IRequiresAmbient
		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			m_ambient = ambient;
			m_chart = ambient as Chart;
			AmbientUtils.SetAmbient(highlightAttributes, ambient);
		}
		#endregion

		#region IPersistable
		void IPersistable.Serialize(bool saving, IPersistBase p)
		{
			Serialize(saving, p);
			m_ambfont.Serialize("Font", saving, p);
			p.Serialize("UseChartSize", ref m_useChartSize, true);
			p.Serialize("ReadOnly", ref m_readOnly, false);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			m_ambfont.Dispose();
			if (m_headerFont != null)
			{
				m_headerFont.Dispose();
				m_headerFont = null;
			}
		}

		#region DockableBar Members
		protected override DockBorder DefaultDockBorder
		{
			get { return DockBorder.Bevel; }
		}

		protected override DockArea DefaultDock
		{
			get { return DockArea.Bottom; }
		}

		protected override int OnBarEvent(BarEvent barEvent, object param)
		{
			switch (barEvent)
			{
				case BarEvent.BestSize:
				{
					BarBestSize bs = (BarBestSize)param;
					if (m_chart == null)
						break;
					Font font = Font;
					int rows = m_chart.Data.Series + 1;
					if (IsHorizontal)
					{
						// Docked at the top or bottom, the grid is as high as all its rows, at
						// most the available height.
						int height = rows * CalcCellHeight(font) + 1;
						if (!m_useChartSize)
							height += EmbeddedScrollBar.SizeInPixels;
						bs.size.Height = Math.Min(height, bs.rTotal.Height);
					}
					else
					{
						// Docked at a side, the grid is as wide as all its columns, at most the
						// available width.
						// The interactive layout passes no graphics; like the legend, the grid then
						// measures with its own.
						IGraphicsEx gx = bs.gx ?? CreateGraphics();
						int width = CalcHeaderWidth(gx, font);
						for (int point = 0; point < m_chart.Data.Points && width < bs.rTotal.Width; point++)
							width += CalcColumnWidth(gx, font, point);
						bs.size.Width = Math.Min(width + 1, bs.rTotal.Width);
						if (bs.gx == null)
							((IDisposable)gx).Dispose();
					}
					break;
				}

				case BarEvent.SizeChanged:
					if ((int)param != 0)
						Repaint();
					break;

				case BarEvent.PrepareGraphics:
					if (m_ambient != null)
						m_ambient.PrepareGraphics(param as IGraphicsEx);
					break;
			}
			return 0;
		}

		protected override bool PaintClient(PaintBar paint, ref PaintInfo paintInfo)
		{
			IGraphicsEx gx = paintInfo.gx;
			Rectangle r = paintInfo.rClient;
			m_rClient = r;
			if (m_chart == null || m_chart.Data.Series == 0 || m_chart.Data.Points == 0)
				return true;

			Font font = Font;
			int seriesCount = m_chart.Data.Series;
			CalcLayout(gx, font, r);

			SeriesMarkPainter painter = new SeriesMarkPainter(m_chart, gx);
			painter.BeginMarkPaint(false);
			// Like the legend, the series headers are drawn without the highlight attributes.
			painter.m_flags |= PaintMarkFlags.NoHighlightAttr;
			GridPaintContext context = new GridPaintContext(this, painter, gx);
			DataPosition noMarker = new DataPosition();
			DataPosition marker = new DataPosition();
			marker.gap = m_markerGap;

			Rectangle cell = new Rectangle(r.X, r.Y, m_headerWidth, m_cellHeight);
			Font cornerFont = font;
			Color cornerColor = Color.Empty;
			DrawCell(gx, -1, 1, cell, ref cornerFont, ref cornerColor);

			int columns = m_columnX.Length;
			for (int i = 0; i < columns; i++)
			{
				int point = m_scrollPosition + i;
				cell = new Rectangle(m_columnX[i], r.Y, m_columnWidth[i], m_cellHeight);
				context.DrawHighlighted(false, -2, point, -1, 1, ref cell, GetPointText(point), ref noMarker, false, false);
			}

			for (int series = 0; series < seriesCount; series++)
			{
				int y = r.Y + (series + 1) * m_cellHeight;
				if (y >= r.Bottom)
					break;

				painter.SelectSeries(series);
				// As in the legend, galleries without markers and 3D charts show a rectangle.
				if ((painter.m_dwTypeProp & GalleryProp.Marker) == 0 || painter.IsFlag(AttributesFlags.Show3D))
					painter.m_attributesThis.markerShape = MarkerShape.Rect;
				painter.CreateGDIObjects(false);
				bool opaqueRow = (painter.m_dwTypeProp & GalleryProp.NeedPen) == 0 || painter.IsFlag(AttributesFlags.Show3D);

				cell = new Rectangle(r.X, y, m_headerWidth, m_cellHeight);
				context.DrawHighlighted(true, series, -2, -1, 1, ref cell, GetSeriesText(series), ref marker, false, opaqueRow);
				for (int i = 0; i < columns; i++)
				{
					int point = m_scrollPosition + i;
					cell = new Rectangle(m_columnX[i], y, m_columnWidth[i], m_cellHeight);
					context.DrawHighlighted(false, series, point, i, 1, ref cell, GetValueText(series, point), ref noMarker, false, false);
				}
			}

			context.ReleaseHighlight();
			painter.ReleaseResources();

			if (!m_useChartSize)
				PaintScrollBar(gx, r, columns);
			return false;
		}
		#endregion

		#region Cells
		/// <summary>
		/// Draws the border of a cell and gives the font and color of its text: header cells
		/// (<paramref name="valueColumnPosition"/> -1) are bold. Returns true when the font
		/// changed, so the caller puts the grid's font back after the cell.
		/// </summary>
		internal bool DrawCell(IGraphicsEx gx, int valueColumnPosition, int valueColumnSpan, Rectangle rect, ref Font font, ref Color color)
		{
			using (Pen pen = new Pen(SystemColors.ControlDark))
				gx.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
			color = (m_chart.ExtraStyle & ChartStyles.Monochrome) != 0 ? Color.Black : m_ambient.GetElementColor(ElementColor.ElementOutlining);
			if (valueColumnPosition != -1)
				return false;
			if (m_headerFont == null || m_headerFont.FontFamily != font.FontFamily || m_headerFont.Size != font.Size)
			{
				if (m_headerFont != null)
					m_headerFont.Dispose();
				m_headerFont = new Font(font, FontStyle.Bold);
			}
			font = m_headerFont;
			return true;
		}

		/// <summary>
		/// Draws a highlighted cell: its inside is filled with the highlight color and its text
		/// is bold in the highlight text color.
		/// </summary>
		private static void DrawCellWithState(IGraphicsEx gx, int series, int point, Rectangle rect, ref Font font, ref Color color, HighlightColors colors)
		{
			using (Brush brush = new SolidBrush(SystemColors.Highlight))
				gx.FillRectangle(brush, rect.X + 1, rect.Y + 1, rect.Width - 1, rect.Height - 1);
			font = colors.BoldFont;
			color = SystemColors.HighlightText;
		}

		/// <summary>
		/// Draws the marker of the series selected in the painter, centered in the marker gap at
		/// the left of the series header; a line goes through it unless the row is opaque (a
		/// gallery without lines).
		/// </summary>
		internal void DrawMarker(SeriesMarkPainter painter, Rectangle rect, int scaledWidth, bool opaqueRow)
		{
			int radius = Math.Max((m_markerGap - 2 * scaledWidth) / 2 - 1, 1);
			int x = rect.X + m_markerGap / 2;
			int y = rect.Y + rect.Height / 2;
			painter.m_attributesThis.markerSize = (short)radius;
			painter.DrawMarkerOutlined(x, y, radius, opaqueRow ? 0 : m_markerGap - 2 * scaledWidth, !opaqueRow);
		}

		private string GetSeriesText(int series)
		{
			string text = m_chart.GetSeriesAttributes(series).Text;
			if (text == null || text.Length == 0)
				text = String.Format(m_ambient.Culture, m_ambient.GetStringFromTable("LegMask.Series"), series + 1);
			return text;
		}

		private string GetPointText(int point)
		{
			string text = m_chart.AxisX.Labels[point];
			if (text.Length == 0)
				text = (point + 1).ToString(m_ambient.Culture);
			return text;
		}

		/// <summary>
		/// A value as its series' Y axis formats it; hidden values are empty.
		/// </summary>
		private string GetValueText(int series, int point)
		{
			double value = m_chart.Data[series, point];
			if (value == DataValues.Hidden)
				return String.Empty;
			AxisX axisX;
			AxisY axisY;
			m_ambient.GetSeriesAxes(series, out axisX, out axisY);
			return axisY.LabelsFormat.FormatNumber(value);
		}
		#endregion

		#region Layout
		private int CalcCellHeight(Font font)
		{
			ScaleInfoBase scaleInfo = m_ambient.ScaleInfo;
			return font.Height + 2 * scaleInfo.LogicalToPhysical(2) + 1;
		}

		private int CalcTextWidth(IGraphicsEx gx, Font font, string text)
		{
			return (int)Math.Ceiling(gx.MeasureString(text, font).Width) + 2 * m_ambient.ScaleInfo.LogicalToPhysical(1) + 1;
		}

		private int CalcHeaderWidth(IGraphicsEx gx, Font font)
		{
			int width = 0;
			// Header cells are painted bold (DrawCell), so they are measured bold.
			using (Font bold = new Font(font, FontStyle.Bold))
				for (int series = 0; series < m_chart.Data.Series; series++)
					width = Math.Max(width, CalcTextWidth(gx, bold, GetSeriesText(series)));
			return width + m_ambient.ScaleInfo.LogicalToPhysical(DEF_MARKERGAP);
		}

		private int CalcColumnWidth(IGraphicsEx gx, Font font, int point)
		{
			int width;
			using (Font bold = new Font(font, FontStyle.Bold))
				width = CalcTextWidth(gx, bold, GetPointText(point));
			for (int series = 0; series < m_chart.Data.Series; series++)
				width = Math.Max(width, CalcTextWidth(gx, font, GetValueText(series, point)));
			return width;
		}

		/// <summary>
		/// Lays the cells out in the client area: the header column, then the point columns from
		/// the scroll position as far as they fit (at least one).
		/// </summary>
		private void CalcLayout(IGraphicsEx gx, Font font, Rectangle r)
		{
			int points = m_chart.Data.Points;
			if (m_scrollPosition >= points)
				m_scrollPosition = points - 1;
			m_cellHeight = CalcCellHeight(font);
			m_markerGap = m_ambient.ScaleInfo.LogicalToPhysical(DEF_MARKERGAP);
			m_headerWidth = CalcHeaderWidth(gx, font);

			int x = r.X + m_headerWidth;
			int count = 0;
			int[] columnX = new int[points - m_scrollPosition];
			int[] columnWidth = new int[columnX.Length];
			for (int point = m_scrollPosition; point < points && (x < r.Right || count == 0); point++, count++)
			{
				columnX[count] = x;
				columnWidth[count] = CalcColumnWidth(gx, font, point);
				x += columnWidth[count];
			}
			Array.Resize(ref columnX, count);
			Array.Resize(ref columnWidth, count);
			m_columnX = columnX;
			m_columnWidth = columnWidth;
		}

		private void PaintScrollBar(IGraphicsEx gx, Rectangle r, int columns)
		{
			if (m_scrollBar == null)
				m_scrollBar = new EmbeddedScrollBar(this);
			int points = m_chart.Data.Points;
			Rectangle box = new Rectangle(r.X + m_headerWidth, r.Bottom - EmbeddedScrollBar.SizeInPixels, r.Width - m_headerWidth, EmbeddedScrollBar.SizeInPixels);
			m_scrollBar.Position = m_scrollPosition;
			m_scrollBar.Initialize(box.Width, (double)columns / points, points - columns, EmbeddedScrollBar.Flags.Horz | EmbeddedScrollBar.Flags.DrawBox);
			m_scrollBar.Paint(gx, SystemColors.Control, SystemColors.ControlDark, ref box);
		}

		/// <summary>
		/// The cell at a point of the grid window: series -1 is the header row, point -1 the
		/// header column. False outside the cells.
		/// </summary>
		private bool HitCell(int x, int y, out int series, out int point, out Rectangle cell)
		{
			series = point = -1;
			cell = Rectangle.Empty;
			if (m_chart == null || m_cellHeight == 0 || !m_rClient.Contains(x, y))
				return false;
			int row = (y - m_rClient.Y) / m_cellHeight;
			if (row > m_chart.Data.Series)
				return false;
			series = row - 1;
			int top = m_rClient.Y + row * m_cellHeight;
			if (x < m_rClient.X + m_headerWidth)
			{
				cell = new Rectangle(m_rClient.X, top, m_headerWidth, m_cellHeight);
				return true;
			}
			for (int i = 0; i < m_columnX.Length; i++)
			{
				if (x >= m_columnX[i] && x < m_columnX[i] + m_columnWidth[i])
				{
					point = m_scrollPosition + i;
					cell = new Rectangle(m_columnX[i], top, m_columnWidth[i], m_cellHeight);
					return true;
				}
			}
			return false;
		}
		#endregion

		#region Editing
		/// <summary>
		/// Opens an editor over a value cell; Enter or leaving it stores the value, Escape drops it.
		/// </summary>
		private void BeginEdit(int series, int point, Rectangle cell)
		{
			EndEdit(false);
			m_editSeries = series;
			m_editPoint = point;
			m_editor = new TextBox();
			m_editor.BorderStyle = BorderStyle.None;
			m_editor.Font = Font;
			m_editor.Bounds = Rectangle.Inflate(cell, -1, -1);
			double value = m_chart.Data[series, point];
			m_editor.Text = value == DataValues.Hidden ? String.Empty : value.ToString(m_ambient.Culture);
			m_editor.KeyDown += new KeyEventHandler(OnEditorKeyDown);
			m_editor.LostFocus += new EventHandler(OnEditorLostFocus);
			Control.Controls.Add(m_editor);
			m_editor.Focus();
			m_editor.SelectAll();
		}

		/// <summary>
		/// Closes the editor, storing its value when <paramref name="commit"/> and the text is a
		/// number; an empty text hides the value.
		/// </summary>
		private void EndEdit(bool commit)
		{
			TextBox editor = m_editor;
			if (editor == null)
				return;
			m_editor = null;
			if (commit)
			{
				double value;
				string text = editor.Text.Trim();
				if (text.Length == 0)
					value = DataValues.Hidden;
				else if (!Double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, m_ambient.Culture, out value))
					commit = false;
				if (commit)
				{
					m_chart.Data[m_editSeries, m_editPoint] = value;
					m_ambient.Repaint(RepaintFlags.Data);
					m_ambient.AfterUserChange();
				}
			}
			Control.Controls.Remove(editor);
			editor.Dispose();
			Repaint();
		}

		private void OnEditorKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				EndEdit(true);
			else if (e.KeyCode == Keys.Escape)
				EndEdit(false);
		}

		private void OnEditorLostFocus(object sender, EventArgs e)
		{
			EndEdit(true);
		}
		#endregion

		#region Mouse
		bool IDockableBarMouse.OnMouseDown(MouseEventArgs e)
		{
			EndEdit(true);
			if (m_scrollBar != null && !m_useChartSize && m_scrollBar.OnMouseDown(e.X, e.Y))
				return true;
			int series, point;
			Rectangle cell;
			if (e.Button == MouseButtons.Left && e.Clicks == 2 && !m_readOnly
				&& HitCell(e.X, e.Y, out series, out point, out cell) && series >= 0 && point >= 0)
			{
				BeginEdit(series, point, cell);
				return true;
			}
			return false;
		}

		bool IDockableBarMouse.OnMouseMove(MouseEventArgs e)
		{
			if (m_scrollBar != null && m_scrollBar.OnMouseMove(e.X, e.Y))
				return true;
			highlightAttributes.OnMouseMove(e, this);
			return false;
		}

		bool IDockableBarMouse.OnMouseUp(MouseEventArgs e)
		{
			if (m_scrollBar != null && m_scrollBar.OnMouseUp())
				return true;
			highlightAttributes.OnMouseUp(e, this);
			return false;
		}

		void IDockableBarMouse.OnMouseEnter()
		{
			highlightAttributes.OnMouseEnter(this);
		}

		void IDockableBarMouse.OnMouseLeave()
		{
			highlightAttributes.OnMouseLeave(this);
		}

		void IDockableBarMouse.OnMouseHover()
		{
			highlightAttributes.OnMouseHover(this);
		}

		void IDockableBarMouse.OnCancel()
		{
			if (m_scrollBar != null)
				m_scrollBar.CancelTrack();
		}

		void IScrollBarContainer.UpdateScrollPosition(EmbeddedScrollBar scrollBar)
		{
			ScrollPosition = scrollBar.Position;
		}
		#endregion

		#region Highlight
		bool IHighlightSource.IsHighlight(Chart sender, Point pointMouse, HighlightEventArgs e)
		{
			int series, point;
			Rectangle cell;
			if (!HitCell(pointMouse.X, pointMouse.Y, out series, out point, out cell) || (series < 0 && point < 0))
				return false;
			e.Resolver = new SeriesPointResolver(sender, series, point, false);
			return true;
		}

		void IHighlightSource.ResetMouse()
		{
			ResetMouseEventArgs();
		}

		void IDataGridPart.OnHighlight(object sender, HighlightEventArgs e)
		{
			if ((e.Mode & HighlightModes.Transition) == 0)
				Repaint();
		}
		#endregion

		#region IHitTest, IUIObject
		IHitTestElement IHitTest.HitTest(int x, int y)
		{
			int series, point;
			Rectangle cell;
			m_hit = HitCell(x, y, out series, out point, out cell) && (series >= 0 || point >= 0)
				? new SeriesPointIndex(series, point) : null;
			return this;
		}

		/// <summary>
		/// A value cell is a series point, a series header a series and a point header a point.
		/// </summary>
		HitType IHitTestElement.HitType
		{
			get
			{
				if (m_hit == null)
					return HitType.None;
				if (m_hit.point == -1)
					return HitType.Series;
				if (m_hit.series == -1)
					return HitType.Point;
				return HitType.SeriesPoint;
			}
		}

		object IHitTestElement.ContextData
		{
			get { return m_hit; }
		}

		/// <summary>
		/// The grid has no context menu.
		/// </summary>
		int IUIObject.GetCommandMenu()
		{
			return -1;
		}

		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool handled)
		{
		}

		string IUIObject.GetString(UIString id)
		{
			if (id == UIString.GetName)
				return GetId();
			return null;
		}

		object IUIObject.GetValue(UIValue id)
		{
			return null;
		}

		bool IUIObject.MouseTrack(int x, int y)
		{
			return false;
		}
		#endregion

		#region Properties
		[Browsable(false)]
		public Font Font
		{
			get { return m_ambfont.Get(m_ambient); }
		}

		/// <summary>
		/// The first point shown.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ScrollPosition
		{
			get { return m_scrollPosition; }
			set
			{
				m_scrollPosition = Math.Max(value, 0);
				Repaint();
			}
		}

		/// <summary>
		/// Whether the grid scrolls with the chart instead of with a scroll bar of its own.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(true)]
		public bool UseChartSize
		{
			get { return m_useChartSize; }
		}

		/// <summary>
		/// Whether the values can be edited in the grid.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(false)]
		public bool ReadOnly
		{
			get { return m_readOnly; }
			set
			{
				m_readOnly = value;
				if (value)
					EndEdit(false);
			}
		}
		#endregion

		#region Inner Types
		/// <summary>
		/// Where a cell's text goes: <c>gap</c> is the room kept for the marker at its left.
		/// </summary>
		private struct DataPosition
		{
			internal int gap;
		}

		/// <summary>
		/// The look of highlighted cells for one paint pass: bold text on the highlight color.
		/// </summary>
		private sealed class HighlightColors
		{
			private IHighlightManager manager;
			private Font font;
			private Font boldFont;
			internal DataGridHighlight Owner;

			internal HighlightColors(IHighlightManager manager)
			{
				this.manager = manager;
			}

			internal IHighlightManager Manager
			{
				get { return manager; }
			}

			internal Font Font
			{
				get { return font; }
				set { font = value; }
			}

			internal Font BoldFont
			{
				get
				{
					if (boldFont == null)
						boldFont = new Font(font, FontStyle.Bold);
					return boldFont;
				}
			}

			/// <summary>
			/// True while the chart's highlight dims what is not highlighted.
			/// </summary>
			internal bool IsActive
			{
				get { return (manager.Mode & HighlightModes.Dimmed) != 0; }
			}

			internal void Release()
			{
				if (boldFont != null)
				{
					boldFont.Dispose();
					boldFont = null;
				}
				if (Owner != null)
					Owner.RemoveHighlightSource(this);
			}
		}

		/// <summary>
		/// The grid's link to the chart's highlight manager: it passes the grid's mouse to the
		/// manager and owns the highlight colors of the paint pass running.
		/// </summary>
		private sealed class DataGridHighlight : IRequiresAmbient
		{
			private DataGrid target;
			private IHighlightManager manager;
			private HighlightColors colors;

			internal DataGridHighlight(DataGrid target)
			{
				this.target = target;
			}

			void IRequiresAmbient.SetAmbient(IAmbient ambient)
			{
				manager = ambient != null ? ambient.HighlightManager : null;
			}

			internal IHighlightManager HighlightManager
			{
				get { return manager; }
			}

			/// <summary>
			/// Takes the colors of a paint pass. Colors a pass left unreleased (it stopped on an
			/// exception) are released here.
			/// </summary>
			internal void AddHighlightSource(HighlightColors source)
			{
				if (colors != null)
					colors.Release();
				colors = source;
				source.Owner = this;
			}

			internal void RemoveHighlightSource(HighlightColors source)
			{
				if (colors == source)
					colors = null;
			}

			internal void OnMouseMove(MouseEventArgs e, IHighlightSource source)
			{
				if (manager != null)
					manager.OnMouseMove(e.X, e.Y, source);
			}

			/// <summary>
			/// A left click ends the highlight and the grid is ignored until the mouse moves again.
			/// </summary>
			internal void OnMouseUp(MouseEventArgs e, IHighlightSource source)
			{
				if (manager != null && e.Button == MouseButtons.Left)
				{
					manager.ClearHighlight(null);
					manager.Ignore(source);
				}
			}

			internal void OnMouseEnter(IHighlightSource source)
			{
				if (manager != null)
					manager.OnMouseEnter(source);
			}

			internal void OnMouseLeave(IHighlightSource source)
			{
				if (manager != null)
					manager.OnMouseLeave(source);
			}

			internal void OnMouseHover(IHighlightSource source)
			{
				if (manager != null)
					manager.OnMouseHover(target.Control, source);
			}

		}
		#endregion
	}
}
