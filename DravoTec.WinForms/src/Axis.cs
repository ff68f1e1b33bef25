/*
 * Keeps the axis's embedded scroll bar, date-label measuring and user interaction working
 * together. UpdateScrollBar creates and sets up the scroll bar, and PaintEmbeddedScrollBar draws
 * it beside the axis line. The mouse-track members pass drags to the scroll bar, and
 * UpdateScrollPosition copies its position back into ScrollPosition before telling the chart. The
 * isPainted flag decides whether the axis reports a hit, accepts mouse tracking or declines
 * highlighting. contextValue supplies ContextData and the label text given by GetString.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Base class for <see cref="AxisY"/>.
	/// </summary>
	/// <remarks>Use this class to access common configuration properties for both <see cref="AxisY"/> and the X <see cref="Axis"/>.</remarks>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract partial class Axis : AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer, IUIObjPaint, IUIObjectTrack, IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable {
		internal const int	DefaultAxisSize = 40;
		internal const int	FirstLevel = 1;
		internal const int	LabelPadding = 6;
		private	bool					isYAxis;
		private	int						index;
		private AmbientFont				ambientFont;
		private Line					axisLine;
		private AxisPosition			position;
		private int						separation;
		private bool					autoStepEnabled;
		private RepaintFlags			repaintFlags;
		private AxisStyles				styles;
		private double					minimum;
		private double					maximum;
		private double					minLimit;
		private double					maxLimit;
		private double					pixelMin;
		private double					pixelMax;
		private double					pixelScale;
		private double					logicalBase;
		private double					logBaseValue;
		private AxisScaleData			autoLayout;
		private double					stepValue;
		private double					minorStepValue;
		private double					minStep;
		private double[]				breakPoints;
		private int						scrollLength;
		private int						minTickCount;
		private EmbeddedScrollBar		embeddedScrollBar;
		private bool					hasChanged;
		private double					lastValue;
		private ValueFormat				valueFormat;
		private ValueFormat				secondaryFormat;
		private double					formatScale;
		private double					scaleUnitValue;
		private int						firstLabelIndex;
		private short					labelAngleValue;
		private double					heightScale;
		private Title					axisTitle;			//the title
		private ILabelCollection		keyLabelCollection;
		private ILabelCollection		labelCollection;
		private AxisSectionCollection		sections;
		private CustomGridLineCollection	customGridLines;
		private int						bottomPadding;
		private int						endMargin;
		private int						currentLabelIndex;
		private Rectangle				bounds;
		private bool					isPainted;
		private double					contextValue;

		/// <summary>
		/// ScrollPosition is set before OnUserScroll runs, so handlers of the user-scroll event
		/// already see the new position.
		/// </summary>
		void IScrollBarContainer.UpdateScrollPosition(EmbeddedScrollBar scrollBar) {
			this.ScrollPosition = scrollBar.Position;
			((Chart)Ambient).OnUserScroll(new AxisEventArgs(this));
		}

		/// <summary>
		/// When the axis is scrollable, caps dLogMin at nLength divided by the physical size of
		/// logicalBase. For example, nLength 100 and a port of 50 give 2, so a dLogMin of 3 is
		/// lowered to 2.
		/// </summary>
		private double AdjustValueForScale(ScaleInfoBase si, double dLogMin, int nLength) {
			if (this.IsScrollable(si))
			{
				double port = si.LogicalToPhysical(logicalBase);
				double d = nLength / port;
				if (d < dLogMin)
					dLogMin = d;
			}
			return dLogMin;
		}

		/// <summary>
		/// Returns 0 when the axis is not scrollable or when dLogMinWidth is zero, which avoids
		/// dividing by it. Otherwise it converts nPixLeft to logical units and takes it off the
		/// transformed limit span. The rest is divided by the width, rounded up and kept at zero or
		/// above. For example, d=10, nPixLeft=100 and port=20 give (10-5)/2=2.5, which becomes 3.
		/// </summary>
		private int CountVisibleLabels(ScaleInfoBase si, int nPixLeft, double dLogMinWidth) {
			if (!this.IsScrollable(si))
				return 0;
			double d = Math.Abs(this.TransformValue(maxLimit) - this.TransformValue(minLimit));
			if (dLogMinWidth == 0d)
				return 0;
			double port = si.LogicalToPhysical(logicalBase);
			return Math.Max((int)GeometryUtils.CeilingWithTolerance((d - nPixLeft/port) / dLogMinWidth), 0);
		}

		/// <summary>
		/// A scroll bar is present only when not printing, the ScrollBars chart style is on and
		/// scrollLength is nonzero.
		/// </summary>
		private bool HasScrollBar(ScaleInfoBase si) {
			return (si.IsPrinting==false)
					&& si.IsStyle(ChartStyles.ScrollBars)
					&& scrollLength != 0;
		}

		/// <summary>
		/// The scroll bar is created on first use and reused afterwards. Its position is set to
		/// minTickCount before Initialize. Initialize gets the ratio of the pixelMin..pixelMax span
		/// to the minLimit..maxLimit span.
		/// </summary>
		private void UpdateScrollBar(ScaleInfoBase si, int nLength) {
			if (embeddedScrollBar==null)
				embeddedScrollBar=new EmbeddedScrollBar(this);
			EmbeddedScrollBar.Flags flags=EmbeddedScrollBar.Flags.DrawBox;
			if (IsHorizontal(si))
				flags|=EmbeddedScrollBar.Flags.Horz;
			embeddedScrollBar.Position=minTickCount;
			embeddedScrollBar.Initialize(nLength, (pixelMax - pixelMin)/(maxLimit - minLimit), scrollLength, flags);
		}

		/// <summary>
		/// Trims the paint rectangle along the axis by bottomPadding and endMargin, then places an
		/// 8-pixel strip one pixel away from the axis coordinate.
		/// </summary>
		private void PaintEmbeddedScrollBar(SeriesMarkPainter painter, Rectangle rcPaint, ref AxisPaintInfo info) {
			ScaleInfoBase si=painter.m_scaleInfo;
			if (si.m_bHorizontal) {
				rcPaint.X+=bottomPadding;
				rcPaint.Width-=bottomPadding+endMargin;
			}
			else {
				rcPaint.Y+=endMargin;
				rcPaint.Height-=bottomPadding+endMargin;
			}
			int xyAxis=info.xyAxis;
			// With an embedded scroll, the axis coordinate moves by the wall size: down for
			// horizontal axes and left for vertical ones.
			if (info.bEmbeddedScroll)
				xyAxis+=info.bHorz ? info.nWall : -info.nWall;
			bool bFlipped=IsFlipped(si);
			// On a flipped axis the rectangle and the axis coordinate are shifted by m_zDesp.
			if (bFlipped) {
				rcPaint.Offset(si.m_zDesp,-si.m_zDesp);
				if (info.bHorz)
					xyAxis-=si.m_zDesp;
				else
					xyAxis+=si.m_zDesp;
			}
			Rectangle rcScroll;
			// Unflipped horizontal bars sit above the axis line and flipped ones below it.
			// Unflipped vertical bars sit to the right and flipped ones to the left.
			if (info.bHorz)
				rcScroll=bFlipped ? new Rectangle(rcPaint.X, xyAxis+1, rcPaint.Width, 8) : new Rectangle(rcPaint.X, xyAxis-8-1, rcPaint.Width, 8);
			else
				rcScroll=bFlipped ? new Rectangle(xyAxis-8-1, rcPaint.Y, 8, rcPaint.Height) : new Rectangle(xyAxis+1, rcPaint.Y, 8, rcPaint.Height);
			Color backColor=((IAmbientDisplay)Ambient).GetElementColor(ElementColor.LineBack);
			// A fully transparent LineBack colour falls back to the AxisBack colour.
			if (backColor.A==0)
				backColor=((IAmbientDisplay)Ambient).GetElementColor(ElementColor.AxisBack);
			Color lineColor=axisLine!=null ? axisLine.Color : ((IAmbientDisplay)Ambient).GetElementColor(ElementColor.AxisRef);
			embeddedScrollBar.Paint(painter.m_gx, backColor, lineColor, ref rcScroll);
		}

		/// <summary>
		/// Finds the largest label size by formatting sample dates, starting from a fixed December
		/// date. Width and height are maximised separately, so they may come from different dates.
		/// The 'M' and 'D' checks look at the en-US string that FormatDateTime returns for the
		/// start date.
		/// </summary>
		private Size MeasureLabels(IGraphicsEx g, Font font, ValueFormat format) {
			DateTime dt=new DateTime(1970, 12, 21);
			DateTime dtWidestDay=dt;
			bool bDayNames=false;
			Size max=this.MeasureValue(g, font, PaintUtils.ToOADateValue(dt), 0d, format);
			System.Globalization.CultureInfo culture= new System.Globalization.CultureInfo("en-US");
			string dtf=format.FormatDateTime(dt, culture);
			if (dtf.IndexOf('M')!=-1) {
				bDayNames=true;
				// Together with the start date, these six extra days cover all seven weekdays; the
				// widest one is kept in dtWidestDay.
				for (int i=0; i<6; i++) {
					dt=dt.AddDays(1);
					Size n=this.MeasureValue(g, font, PaintUtils.ToOADateValue(dt), 0d, format);
					if (n.Width>max.Width)
						dtWidestDay=dt;
					max=new Size(Math.Max(n.Width,max.Width),Math.Max(n.Height, max.Height));
				}
			}
			if (dtf.IndexOf('D')!=-1) {
				DateTime dtWidestMonth=dtWidestDay;
				for (int month=1; month<=12; month++) {
					// The day of month is at most 27 (21 plus up to 6), so every month accepts it.
					dt=new DateTime(dtWidestDay.Year, month, dtWidestDay.Day);
					Size n=this.MeasureValue(g, font, PaintUtils.ToOADateValue(dt), 0d, format);
					if (n.Width>max.Width)
						dtWidestMonth=dt;
					max=new Size(Math.Max(n.Width,max.Width),Math.Max(n.Height, max.Height));
				}
				if (bDayNames) {
					// Steps forward from the 12th of the widest month, at most 7 days, to reach
					// the widest weekday, so that the widest month and day name are measured
					// together.
					dt=new DateTime(1970, dtWidestMonth.Month, 12);
					for (int i=0; i<7 && dt.DayOfWeek!=dtWidestDay.DayOfWeek; i++)
						dt=dt.AddDays(1);
					Size n=this.MeasureValue(g, font, PaintUtils.ToOADateValue(dt), 0d, format);
					max=new Size(Math.Max(n.Width,max.Width),Math.Max(n.Height, max.Height));
				}
			}
			return max;
		}

		private LabelCollection CreateLabels() {
			LabelCollection result=new LabelCollection(this.Ambient);
			// The new label collection is created with UseData turned on.
			result.UseData=true;
			return result;
		}

		/// <summary>
		/// Does nothing when the minor step is zero. On a log axis, floors pixelMin and ceils
		/// pixelMax, then keeps both within the transformed limits.
		/// </summary>
		private void AdjustRange() {
			double dInterval=Math.Abs(minorStepValue);
			if (dInterval==0d)
				return;
			if (logBaseValue!=0d) {
				pixelMin=Math.Max(TransformValue(minLimit), Math.Floor(pixelMin));
				pixelMax=Math.Min(TransformValue(maxLimit), Math.Ceiling(pixelMax));
				return;
			}
			// Snaps the range outward to multiples of the minor step counted from minLimit. For
			// example, minLimit 0, step 5, pixelMin 12 and pixelMax 23 give 10 and 25. When
			// minLimit > maxLimit the floor and ceiling swap places.
			if (minLimit < maxLimit) {
				pixelMin=minLimit + GeometryUtils.FloorWithTolerance((pixelMin-minLimit)/dInterval)*dInterval;
				pixelMax=minLimit + GeometryUtils.CeilingWithTolerance((pixelMax-minLimit)/dInterval)*dInterval;
				return;
			}
			pixelMin=minLimit + GeometryUtils.CeilingWithTolerance((pixelMin-minLimit)/dInterval)*dInterval;
			pixelMax=minLimit + GeometryUtils.FloorWithTolerance((pixelMax-minLimit)/dInterval)*dInterval;
		}
		#region IUIObjPaint.
		void IUIObjPaint.GetPaintLocation(out object oWindow, out Rectangle rcArea) {
			oWindow=((IContainerX)Ambient).Window;
			rcArea=bounds;
		}
		#endregion
		#region IUIObjectTrack
		/// <summary>
		/// The axis reports itself as a hit target only while isPainted is set.
		/// </summary>
		HitType IHitTestElement.HitType { get { return isPainted ? HitType.Axis : HitType.None; } }
		object IHitTestElement.ContextData { get { return this.contextValue; } }
		/// <summary>
		/// Syncs the check marks with the current grid, staggering, vertical-label and interlace
		/// settings. EditTitle is enabled unless the title is rich text.
		/// </summary>
		int IUIObject.GetCommandMenu() {
			Ambient.GetCommand(CommandId.AxisGrid).Checked=Grids.Major.Visible;
			Ambient.GetCommand(CommandId.Axis2Levels).Checked=this.HasStyle(AxisStyles.Show2Levels);
			Ambient.GetCommand(CommandId.AxisVertical).Checked=(labelAngleValue==90);
			Ambient.GetCommand(CommandId.AxisInterlaced).Checked=Grids.Interlaced;
			
			ICommand cmd;
			cmd = Ambient.GetCommand(CommandId.EditTitle);
			cmd.Enabled = this.axisTitle==null || !this.axisTitle.RichText;

			cmd=Ambient.GetCommand(CommandId.ContextMenuAxis);
			int i=cmd.SubCommands.IndexOf((int)CommandId.ContextMenu);
			bool bDate=IsPrimaryX() ? valueFormat.IsDate : false;
			// IgnoreDirty is saved, set to true while the ContextMenu entry is changed, then
			// restored.
			bool ignoreDirty=cmd.Commands.IgnoreDirty;
			cmd.Commands.IgnoreDirty=true;
			// The ContextMenu entry is kept only on a primary X axis with a date format. When
			// missing, it is inserted before the last two subcommands.
			if (i>=0) {
				if (!bDate)
					cmd.SubCommands.RemoveAt(i);
			}
			else if (bDate)
				cmd.SubCommands.Insert(cmd.SubCommands.Count-2, (int)CommandId.ContextMenu);
			cmd.Commands.IgnoreDirty=ignoreDirty;

			return (int)CommandId.ContextMenuAxis;
		}
		/// <summary>
		/// Toggles the matching axis setting for each known command. Options and EditTitle clear
		/// fSetDirty, and unknown ids go to OnCmdEvent.
		/// </summary>
		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool fSetDirty) {
			switch ((CommandId)e.nID) {
				case CommandId.Font : 
					Font = PaintUtils.ShowFontDialog(Font, ref fSetDirty);
					break;
				case CommandId.Options :
					fSetDirty=false;
					Ambient.ShowPropertiesDialog(this, 2);
					break;
				case CommandId.EditTitle :
					fSetDirty=false;
					Title.UpdateDefaultText();
					break;
				case CommandId.CompactDay :
				case CommandId.CompactMonth :
				case CommandId.CompactQuarter :
				case CommandId.CompactYear :
					// The compact date commands continue only on a primary X axis whose format is
					// a date.
					if (IsPrimaryX() && valueFormat.IsDate)
						e.bContinue=true;
					break;
				case CommandId.AxisShowLabels :
					if ((Style & AxisStyles.HideText)!=0)
						Style&=~AxisStyles.HideText;
					else
						Style|=AxisStyles.HideText;
					break;
				case CommandId.AxisVertical :
					LabelAngle = (LabelAngle==0) ? (short)90 : (short)0;
					break;
				case CommandId.AxisInterlaced :
					Grids.Interlaced=!Grids.Interlaced;
					break;
				case CommandId.AxisVisible :
					Visible=!Visible;
					break;
				case CommandId.Axis2Levels :
					Staggered=!Staggered;
					break;
				default :
					OnCmdEvent(sender, e);
					break;
			}
		}

		string IUIObject.GetString(UIString stType) {
			switch (stType) {
				case UIString.Generic :
					if (!double.IsNaN(contextValue) && HasLegends) {
						// The extra 0.1 lets a value just below a whole number count as that
						// label. For example, minLimit 0, formatScale 1 and contextValue 2.95 give
						// 3.05, so label 3.
						int labelIndex=(int)GeometryUtils.FloorWithTolerance((contextValue-minLimit)/formatScale+0.1);
						return labelCollection[labelIndex];
					}
					if (axisTitle!=null)
						return axisTitle.Text;
					return Ambient.GetStringFromTable(isYAxis ? "YAxis" : "XAxis");
				// Gives "Y,pane,index" for a Y axis and "X,index" otherwise, always formatted with
				// the invariant culture.
				case UIString.Statistics :
					AxisY axisY=this as AxisY;
					if (axisY!=null)
						return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", 'Y', axisY.Pane.Index, index);
					return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", 'X', index);
			}
			return null;
		}
		bool IUIObject.MouseTrack(int X, int Y) {
			return isPainted;
		}
		/// <summary>
		/// Tracking assumes the scroll bar already exists from UpdateScrollBar. EndMouseTrack
		/// clears isPainted, which turns off hit reporting and tracking.
		/// </summary>
		UITrackDirection IUIObjectTrack.BeginMouseTrack(int x, int Y) {
			return embeddedScrollBar.BeginTrack(x, Y);
		}
		void IUIObjectTrack.MouseTracking(int x, int Y) {
			embeddedScrollBar.Track(x, Y);
		}
		void IUIObjectTrack.EndMouseTrack(int x, int Y) {
			embeddedScrollBar.EndTrack();
			isPainted=false;
		}
		#endregion
		
		#region IHighlightObject

		/// <summary>
		/// Declines highlighting while isPainted is set. A pressed mouse button selects the whole
		/// axis. Otherwise the hovered coordinate is turned into a point or a value.
		/// </summary>
		bool IHighlightObject.IsHighlight(Chart cw, object oCoords, HighlightEventArgs e) {
			if (isPainted)
				return false;
			if (e.MouseButton!=MouseButtons.None) {
				e.Resolver=new AxisResolver(this);
			}
			else {
				if (oCoords==null)
					return false;
				double value=(double)oCoords;
				if (ShouldMeasure(Ambient.ScaleInfo.m_bUseXData)) {
					IGalleryType g=cw.GalleryAttributes as IGalleryType;
					double min, max;
					GetValueRange(out min, out max, true);
					int count=(int)max;
					// Connected galleries shift the value by half a point and allow one fewer
					// point. For example, 3.2 gives ceiling(2.7)-1=2, while an unconnected gallery
					// gives ceiling(3.2)-1=3. An index outside 0..count-1 declines the highlight.
					if ((g.GetProperties(0) & GalleryProp.Connected) != 0) {
						value-=0.5;
						count--;
					}
					int p=(int)GeometryUtils.CeilingWithTolerance(value)-1;
					if (p<0 || p>=count)
						return false;
					e.Resolver=new SeriesPointResolver(cw, -1, p, false, true, true);
				}
				else {
					// The HighlightValues style picks SelectedAll instead of SelectedValue.
					e.Resolver=new AxisValueResolver(cw, this, value, ((styles & AxisStyles.HighlightValues) != 0) ? HighlightCondition.SelectedAll : HighlightCondition.SelectedValue, true);
				}
			}
			// Every accepted highlight is made immediate.
			e.Mode|=HighlightModes.Immediate;
			return true;
		}

		#endregion
	} // Axis
}
