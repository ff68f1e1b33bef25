/*
 * Represents one chart pane: its background color and optional background adornment, an optional
 * title strip, its Y axes and where it sits inside the chart's plot rectangle. The owning chart
 * drives it in stages. MeasureSize sizes the title strip, and ComputeOffsets turns the pane's
 * proportion into offsets. GetInnerRectangle and CalcChartRectTest then use those offsets for
 * painting, hit testing and the title. Property setters ask the ambient to repaint with layout
 * flags, and persistence and disposal are passed on to the axes and the title.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using DravoTec.WinForms.Internal;
using Highlight = DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	/// <summary>
	/// A class represnting one of the (possibly) multiple panes of a Chart. 
	/// </summary>
	[TypeConverter(typeof(DravoTec.WinForms.Internal.InstanceDescriptorConverter))]
	public class Pane : MarshalByRefObject, IRequiresAmbient, IRequiresIndex, IPersistable, IUIObject, IDisposable
	{
		#region private consts
		/// <summary>
		/// Title strip size used when there is no title, no explicit separation and addMaxScroll is
		/// false.
		/// </summary>
		private const int LegendSepH = 15;
		/// <summary>
		/// Gap added after a measured title when no explicit separation is set.
		/// </summary>
		private const int LegendSepV = 4;
		#endregion

		#region private vars
		/// <summary>
		/// Null when built through the public constructors; SetAmbient supplies it later and passes
		/// it on to the axes and the title.
		/// </summary>
		private IAmbient     m_ambient;
		private AmbientColor   m_ambientBackground;
		private Title          m_title;
		/// <summary>
		/// Pane offsets from the two ends of the chart rectangle, written by ComputeOffsets and
		/// cleared by ResetOffsets.
		/// </summary>
		private int           m_offsetMin;
		private int           m_offsetMax;
		/// <summary>
		/// Relative share of the chart given to this pane; the default is 1.
		/// </summary>
		private double        m_proportion;
		/// <summary>
		/// Negative means the default spacing from LegendSepV or LegendSepH is used.
		/// </summary>
		private int           m_separation;
		/// <summary>
		/// Title strip thickness from the last MeasureSize call; it is -1 until then, and
		/// CalcChartRectTest and ComputeOffsets read it.
		/// </summary>
		private int           m_nPaneLabelsWidth;
		private AxisYCollection m_axisY;
		private IAdornment    m_background;
		private int           m_index;
		private bool          m_bVisible;
		#endregion

		/// <summary>
		/// Creates an instance.
		/// </summary>
		public Pane() : this((IAmbient)null)
		{
		}

		/// <summary>
		/// Creates an instance with a specified index.
		/// </summary>
		public Pane(int index) : this((IAmbient)null)
		{
			// Runs after the chained constructor, so it replaces the -1 default index.
			m_index = index;
		}

		/// <exclude/>
		internal Pane(IAmbient ambient)
		{
			m_ambient = ambient;
			m_index = -1;
			m_separation = -1;
			m_proportion = 1;
			m_nPaneLabelsWidth = -1;
			// The axes are created with the same, possibly null, ambient and with this pane as
			// owner.
			m_axisY = new AxisYCollection(ambient, this);
			// Stays on the ambient pane color until a color is set explicitly.
			m_ambientBackground = new AmbientColor(ElementColor.PaneColor);
			m_bVisible = true;
		}

		#region IRequiresAmbient implementation
		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			m_ambient = ambient;
			AmbientUtils.SetAmbient(m_axisY, ambient);
			AmbientUtils.SetAmbient(m_title, ambient);
			if(m_title != null)
			{
				// Resets the title's default alignment each time an ambient is attached.
				m_title.AlignmentDefault = StringAlignment.Near;
			}
		}
		#endregion

		#region IRequiresIndex implementation
		void IRequiresIndex.SetIndex(int index)
		{
			m_index = index;
		}
		#endregion

		#region IPersistable implementation
		void IPersistable.Serialize(bool isloading, IPersistBase p)
		{
			FileContents contents = (FileContents)p.FileContents;
      
			// One routine serves both loading and saving, because each Serialize call either reads
			// or writes the field it is passed by ref.
			p.Serialize("Index", ref m_index, 0);
			p.Serialize("Proportion", ref m_proportion, 1.0);
			p.Serialize("Separation", ref m_separation, -1);

			// Colors, the background adornment and the title are only persisted when the
			// file-contents flags ask for them.
			if((contents & FileContents.ColorsAndStyles) != 0)
			{
				m_ambientBackground.Serialize("BackColor", isloading, p);
				m_background = (IAdornment)p.Serialize("InsideBackground", m_background, null, ObjFlags.SERIALIZE);
			}

			// The axes object is replaced on load, and the DISPOSE_OLD_ON_LOAD flag asks for the
			// previous collection to be disposed.
			m_axisY = (AxisYCollection)(p.Serialize("Axes", m_axisY, "AxisYCollection", ObjFlags.ATTR_ID|ObjFlags.DISPOSE_OLD_ON_LOAD) as AxisYCollection);

			if((contents & FileContents.Titles) != 0)
				m_title = (Title)p.Serialize("Title", m_title, "Title", ObjFlags.NONE);

			p.Serialize("Visible", ref m_bVisible, true);
		}
		#endregion

		#region IDisposable implementation
		void IDisposable.Dispose()
		{
			((IDisposable)m_axisY).Dispose();
			// The title is created lazily, so it may not exist yet.
			if(m_title != null)
			{
				((IDisposable)m_title).Dispose();
			}
		}
		#endregion

		#region private utility methods
		/// <summary>
		/// Does nothing while the pane has no ambient, so settings can be changed before the pane
		/// is attached.
		/// </summary>
		private void InvalidateAmbient()
		{
			if(m_ambient != null)
			{
				m_ambient.Repaint(RepaintFlags.LAYOUT_PANES);
			}
		}

		private void InvalidateAmbient(RepaintFlags flags)
		{
			if(m_ambient != null)
			{
				m_ambient.Repaint(flags);
			}
		}
		#endregion

		/// <summary>
		/// Computes the title strip size, stores it in m_nPaneLabelsWidth and returns it. For
		/// example, a title 12 pixels high with Separation -1 gives 12+4=16. With no title and
		/// Separation -1 it gives 15, or 0 when addMaxScroll is true. With Separation 6 and no
		/// title it gives 6.
		/// </summary>
		internal int MeasureSize(ScaleInfoBase scaleInfo, IGraphicsEx gx, bool addMaxScroll)
		{
			int height = 0;
			if (m_title != null)
			{
				height = m_title.MeasureHeight(gx);
			}

			if (height > 0)
			{
				if (m_separation >= 0)
				{
					height += m_separation;
				}
				else
				{
					height += LegendSepV;
				}
			}
			else
			{
				if (m_separation >= 0)
				{
					height += m_separation;
				}
				else if(!addMaxScroll)
				{
					height += LegendSepH;
				}
			}

			m_nPaneLabelsWidth = height;
			return this.m_nPaneLabelsWidth;
		}

		/// <summary>
		/// Lays out the Y axes, which may shrink paintRC by ref; hidden panes leave it untouched.
		/// </summary>
		internal void PaintAxes(ScaleInfoBase scaleInfo, IGraphicsEx gx, RepaintFlags repaintFlags, ref Rectangle paintRC)
		{
			if (!m_bVisible)
				return;
			
			m_axisY.LayoutAxes(scaleInfo, gx, repaintFlags, ref paintRC);
		}

		internal void DrawAxes(ScaleInfoBase scaleInfo, IGraphicsEx gx, int offsetMin, int offsetMax)
		{
			if (!m_bVisible)
				return;
			
			// Each axis also receives this pane's own offsets, so it can place itself inside the
			// pane's band.
			foreach(Axis yAxis in m_axisY)
				yAxis.DrawAxis(scaleInfo, gx, offsetMin, offsetMax, this.OffsetFromMin, this.OffsetFromMax);
		}

		/// <summary>
		/// The pane title is drawn only in the Before pass, and then the axes paint in the
		/// requested mode; hidden panes report AxisPaint.None.
		/// </summary>
		internal AxisPaint ApplyAxisPaint(SeriesMarkPainter sh, Rectangle[] rcMarkers, AxisPaint modePaint)
		{
			if (!m_bVisible)
				return AxisPaint.None;

			if ((modePaint & AxisPaint.Before) != 0)
				PaintTest(sh);

			return m_axisY.PaintAxes(sh, rcMarkers, modePaint);
		}

		internal void PaintPane(SeriesMarkPainter sh, IAdornment background, bool paintAxes)
		{
			if (!m_bVisible)
				return;

			// The 3D attribute flag selects the walls-and-floor rendering; otherwise flat borders
			// are drawn.
			if(sh.IsFlag(AttributesFlags.Show3D))
				Draw3D(sh, background);
			else
				Draw2D(sh, background);

			if (paintAxes)
				((AxisCollection)m_axisY).UpdateAxes(sh);
		}

		/// <summary>
		/// Fills the pane's inner rectangle and then draws the frame chosen by the axes style. The
		/// left and right sides use the Y axis line pen, and the top and bottom use the X axis line
		/// pen.
		/// </summary>
		private void Draw2D(PaintMarkBase sh, IAdornment background)
		{
			// background
			Color color = (sh.IsStyle(ChartStyles.Monochrome) ? Color.Transparent : this.BackColor);
			// A background set on the pane takes precedence over the one passed in by the caller.
			if (this.Background != null)
				background = this.m_background;

			// Filling is skipped when the color is transparent (always so in monochrome) and there
			// is no adornment, or when the background paint bit is off.
			bool fillBackground = (color != Color.Transparent) || (background != null);
			Rectangle rc = GetInnerRectangle(sh.m_scaleInfo);
			if (fillBackground && (sh.m_wPaintBar & PaintBar.Background) != 0)
			{
				// The pane is the current graphics object only while the fill is drawn.
				sh.m_gx.CurrentObject = this;
				PaintUtils.DrawAdornment(sh.m_gx, ref rc, background, color);
				sh.m_gx.CurrentObject = null;
			}

			bool bMono = sh.IsStyle(ChartStyles.Monochrome);
			switch (sh.m_axesStyle)
			{
			case AxesStyle.None:
				return;

			case AxesStyle.Frame3D:
				// Grows the rectangle by one pixel in each dimension before the edge is drawn
				// around it.
				++rc.Width; 
				++rc.Height;
				SimpleBorderCore.DrawEdge(
					sh.m_gx,
					ref rc,
					BorderCoreType.Ignore,
					BorderCoreFlag.FillInterior | (bMono ? BorderCoreFlag.Monochrome : 0),
					BackColor,
					false
					);
				return;

			// Only these two styles go on to draw individual border lines; every other style has
			// already returned.
			case AxesStyle.Math:
			case AxesStyle.FlatFrame:
				break;

			default:
				return;
			}

			bool hasLeftMargin, hasRightMargin, hasBottomMargin, hasTopMargin;
			if (sh.m_axesStyle == AxesStyle.Math)
			{
				UsedMargins leftMargin, rightMargin, bottomMargin, topMargin;
				// In a horizontal chart the axes are swapped, so each screen side is tested
				// against the rotated margin bit. For example, the left border is drawn when the
				// Bottom margin is in use.
				if (sh.m_scaleInfo.m_bHorizontal)
				{
					leftMargin   = UsedMargins.Bottom;
					rightMargin  = UsedMargins.Top;
					bottomMargin = UsedMargins.Left;
					topMargin    = UsedMargins.Right;
				}
				else
				{
					leftMargin   = UsedMargins.Left;
					rightMargin  = UsedMargins.Right;
					bottomMargin = UsedMargins.Bottom;
					topMargin    = UsedMargins.Top;
				}

				hasLeftMargin   = 0 != (sh.m_scaleInfo.m_usedMargins & leftMargin);
				hasRightMargin  = 0 != (sh.m_scaleInfo.m_usedMargins & rightMargin);
				hasBottomMargin = 0 != (sh.m_scaleInfo.m_usedMargins & bottomMargin);
				hasTopMargin    = 0 != (sh.m_scaleInfo.m_usedMargins & topMargin);
			}
			else
			{
				// The flat frame always draws all four sides.
				hasLeftMargin = hasRightMargin = hasBottomMargin = hasTopMargin = true;
			}

			// Monochrome forces black lines, and Color.Empty is passed to CreatePen otherwise.
			Color colorLine = bMono ? Color.Black : Color.Empty;

			Axis axisY = sh.m_axisY;
			Pen pen = axisY.Line.CreatePen(colorLine);

			// paints left border
			if (hasLeftMargin)
			{
				// An inverted axis only reverses the direction in which the line is drawn; its
				// position is the same.
				if ((axisY.Style & AxisStyles.Inverted) != 0)
					sh.m_gx.DrawLine(pen, rc.Left, rc.Top, rc.Left, rc.Bottom);
				else
					sh.m_gx.DrawLine(pen, rc.Left, rc.Bottom, rc.Left, rc.Top);
			}

			// paints right border
			if (hasRightMargin)
			{
				if ((axisY.Style & AxisStyles.Inverted) != 0)
					sh.m_gx.DrawLine(pen, rc.Right, rc.Top, rc.Right, rc.Bottom);
				else
					sh.m_gx.DrawLine(pen, rc.Right, rc.Bottom, rc.Right, rc.Top);
			}
			pen.Dispose();

			Axis axisX = sh.m_axisX;
			pen = axisX.Line.CreatePen(colorLine);

			// paints the top border
			if (hasTopMargin)
			{
				if ((axisX.Style & AxisStyles.Inverted) != 0)
					sh.m_gx.DrawLine(pen, rc.Right, rc.Top, rc.Left, rc.Top);
				else
					sh.m_gx.DrawLine(pen, rc.Left, rc.Top, rc.Right, rc.Top);
			}

			// paints the bottom border
			if (hasBottomMargin)
			{
				if ((axisX.Style & AxisStyles.Inverted) != 0)
					sh.m_gx.DrawLine(pen, rc.Right, rc.Bottom, rc.Left, rc.Bottom);
				else
					sh.m_gx.DrawLine(pen, rc.Left, rc.Bottom, rc.Right, rc.Bottom);
			}
			pen.Dispose();
		}

		#region Draw3D

		/// <summary>
		/// Draws the 3D frame through the 3D engine. The Math style draws three axis lines; the
		/// frame styles draw solid wall, back-wall and optional floor cuboids around the inner
		/// rectangle.
		/// </summary>
		private void Draw3D(PaintMarkBase sh, IAdornment background)
		{
			ScaleInfoBase scaleInfo = sh.m_scaleInfo;
			bool hasFloor = scaleInfo.HasFloor;
			Color color = sh.IsStyle(ChartStyles.Monochrome) ? Color.Transparent : this.BackColor;
			// The wall thickness is stored in logical units and converted to pixels here.
			int wallWidth = sh.m_scaleInfo.LogicalToPhysical(scaleInfo.m_wallWidth);
			Rectangle rc = GetInnerRectangle(scaleInfo);

			sh.m_gx.CurrentObject = null;
			switch (sh.m_axesStyle)
			{
			case AxesStyle.None:
				return;

			case AxesStyle.Math:
				{
					bool monochrome = sh.IsStyle(ChartStyles.Monochrome);
					Color colorAxis = monochrome ? Color.Black : Color.Empty;

					Axis axisX = sh.m_axisX;
					Pen penAxisX = axisX.Line.CreatePen(colorAxis);
					// A vertical line at the wall position runs from just above the rectangle to
					// its bottom, at depth zero.
					sh.m_engine3D.DrawLine(sh.m_gx, penAxisX, scaleInfo.m_xWall, rc.Y - 1, 0, scaleInfo.m_xWall, rc.Bottom, 0);
					penAxisX.Dispose();

					Axis axisY = sh.m_axisY;
					Pen penAxisY = axisY.Line.CreatePen(colorAxis);
					sh.m_engine3D.DrawLine(sh.m_gx, penAxisY, rc.Left, rc.Bottom, 0, rc.Right + 1, rc.Bottom, 0);
					// A depth line along the bottom at the wall position goes from depth zero back
					// to m_zMax.
					sh.m_engine3D.DrawLine(sh.m_gx, penAxisY, scaleInfo.m_xWall, rc.Bottom, 0, scaleInfo.m_xWall, rc.Bottom, scaleInfo.m_zMax);
					penAxisY.Dispose();
				}
				return;

			case AxesStyle.FlatFrame:
			case AxesStyle.Frame3D:
				{
					// A transparent pane color would leave the walls invisible, so the axes line
					// element color is used instead unless the chart is monochrome.
					if (!sh.IsStyle(ChartStyles.Monochrome) && color.A == 0)
						color = ((IAmbientDisplay)Ambient).GetElementColor(ElementColor.AxesLine);

					bool selectPen;
					Pen penLine = sh.CreateBorderPen(color, BorderEffect.Opposite, out selectPen);
					Brush brushFace = new SolidBrush(color);
					sh.m_engine3D.SelectColor(sh.m_gx, brushFace, color, BorderEffect.None);

					bool hasScrollBars = scaleInfo.IsStyle(ChartStyles.ScrollBars) && scaleInfo.IsStyle(ChartStyles.AllowScroll);

					int marginWall;
					// When scroll bars are shown and the axis scrolls automatically, the wall is
					// made at least 8 pixels thick.
					if (hasScrollBars && sh.m_axisY.AutoScroll)
						marginWall = Math.Max(wallWidth, 8);
					else
						marginWall = wallWidth;

					int marginFloor;
					if (hasScrollBars && sh.m_axisX.AutoScroll)
						marginFloor = Math.Max(wallWidth, 8);
					else
						marginFloor = wallWidth;

					sh.m_gx.CurrentObject = this;

					Point3D ptMin = new Point3D();
					Point3D ptMax = new Point3D();
					ptMin.x = scaleInfo.m_xWall;
					// m_x3DSig gives the direction the side wall extends from m_xWall.
					ptMax.x = scaleInfo.m_xWall + marginWall * scaleInfo.m_x3DSig;
					ptMin.y = rc.Y;
					ptMax.y = rc.Bottom + (hasFloor ? marginFloor : 0);
					// The wall's depth range is extended by wallWidth on the side given by the
					// sign of m_zSig.
					ptMin.z = (scaleInfo.m_zSig > 0) ? 0 : -wallWidth;
					ptMax.z = (scaleInfo.m_zSig > 0) ? scaleInfo.m_zMax + wallWidth : scaleInfo.m_zMax;
					sh.m_engine3D.Cuboid(sh.m_gx, ptMin, ptMax, brushFace, penLine, null, Face.All, Flag3D.None);

					// The back wall keeps the y range set for the side wall, so it also covers the
					// floor margin when there is a floor.
					ptMin.x = rc.Left;
					ptMax.x = rc.Right;
					ptMin.z = scaleInfo.m_zWall;
					ptMax.z = scaleInfo.m_zWall + wallWidth * scaleInfo.m_zSig;
					sh.m_engine3D.Cuboid(sh.m_gx, ptMin, ptMax, brushFace, penLine, null, Face.All, Flag3D.None);

					if (hasFloor)
					{
						ptMin.x = rc.Left;
						ptMax.x = rc.Right;
						ptMin.y = rc.Bottom;
						ptMax.y = rc.Bottom + marginFloor;
						ptMin.z = 0;
						ptMax.z = scaleInfo.m_zMax;
						sh.m_engine3D.Cuboid(sh.m_gx, ptMin, ptMax, brushFace, penLine, null, Face.All, Flag3D.None);
					}

					brushFace.Dispose();
					// The border pen is disposed only when CreateBorderPen reports, through
					// selectPen, that it created one.
					if (selectPen)
						penLine.Dispose();
					sh.m_gx.CurrentObject = null;
				}
				return;

			default:
				return;
			}
		}

		#endregion

		/// <summary>
		/// A rotated view never shows the pane title, for painting or for hit testing.
		/// </summary>
		private bool HasVisibleTitle(PaintMarkBase sh)
		{
			return m_title != null && !sh.m_rotatedView;
		}

		private void PaintTest(SeriesMarkPainter sh)
		{
			ScaleInfoBase scaleInfo = sh.m_scaleInfo;
			if (!HasVisibleTitle(sh))
				return;

			Rectangle paneRC = CalcChartRectTest(scaleInfo);
			HighlightState state = HighlightState.Never;
			// The highlight state is looked up only when highlighting is enabled; otherwise it
			// stays Never.
			if (sh.m_modeHighlight != Highlight.HighlightModes.None)
				state = sh.m_highlightManager.Resolver.GetState(Highlight.HighlightType.Pane, this);

			m_title.DrawLayout(sh, null, ref paneRC, true, state);
		}

		/// <summary>
		/// Tests the axes first, then the pane's inner rectangle (skipped when everything is true),
		/// then the title strip. Returns null when nothing is hit.
		/// </summary>
		internal IUIObject HitTest(SeriesMarkPainter sh, Rectangle[] rcMarkers, int x, int y, bool everything)
		{
			IUIObject o = m_axisY.HitTestAxes(sh, rcMarkers, x, y, everything);
			if (o != null)
				return o;

			if (!everything)
			{
				Rectangle rcRect = GetInnerRectangle(sh.m_scaleInfo);
				if (rcRect.Contains(x, y))
					return this;
			}

			if (HasVisibleTitle(sh))
			{
				Rectangle rcRectText = CalcChartRectTest(sh.m_scaleInfo);
				if (rcRectText.Contains(x, y))
				{
					return m_title;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns Rectangle.Empty for a hidden pane. In a vertical chart with m_rcChart
		/// (0,0,400,300), m_offsetMin 20 and m_offsetMax 50, the result is (0,50,400,230). A
		/// horizontal chart shifts along X instead.
		/// </summary>
		internal Rectangle GetInnerRectangle(ScaleInfoBase scaleInfo)
		{
			Rectangle paneRC = Rectangle.Empty;

			if (!m_bVisible)
				return paneRC;

			paneRC = (Rectangle)scaleInfo.m_rcChart;
			if (scaleInfo.m_bHorizontal)
			{
				paneRC.X += m_offsetMin;
				paneRC.Width -= (m_offsetMin + m_offsetMax);
			}
			else
			{
				paneRC.Y += m_offsetMax;
				paneRC.Height -= (m_offsetMin + m_offsetMax);
			}

			return paneRC;
		}

		/// <summary>
		/// Places the title strip next to the pane, shifted up and right by the 3D depth offset
		/// m_zDesp. Its thickness comes from MeasureSize, so that must run first. For example, a
		/// vertical chart with Y 10, m_zDesp 0, m_offsetMax 50 and width 16 gives Y 45 and Height
		/// 16.
		/// </summary>
		private Rectangle CalcChartRectTest(ScaleInfoBase scaleInfo)
		{
			Rectangle paneRC = Rectangle.Empty;

			paneRC = (Rectangle)scaleInfo.m_rcChart;
			paneRC.Y -= scaleInfo.m_zDesp;
			paneRC.X += scaleInfo.m_zDesp;

			int nLegendsHeight = m_nPaneLabelsWidth;
			if (scaleInfo.m_bHorizontal)
			{
				paneRC.X = paneRC.Right - m_offsetMax - 1;
				paneRC.Width = nLegendsHeight;
			}
			else
			{
				paneRC.Y += m_offsetMax - nLegendsHeight + 1;
				paneRC.Height = nLegendsHeight;
			}

			return paneRC;
		}

		/// <summary>
		/// Docks the title on the same side where CalcChartRectTest places the strip.
		/// </summary>
		internal void UpdateTitleDock(ScaleInfoBase scaleInfo)
		{
			if (m_title != null)
			{
				m_title.Dock = scaleInfo.m_bHorizontal ? DockArea.Right : DockArea.Top;
			}
		}

		/// <summary>
		/// Reduces the caller's running offsets by this pane's title strip, and then derives the
		/// pane's own offsets from the updated values. The int casts truncate toward zero.
		/// </summary>
		internal void ComputeOffsets(int pixelsToTextRatio, double minPane, double maxPane, ref int offsetMin, ref int offsetMax)
		{
			offsetMin += m_nPaneLabelsWidth;
			offsetMax -= m_nPaneLabelsWidth;
			m_offsetMin = (int)(((minPane - m_proportion) * pixelsToTextRatio) / maxPane + offsetMax);
			m_offsetMax = (int)(((maxPane - minPane) * pixelsToTextRatio) / maxPane + offsetMin);
		}

		internal int OffsetFromMin
		{
			get{return m_offsetMin;}
		}

		internal int OffsetFromMax
		{
			get{return m_offsetMax;}
		}

		/// <summary>
		/// Clears the offsets so GetInnerRectangle uses the whole chart rectangle until
		/// ComputeOffsets runs again.
		/// </summary>
		internal void ResetOffsets()
		{
			m_offsetMin = m_offsetMax = 0;
		}

		internal int Index
		{
			get {return m_index;}
		}

		internal IAmbient Ambient
		{
			get{return m_ambient;}
		}
				
		#region IHitTestElement implementation
		/// <summary>
		/// A pane reports the Axis hit type and carries no context data.
		/// </summary>
		HitType DravoTec.WinForms.Internal.IHitTestElement.HitType
		{
			get{return HitType.Axis;}
		}

		object DravoTec.WinForms.Internal.IHitTestElement.ContextData
		{
			get{return null;}
		}
		#endregion

		#region IUIObject implementation
		/// <summary>
		/// Needs an attached ambient. Edit title is disabled when title changes are not allowed.
		/// </summary>
		int DravoTec.WinForms.Internal.IUIObject.GetCommandMenu()
		{
			ICommand command = m_ambient.GetCommand(CommandId.EditTitle);
			if(m_ambient.ScaleInfo.IsChangeAllowed(AllowChanges.Titles))
			{
				// If the pane has no title or the title is not RichText, the command is enabled.
				command.Enabled = (m_title == null) || !m_title.RichText;
			}
			else
			{
				command.Enabled = false;
			}
			return (int)SubMenu.Pane;
		}

		void DravoTec.WinForms.Internal.IUIObject.OnCommandEvent(object sender, CommandsEventArgs ce, ref bool dirty)
		{
			switch ((CommandId)ce.nID)
			{
				case CommandId.EditTitle:
					// The command itself does not mark the chart dirty. The Title getter creates a
					// title if the pane has none.
					dirty = false;
					this.Title.UpdateDefaultText();
					return;

				case CommandId.Color:
				{
					Color color = BackColor;
					Color colorPalette = m_ambient.GetPaletteColor(ce.nID2);
					// A fully transparent pane color means the chart background shows through, so
					// the palette color goes to the chart's BackColor.
					if (color.A == 0)
					{
						((Chart)m_ambient).BackColor = colorPalette;
					}
					else if (m_ambientBackground.IsFromAmbient)
					{
						// must be the plot area or the background
						Chart chart = (Chart)m_ambient;
						// An inherited color is changed on the chart's plot area, and that area's
						// current alpha is kept.
						chart.PlotAreaColor = PaintUtils.ColorWithAlpha(chart.PlotAreaColor.A, m_ambient.GetPaletteColor(ce.nID2));
					}
					else
					{
						// An own color keeps its alpha and takes the palette's RGB.
						Color ownColor = m_ambientBackground.Get(null);
						BackColor = PaintUtils.ColorWithAlpha(ownColor.A, colorPalette);
					}
					return;
				}

				default:
					// Other commands are not handled here, and bContinue lets them pass on.
					ce.bContinue = true;
					return;
			}
		}

		string DravoTec.WinForms.Internal.IUIObject.GetString(UIString id)
		{
			switch(id)
			{
				case UIString.ID_Value:
					// For example, index 2 gives "B,2".
					return String.Format(CultureInfo.InvariantCulture, "{0},{1}", 'B', this.m_index);

				case UIString.ID_Tip:
					if(m_title != null)
					{
						return m_title.Text;
					}
					else
					{
						return String.Empty;
					}

			}
			return String.Empty;
		}

		object DravoTec.WinForms.Internal.IUIObject.GetValue(UIValue type)
		{
			switch(type)
			{
				case UIValue.THEME_BACKCOLOR:
					return this.BackColor;

			}
			return null;
		}

		bool DravoTec.WinForms.Internal.IUIObject.MouseTrack(int x, int y)
		{
			return false;
		}
		#endregion

		#region Public framework

		/// <summary>
		/// Numbers panes from one, so index 0 shows as "Pane #1" and an unset index (-1) shows as
		/// "Pane #0".
		/// </summary>
		public override string ToString()
		{
			return ("Pane #" + (m_index + 1).ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Gets or sets whether the Pane is shown.
		/// </summary>
		[DefaultValue(true), NotifyParentProperty(true), EldevexDescription("Pane.Visible")]
		public bool Visible
		{
			get { return this.m_bVisible; }
			set
			{
				this.m_bVisible = value;
				// Hiding or showing a pane changes the layout of the other panes, so it forces a
				// full relayout, backstore update and scroll info refresh.
				InvalidateAmbient(RepaintFlags.LAYOUT_PANES | RepaintFlags.LAYOUT | RepaintFlags.UPDATE_BACKSTORE | RepaintFlags.RENDER_OVERLAYS | RepaintFlags.REPAINT | RepaintFlags.UPDATESCROLLINFO);
			}
		}
		
		/// <summary>
		/// Gets the Pane's AxisY objects.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AxisYCollection Axes
		{
			get{return this.m_axisY;}
		}

		/// <summary>
		/// Gets the Pane's first AxisY.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), EldevexDescription("Pane.AxisY")]
		public AxisY AxisY
		{
			// Indexes the first axis of the collection directly.
			get{return this.m_axisY[0];}
		}

		/// <summary>
		/// Gets or sets the proportion of the Pane.
		/// </summary>
		[DefaultValue(1.0), NotifyParentProperty(true), EldevexDescription("Pane.Proportion")]
		public double Proportion
		{
			get{return m_proportion;}
			set
			{
				// The proportion is only read when offsets are recomputed, hence the pane layout
				// flag.
				m_proportion = value;
				InvalidateAmbient(RepaintFlags.LAYOUT_PANES | RepaintFlags.REPAINT);	
			}
		}

		/// <summary>
		/// Gets or sets the separation between Panes.
		/// </summary>
		[DefaultValue(-1), NotifyParentProperty(true), EldevexDescription("Pane.Separation")]
		public int Separation
		{
			get{return m_separation;}
			set
			{
				m_separation = value;
				InvalidateAmbient(RepaintFlags.LAYOUT_PANES | RepaintFlags.REPAINT);	
			}
		}

		/// <summary>
		/// Gets the title of the Pane.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter)), NotifyParentProperty(true), EldevexDescription("Pane.Title")]
		public Title Title
		{
			get
			{
				// Created on first access with near alignment and attached to the current ambient,
				// so reading this property always yields a title.
				if(m_title == null)
				{
					m_title = new Title();
					m_title.Alignment = m_title.AlignmentDefault = StringAlignment.Near;
					AmbientUtils.SetAmbient(m_title, m_ambient);
				}
				return m_title;
			}
			set
			{
				// Assigning null removes the title strip; MeasureSize then falls back to
				// separation-only sizing.
				m_title = value;
				InvalidateAmbient(RepaintFlags.LAYOUT_PANES | RepaintFlags.REPAINT);
			}
		}

		/// <summary>
		/// Gets or sets the secondary background. 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IAdornment Background
		{
			get{return this.m_background;}
			set
			{
				this.m_background = value;
				if(this.m_background != null)
				{
					// The adornment's host is the ambient, or null when the ambient is not an
					// adornment host or not attached yet.
					m_background.Host = Ambient as IAdornmentHost;
				}
				InvalidateAmbient();
			}
		}

		/// <summary>
		/// Gets or sets the color of the Pane.
		/// </summary>
		[EldevexDescription("Pane.BackColor")]
		public Color BackColor
		{
			// Returns the pane's own color, or the ambient's pane color when none has been set.
			get{return m_ambientBackground.Get(m_ambient);}
			set
			{
				m_ambientBackground.Set(value);
				InvalidateAmbient();	
			}
		}

		/// <summary>
		/// Gets the rectangle where the Pane is painted in the current <see cref="Chart.AllowDrawingOperations">Chart.AllowDrawingOperations</see> mode, in physical units, with respect to the entire Chart's control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Rectangle BoundingRectangle
		{
			get
			{
				// Refreshes the scale info first, so the rectangle reflects the current layout; an
				// attached ambient is required.
				m_ambient.UpdateScaleInfo(null, false, Rectangle.Empty);
				return GetInnerRectangle(m_ambient.ScaleInfo);
			}
		}

		/// <exclude />
		/// DON'T USE: serialization pattern
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBackColor()
		{
			// Persists the color only when the pane has its own color rather than the ambient one.
			return !m_ambientBackground.IsFromAmbient;
		}

		/// <exclude />
		/// DON'T USE: serialization pattern
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackColor()
		{
			m_ambientBackground.Set(Color.Empty);
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTitle()
		{
			return (m_title != null);
		}

		/// <exclude />
		/// DON'T USE: serialization pattern
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAxisY()
		{
			// Only panes after the first serialize their AxisY content.
			return this.m_index > 0;
		}
		#endregion
	}
}
