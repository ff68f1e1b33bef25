/*
 * Holds, as plain internal fields, the shared state of one pass over a chart's series and points,
 * and declares the abstract operations a subclass must supply to run that pass. The fields fall
 * into groups: devices and layout, options, highlighting, attributes, loop position, accumulated
 * values, pixel positions, drawing objects, labels and hit testing. No constructor or
 * initialization appears here, so every field starts at its default (null, zero or false) until a
 * subclass fills it. The flag helpers read those fields directly, so their answers only mean
 * something once the fields they read have been set.
 */
using System;
using System.Drawing;
using System.Globalization;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// The state of one paint or hit-test pass over the series and points of a chart, shared by
	/// the painter and the galleries it drives. SeriesMarkPainter implements the loop, the
	/// attributes per series and point, pens, brushes, markers and labels.
	/// </summary>
	public abstract class PaintMarkBase
	{
		/// <summary>Cluster and side-by-side slot reached in one pane.</summary>
		internal struct PaneState
		{
			internal int Side;
			internal int Cluster;
		}

		/// <summary>
		/// Static, so one image is shared by every instance and every pass rather than held per
		/// painter.
		/// </summary>
		internal static Image s_watermark;

		// The chart, its layout and the devices
		internal Chart m_chart;
		internal IAmbient m_chartHost;
		internal CultureInfo m_culture;
		internal ScaleInfoBase m_scaleInfo;
		internal IGraphicsEx m_gx;
		internal IGraphicsEx m_gxUtil;
		internal IEngine3D m_engine3D;
		internal IEngine3D m_engine3D_save;
		internal Bitmap m_bitmapDetect;
		internal PaneCollection m_panes;
		/// <summary>
		/// PaneState is a struct, so reading an element into a local gives a copy. Changes to Side
		/// or Cluster stick only when written through the array element itself, as in
		/// m_paneStates[i].Side = n.
		/// </summary>
		internal PaneState[] m_paneStates;
		internal Rectangle m_rcChart;
		internal Rectangle m_rcThisPane;
		internal Region m_regionClip;
		internal Region m_regionFull;

		// Options of the pass
		internal PaintBar m_wPaintBar;
		internal PaintMarkFlags m_flags;
		internal GalleryProp m_dwTypeProp;
		internal ChartStyles m_dwTypeExVal;
		internal AxesStyle m_axesStyle;
		/// <summary>
		/// Of the three MultiFlag fields, only m_dwMultiMask is consulted by IsMulti below; the
		/// global and changed masks are read only by subclass code.
		/// </summary>
		internal MultiFlag m_globalMultiMask;
		internal MultiFlag m_dwMultiMask;
		internal MultiFlag m_changedMask;
		internal ACCUMFLAG m_nAccumulate;
		internal int m_nValidated;
		internal int m_nDepthVal;
		internal bool m_rotatedView;
		internal bool m_contourView;
		internal bool m_bDetecting;
		internal bool m_bAxis;
		internal bool m_bConnected;
		internal bool m_bConnectedMarkers;
		internal bool m_uniformSpacing;
		internal bool m_hasAxisAttributes;
		internal bool m_hitContext;

		// Highlighting
		internal IHighlightManager m_highlightManager;
		internal HighlightModes m_modeHighlight;
		internal HighlightState m_highlightState;
		internal SeriesPointInfo m_seriesPointInfo;
		internal int m_highlightedSeries;

		// Attributes in use
		internal AttributesBase m_defaultAttributes;
		internal AttributesBase m_attributesClone;
		internal AttributesBase m_seriesAttributes;
		internal AttributesBase m_attributesThis;
		internal Axis m_axisX;
		internal AxisY m_axisY;
		internal bool m_axisAttributesActive;
		internal int m_currentSeriesAttributes;
		internal MarkerShape m_nOriginalMarkerShape;

		// Position of the loop
		internal int m_firstSeries, m_lastSeries, m_currentSeries, m_previousSeries;
		internal int m_firstPoint, m_lastPoint, m_currentPoint, m_previousPoint;
		internal int m_seriesSign, m_pointSign;
		internal int m_nValues;
		internal int m_nDepth, m_nSideBySide;
		internal int m_nCluster, m_nSide, m_nThisCluster;
		internal bool m_bFirst;
		internal bool m_bPaint;
		internal bool m_bBorders;
		internal bool m_hidden, m_hiddenLast;
		internal int m_hiddenCount;
		internal Outside m_clippedFlags, m_clippedFlagsLast;

		// Values and accumulators
		internal double m_dValue, m_dXValue, m_dMarkerValue;
		internal double m_dAcumMax, m_dAcumMin;
		internal double m_dTotalValue, m_dTotalValueP, m_dTotalValueN;
		internal double m_dTotalSeries, m_dTotalSeriesP, m_dTotalSeriesN;
		internal double m_minY, m_maxY, m_minX, m_maxX, m_fZero;

		// Pixels
		internal int m_minXPix, m_maxXPix, m_minYPix, m_maxYPix;
		internal int m_xyIndex, m_xyValue, m_xyLastIndex, m_xyLastValue, m_xyZero;
		internal int m_xyDist, m_xyWidth;
		internal int m_zDist, m_zWidth;
		internal Point3D m_p3DMarker;

		// Pens, brushes and fonts
		internal Pen m_penBorder, m_penMarker, m_penMarkerLeft;
		internal Brush m_brushFill, m_brushClipped;
		internal Font m_markerFont;
		/// <summary>
		/// Typed as IDisposable, so these can hold any disposable object without the base class
		/// knowing its concrete type.
		/// </summary>
		internal IDisposable m_auxResource, m_auxResource2;
		internal FillMode fmCache;
		internal Color corrCache, cor_HatchCache;
		internal LineInfo lcCache;
		internal LineInfo m_lineInfo;
		internal Color m_lastColor, m_lastBorderColor;

		// Point labels
		internal Font m_labelFont;
		internal int m_cyLabel;
		internal StringAlignment m_labelsAlignment, m_labelsLineAlignment;
		internal Point m_labelOffset, m_labelOffsetUser;
		internal DrawText m_udtLabels, m_udtLabelsInvert;
		internal Brush m_labelBackBrush;
		internal Pen m_labelBorderPen;
		internal PointLabelOrganizer m_labelOrganizer;

		// Hit test
		internal int m_xDetect, m_yDetect;
		internal bool m_bHitMarker;
		internal bool m_stackedDetect;

		internal bool IsFlag(AttributesFlags flag)
		{
			// Dereferences m_attributesThis, so it throws if called before the current attributes
			// are assigned. The result is true when any requested bit is set: for flag = A|B with
			// only B present in flags, it returns true. Passing no bits always gives false.
			return (m_attributesThis.flags & flag) != 0;
		}

		internal bool IsStyle(ChartStyles style)
		{
			// Same any-bit test as IsFlag, but against the style word of the pass. The field is a
			// value type, so there is no null case here.
			return (m_dwTypeExVal & style) != 0;
		}

		/// <summary>True when the attribute varies from series to series or mark to mark.</summary>
		internal bool IsMulti(MultiFlag flag)
		{
			// Any-bit test: a combined flag is reported as multi if even one of its attributes
			// varies. For example, flag = A|B with only A in the mask gives true.
			return (m_dwMultiMask & flag) != 0;
		}

		/// <summary>Background of the control.</summary>
		internal Color BackColor
		{
			// An alias with no logic of its own, so whatever the subclass returns from
			// DisplayColor is the control background here.
			get { return DisplayColor; }
		}

		/// <summary>Background of the plot area.</summary>
		internal Color InsideColor
		{
			// An alias in the same way, forwarding to SecondaryDisplayColor.
			get { return SecondaryDisplayColor; }
		}

		/// <summary>
		/// Every concrete painter must supply both colors, since BackColor and InsideColor have no
		/// fallback.
		/// </summary>
		public abstract Color DisplayColor { get; }
		public abstract Color SecondaryDisplayColor { get; }

		// The loop over series and points
		public abstract void BeginLoop();
		public abstract void EndLoop(int seriesStep, int pointStep);
		public abstract int SelectSeries(int series);
		public abstract bool SelectPoint(int series, int point, bool highlight);
		public abstract int GetReqSeries(int nPlot);
		/// <summary>
		/// The out argument must be assigned by every override before it returns, on every path.
		/// </summary>
		public abstract int GetMarkerPos(int nSeries, int nPoint, out double fPosArgument);
		public abstract void GetPointPos();
		public abstract void CreateGDIObjects(bool onlyChanged);

		// Highlighting
		public abstract void ApplyHighlight(HighlightState state);
		public abstract bool DimOrHighlight(int series, int point, bool inBetween);
		public abstract Color DimmedColor(Color color);

		// Pens and markers
		public abstract Pen CreatePen(Line lineAttr, ElementColor color);
		public abstract Pen CreatePenWithDimming(Line lineAttr, HighlightState highlight);
		/// <summary>
		/// bOwn is an out parameter, so each override must set it on every return path.
		/// </summary>
		public abstract Pen CreateBorderPen(Color cor, BorderEffect border_effect, out bool bOwn);
		public abstract void DrawMarker(int x, int y, int z);
		/// <summary>
		/// An overload taking a fourth coordinate; the three-argument form is declared separately,
		/// so each subclass implements both.
		/// </summary>
		public abstract void DrawMarker(int x, int y, int z, int w);

		// Labels
		public abstract void PaintCurrentPointLabel(Point pt, bool bBelow);
		public abstract void PaintPointLabel(DrawText udt, string sLabel, Point pt);
		public abstract string GetPointLabelFromEvent(Axis axis, string label, int series, int point);
		public abstract string GetAxisLabelFromEvent(Axis axis, string label);
		/// <summary>
		/// Every override must assign labelinfo before returning, as the language requires for out
		/// parameters.
		/// </summary>
		public abstract void InitPercentageLabel(out PercLabelInfo labelinfo);
		public abstract string GetPercentageLabel(PercLabelInfo labelinfo, double percent);

		// Objects the drawing belongs to
		public abstract void SelectSeriesPointUIObject(int series, int point);
		public abstract void SelectSeriesUIObject(int series);
		public abstract void SelectPointUIObject(int point);

		// Hit detection
		public abstract bool DetectCheck();
		public abstract void ResetDetect();
	}
}
