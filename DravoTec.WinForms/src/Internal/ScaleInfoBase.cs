using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// The layout a chart computes before painting: control and plot rectangles, pixel limits,
	/// series and point ranges, 3D depth and walls. ChartScaleInfo fills it; the painter, the axes
	/// and the panes read it.
	/// </summary>
	public abstract class ScaleInfoBase
	{
		/// <summary>Counts and extent of the series in one pane.</summary>
		internal struct PaneScaleInfo
		{
			internal int count;
			internal int depth;
			internal int sideBySide;
			internal Rectangle bounds;
		}

		/// <summary>Screen resolution in dots per inch, horizontal and vertical, read once.</summary>
		internal static int a, b;

		internal RECT m_rcControl;
		internal RECT m_rcChart;
		internal RepaintFlags m_pendingUpdates;
		internal ScaleFlags m_flags;
		internal UsedMargins m_usedMargins;
		internal ChartStyles m_chartStyleMask;
		internal AllowChanges m_chartAllowChanges;
		internal AttributesFlags m_attributesFlags;
		internal GalleryProp m_dwTypeProp;
		internal IData m_data;
		internal IDataEx m_dataRaw;
		internal IEngine3D m_engine3D;
		internal PaneScaleInfo[] m_paneInfo;

		/// <summary>Resolution of the printer or Graphics painted on; 0 on the screen.</summary>
		internal short m_nLogX, m_nLogY;
		internal bool m_bHorizontal;
		internal bool m_bUseXData;
		internal bool m_multiStacked;
		internal bool m_rotatedView;

		internal int m_seriesCount, m_visibleSeriesCount, m_pointCount, m_nNumMark, m_nScrollPos;
		internal int m_firstSeries, m_lastSeries, m_firstPoint, m_lastPoint;
		internal short m_seriesSign, m_pointSign;
		internal int m_nDepth, m_nSideBySide;
		internal int m_xyDist;
		internal short m_nRemainder;
		internal int m_minXPix, m_maxXPix, m_minYPix, m_maxYPix;
		internal short m_xSign, m_ySign;
		internal int m_x3DSig, m_zSig;
		internal int m_zMax, m_zDesp, m_zWall, m_xWall;
		internal int m_wallWidth;

		public abstract bool IsDataDrivenX { get; }

		public abstract Rectangle[] GetMarginsArray();

		public abstract void GetSeriesRange(int series, out int first, out int last);

		public abstract void ScrollDataTo(int position);

		internal bool UseXData
		{
			get { return IsDataDrivenX; }
		}

		internal bool IsPrinting
		{
			get { return (m_flags & ScaleFlags.Print) != 0; }
		}

		internal bool HasFloor
		{
			get { return (m_flags & ScaleFlags.Floor) != 0; }
		}

		internal bool EvenSpacing
		{
			get { return (m_flags & ScaleFlags.EvenSpacing) != 0; }
		}

		internal bool IsFlag(AttributesFlags flag)
		{
			return (m_attributesFlags & flag) != 0;
		}

		internal bool IsStyle(ChartStyles style)
		{
			return (m_chartStyleMask & style) != 0;
		}

		internal bool IsChangeAllowed(AllowChanges change)
		{
			return (m_chartAllowChanges & change) != 0;
		}

		/// <summary>
		/// Converts a size given in screen pixels at 96 dpi to pixels of the current device: the
		/// printer while printing, the screen otherwise.
		/// </summary>
		internal int LogicalToPhysical(int value)
		{
			int dpi = DeviceDpi;
			if (dpi == 96)
				return value;
			return PaintUtils.MultiplyDivide(value, dpi, 96);
		}

		internal double LogicalToPhysical(double value)
		{
			return value * DeviceDpi / 96;
		}

		/// <summary>Printer resolution while printing, else the screen's; 96 when neither is known.</summary>
		private int DeviceDpi
		{
			get
			{
				int dpi = m_nLogX != 0 ? m_nLogX : a;
				return dpi != 0 ? dpi : 96;
			}
		}
	}
}
