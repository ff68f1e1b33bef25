/*
 * Turns chart data into plotted values, loads per-series attributes, and paints series, including
 * a mode that draws each series in its own grid cell with its title above it. ComputeMarkerValue
 * reads each point and, when accumulation is on, adds it to running sums in m_dAcumMin and
 * m_dAcumMax. ResetAccumulators clears those sums when a new series starts, and SetupPane clears
 * them when painting moves to another pane. DrawSeriesLabels lays out each cell with
 * CalculateColumnCount and LayoutPane, and wraps every PaintGallery call in Disable3DEngine and
 * RestoreEngine3D, which must stay paired. The percentage-label helpers build their text in one
 * StringBuilder kept in PercLabelInfo.
 */
using System;
using System.Drawing;
using System.Text;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	internal sealed partial class SeriesMarkPainter : PaintMarkBase
	{
		/// <summary>
		/// Text color for series titles that DrawSeriesLabels draws above each gallery cell;
		/// monochrome charts use black instead.
		/// </summary>
		private const ElementColor SeriesTitleColor = ElementColor.Title;
		/// <summary>
		/// Hit type passed to GetInfoString when point labels have a custom format string.
		/// </summary>
		private const HitType PointLabelHitType = HitType.PointLabel;

		//-------------------Private Methods---------------------

		#region Methods : Private

		//---------------------------------------------

		private void ComputeMarkerValue()
		{
			// The X value is read only for XY galleries that have X data; Disable3DEngine sets
			// this flag.
			if( (m_flags & PaintMarkFlags.UseXData)!= 0 )
				m_dXValue = m_scaleInfo.m_data.X[ m_currentSeries, m_currentPoint ];
			// With no accumulation, the plotted value is the raw Y value, and the running sums are
			// not touched.
			if( m_nAccumulate == 0 ) // normal
			{
				m_dValue = m_scaleInfo.m_data.Y[ m_currentSeries, m_currentPoint ];
				return;
			}
			// Hidden values count as zero so they do not shift the stack. Percentage galleries
			// stack magnitudes, and ReplacePercentage turns each value into a fraction of
			// m_dTotalValue, unless that total is zero.
			m_dMarkerValue = DataValues.ZeroIfHidden( m_scaleInfo.m_data.Y[ m_currentSeries, m_currentPoint ] );
			if( ( this.m_dwTypeProp & GalleryProp.Percentage ) != 0 )
			{
				this.m_dMarkerValue=System.Math.Abs( this.m_dMarkerValue );
			}
			if( ( m_nAccumulate&ACCUMFLAG.ReplacePercentage ) != 0 && this.m_dTotalValue!=0 )
				this.m_dMarkerValue = ( this.m_dMarkerValue / this.m_dTotalValue );
			// Negative and positive values stack on separate running sums. For example, 3, -2, 4
			// gives plotted values 3, -2 and 7.
			if( this.m_dMarkerValue<0 )
			{
				this.m_dAcumMin = this.m_dAcumMin+this.m_dMarkerValue;
				this.m_dValue = this.m_dAcumMin;
			}
			else
			{
				this.m_dAcumMax = this.m_dAcumMax+this.m_dMarkerValue;
				this.m_dValue = this.m_dAcumMax;
			}
		}

		//---------------------------------------------

		private void Disable3DEngine()
		{
			// Clearing the saved engine first makes RestoreEngine3D a no-op when nothing is
			// swapped on this call, so an engine left from an earlier series is not put back.
			m_engine3D_save = null;
			if( m_scaleInfo.m_data.X.HasData && ( this.m_dwTypeProp&GalleryProp.XY ) != 0 )
			{
				m_flags|=PaintMarkFlags.UseXData;
			}
			else
			{
				m_flags &= ~PaintMarkFlags.UseXData;
			}
			// 3D
			if( ( this.m_dwTypeProp&GalleryProp.No3D )!=0 && IsFlag( AttributesFlags.Show3D ) )
			{
				// Galleries that cannot draw 3D get a flat renderer, and Show3D is cleared for the
				// paint. RestoreEngine3D puts both back.
				m_engine3D_save = m_engine3D;
				m_engine3D = Chart3DRenderer.CreateFlat();
				m_attributesThis.flags &= ~AttributesFlags.Show3D;
			}
		}

		//---------------------------------------------

		private void RestoreEngine3D()
		{
			// Restores only what Disable3DEngine saved. Show3D is set again unconditionally,
			// because it was on whenever a swap happened.
			if( m_engine3D_save!=null )
			{
				this.m_attributesThis.flags |= AttributesFlags.Show3D;
				this.m_engine3D = this.m_engine3D_save;
			}
		}

		//---------------------------------------------

		public override void SelectSeriesPointUIObject(int series, int point)
		{
		}

		//---------------------------------------------

		public override void SelectSeriesUIObject(int series)
		{
			// A series object exists only in multi-series mode. Otherwise selection falls back to
			// SelectSeriesPointUIObject with point -1, which does nothing in this class.
			object seriesObject=null;
			if( m_chart.HasMultiFlag() )
				seriesObject = m_chart.Series.GetAtOrNull(series);
			if( seriesObject!=null )
				m_gx.CurrentObject = seriesObject;
			else
				SelectSeriesPointUIObject(series,-1);
		}

		//---------------------------------------------

		public override void SelectPointUIObject(int point)
		{
			object pointObject=null;
			// The point index is mapped through the data's GetPointIndex before the lookup. The
			// series index -1 asks for the point entry that is not tied to one series.
			point = m_scaleInfo.m_data.GetPointIndex(point);
			if( m_chart.ShouldSerializePoint() )
				pointObject = m_chart.Points.GetAtOrNull( -1, point );
			if( pointObject!=null )
				m_gx.CurrentObject = pointObject;
			else
				SelectSeriesPointUIObject(-1,point);
		}

		//---------------------------------------------

		private void ResetAccumulators()
		{
			// Per-series accumulation restarts both stacks at zero and reloads this series' total
			// and its positive and negative parts.
			if( ( m_nAccumulate&ACCUMFLAG.PerSeries ) != 0 )
			{
				m_dAcumMax=m_dAcumMin=0;
				this.m_dTotalSeries= m_scaleInfo.m_data.GetSeriesTotal( this.m_currentSeries, out this.m_dTotalSeriesP, out this.m_dTotalSeriesN );
			}
		}

		//---------------------------------------------

		private void LoadSeriesAttributes( int series )
		{
			// A series' own attributes replace the current ones only when ApplyAttributesAt
			// reports success. Accumulators are reset in every case.
			if( m_chart.HasMultiFlag() )
			{
				m_seriesAttributes = m_defaultAttributes.GetClone();
				if( m_chart.Series.ApplyAttributesAt( series, m_seriesAttributes ) )
				{
					m_attributesThis = m_seriesAttributes;
					this.ApplyGalleryProp( m_attributesThis.typeProp );
				}
			}
			this.ResetAccumulators();
		}

		//---------------------------------------------

		private void ApplySeriesStyle( int series )
		{
			// The old multiMask is read before m_seriesAttributes is replaced, so m_changedMask at
			// the end covers settings changed by either the old series or the new one.
			MultiFlag multiMask = m_seriesAttributes.multiMask;
			bool notEachBar = !IsFlag(AttributesFlags.EachBar);
			if( m_chart.HasMultiFlag() )
			{
				m_seriesAttributes = m_defaultAttributes.GetClone();
				if( notEachBar )
				{
					SeriesAttributesCollection seriesList = m_chart.Series;
					int position = series;
					// Defaults come from the series' OriginalPosition when a series list exists,
					// so the default colors follow the series' original slot rather than its
					// current index.
					if( seriesList.Count > 0 )
						position = m_chart.GetSeriesAttributes( series ).OriginalPosition;
					this.ApplySeriesDefaults( m_seriesAttributes, position );
				}
				m_chart.Series.ApplyAttributesAt( series, m_seriesAttributes );
				// Marker size is stored in logical units and becomes physical here. Non-stacked
				// galleries force Stacked.No, so a stale stacking setting is not used.
				m_seriesAttributes.markerSize = (short)this.m_scaleInfo.LogicalToPhysical( m_seriesAttributes.markerSize );
				if( ( m_seriesAttributes.typeProp & GalleryProp.Stacked ) == 0 )
					m_seriesAttributes.stacked = Stacked.No;
			}
			else
			{
				// Without multi-series data, the attributes are recloned only when highlighting.
				// Otherwise the series defaults are applied to the existing object.
				if( ( m_flags & PaintMarkFlags.HighlightSeries ) != 0 )
					m_seriesAttributes = m_defaultAttributes.GetClone();
				if( notEachBar )
					this.ApplySeriesDefaults( m_seriesAttributes, series );
			}
			this.ApplyMonochromeStyle( m_seriesAttributes );
			this.m_attributesThis = m_seriesAttributes;
			this.m_attributesThis.seriesIndex = series;
			if( ( m_flags & PaintMarkFlags.HighlightSeries ) != 0 )
				DimOrHighlight( series, -2, false );
			this.ApplyGalleryProp( this.m_attributesThis.typeProp );
			this.m_axisX = this.m_attributesThis.axisX;
			this.m_axisY = this.m_attributesThis.axisY;
			m_changedMask = multiMask | m_seriesAttributes.multiMask;
			m_currentSeriesAttributes = series;
		}

		//---------------------------------------------

		private void SetupPane( int abs_index )
		{
			// The side and cluster counters for the pane just painted are stored before switching,
			// so returning to that pane later resumes where it left off.
			if( m_paneStates==null )
				return;
			this.m_paneStates[abs_index].Side=this.m_nSide;
			this.m_paneStates[abs_index].Cluster=this.m_nCluster;
			int cpane = this.m_axisY.Pane.Index;
			if( cpane==abs_index )
				return;
			// change pane here
			m_dAcumMax=m_dAcumMin=0;
			// Depth and side-by-side counts are clamped to at least 1. The Y pixel range shrinks
			// inward by the pane's offsets in the direction of m_ySign, and drawing is clipped to
			// the pane bounds.
			this.m_nDepth = Math.Max(m_scaleInfo.m_paneInfo[cpane].depth,1);
			this.m_nSideBySide = Math.Max(m_scaleInfo.m_paneInfo[cpane].sideBySide,1);
			m_nSide=m_paneStates[cpane].Side;
			m_nCluster=m_paneStates[cpane].Cluster;
			this.m_minYPix = m_scaleInfo.m_minYPix + m_scaleInfo.m_ySign * this.m_panes[ cpane ].OffsetFromMin;
			this.m_maxYPix = m_scaleInfo.m_maxYPix - m_scaleInfo.m_ySign * this.m_panes[ cpane ].OffsetFromMax;
			m_rcThisPane=this.m_scaleInfo.m_paneInfo[cpane].bounds;
			this.SetClipRegion( m_rcThisPane );
		}

		//---------------------------------------------
		#region Temporary 3D to 2D conversion

		private int CalculateColumnCount()
		{
			// Picks a grid column count near sqrt(series × aspect ratio), then drops columns while
			// the rows still fit. For example, 800×400 with 5 series gives ceil(sqrt(10)) = 4
			// columns and 2 rows. 2×3 ≥ 5 drops to 3 columns, and 2×2 < 5 stops there, so the
			// result is 3.
			double paneratio = (double)m_scaleInfo.m_rcChart.Width / (double)m_scaleInfo.m_rcChart.Height;
			int sercount = m_scaleInfo.m_visibleSeriesCount - m_scaleInfo.m_nDepth + 1;
			int cols = (int)System.Math.Ceiling(System.Math.Sqrt(sercount * paneratio));
			int rows = (sercount + cols - 1) / cols;
			while (rows * (cols - 1) >= sercount)
			{
				cols--;
			}
			return cols;
		}

		/// <summary>
		/// Sets m_rcChart to the grid cell of series slot seriesn, shrunk by a margin that grows as
		/// volume drops. It returns that vertical margin, which the caller uses as the title band
		/// height. A negative seriesn uses the whole chart with no margin.
		/// </summary>
		private int LayoutPane( int points_per_row, int seriesn, int volume )
		{
			int rows = 0;
			int wheight = 0;
			RECT rc = new RECT();
			int sercount = m_scaleInfo.m_visibleSeriesCount - m_scaleInfo.m_nDepth + 1;
			if( seriesn>=0 )
			{
				// Slots past the last cell are clamped to it. For example, 5 series with 3 per row
				// gives 2 rows, so slot 7 becomes slot 5, at column 2, row 1.
				rows = ( sercount + points_per_row - 1 ) / points_per_row;
				if( seriesn >= points_per_row*rows )
					seriesn = points_per_row*rows - 1;
				int width = m_scaleInfo.m_rcChart.Width;
				int height= m_scaleInfo.m_rcChart.Height;
				int col = seriesn % points_per_row;
				int row = seriesn / points_per_row;
				int wwidth  = PaintUtils.MultiplyDivide( width, 100-volume, 200*points_per_row );
				wheight = PaintUtils.MultiplyDivide( height, 100-volume, 200*rows );
				rc = new RECT(
					m_scaleInfo.m_rcChart.left+PaintUtils.MultiplyDivide(width ,(col    ),points_per_row),
					m_scaleInfo.m_rcChart.top +PaintUtils.MultiplyDivide(height,(row    ),rows),
					m_scaleInfo.m_rcChart.left+PaintUtils.MultiplyDivide(width,(col+1),points_per_row),
					m_scaleInfo.m_rcChart.top +PaintUtils.MultiplyDivide(height,(row+1),rows)
					);
				m_rcChart = (Rectangle)rc;
				m_rcChart.Inflate(-wwidth,-wheight);
			}
			else
			{
				rc = m_scaleInfo.m_rcControl;
				m_rcChart = (Rectangle)m_scaleInfo.m_rcChart;
				wheight=0;
			}
			m_scaleInfo.m_zDesp=0;
			if( IsFlag(AttributesFlags.Show3D) )
			{
				// For an unrotated view, the depth is split so that m_zMax + m_zDesp stays about
				// equal to the full depth. For example, 200 becomes 147 plus 51.
				m_scaleInfo.m_zMax = PaintUtils.Identity( PaintUtils.MultiplyDivide( m_rcChart.Width, m_nDepthVal, 100 ) );
				if( !m_engine3D.Rotated )
				{
					m_scaleInfo.m_zMax = (int)( m_scaleInfo.m_zMax / 1.35355 );
					m_scaleInfo.m_zDesp = (int)( m_scaleInfo.m_zMax * 0.35355 );
				}
				RECT rcView = new RECT( m_rcChart.Left, m_rcChart.Top, m_rcChart.Right, m_rcChart.Bottom );
				m_engine3D.SelectView( ref rc, ref rcView, 0, m_scaleInfo.m_zMax );
			}
			else
			{
				m_scaleInfo.m_zMax =0;
			}
			// The Y range is read after the layout so later value-to-pixel mapping uses the
			// current axis settings.
			m_axisY.GetValueRange( out m_minY,out m_maxY,true );
			return wheight;
		}
		#endregion

		#endregion
		//---------------------------------------------

		#region Methods : Public

		#region PercentageLabel

		//---------------------------------------------

		public override void InitPercentageLabel( out PercLabelInfo labelinfo )
		{
			// With point labels hidden, the label size stays empty. When labels are visible, a
			// sample label for 100% is measured. The widest X label is added only when the legend
			// is hidden, because FormatLabelText prefixes point names only in that case.
			Size szx = Size.Empty;
			labelinfo = new PercLabelInfo();
			labelinfo.m_sb=new StringBuilder(128);
			labelinfo.m_sFormat="f"+m_axisY.GetActiveFormat().Decimals;
			labelinfo.m_pLabel = m_axisX.GetLabelCollection();
			labelinfo.m_nLabelCount = labelinfo.m_pLabel.Count;
			this.UpdatePointLabels( true );
			//----
			bool donedummy;
			if( !this.m_attributesThis.pointLabels.visible )
				return;
			SizeF szLabel = m_gx.MeasureString(FormatLabelText(labelinfo,1,-1), m_labelFont);
			labelinfo.m_szSizeLabel = szLabel.ToSize();
			if( this.IsLegendVisible() )
				return;
			szx = Size.Empty;
			if ( labelinfo.m_nLabelCount != 0 )	 // slow
			{
				szx = labelinfo.m_pLabel.GetTextExtent(m_gx,m_labelFont,false,out donedummy);
			}
			else
			if ( this.m_scaleInfo.m_data.X.HasData && this.m_scaleInfo.m_data.X.Shared )
			{
				szx = m_axisX.MeasureLabels(m_gx, m_labelFont,true);
			}
			labelinfo.m_szSizeLabel.Width += szx.Width;
		}

		//----

		private String FormatLabelText( PercLabelInfo labelinfo, double percent, int point )
		{
			StringBuilder sb;
			// A custom format wins and describes the current series and point, so the percent and
			// point arguments are ignored.
			if ( m_attributesThis.pointLabels.format != null )
				return m_chart.GetInfoString(m_attributesThis.pointLabels.format, PointLabelHitType, m_currentSeries, m_currentPoint, GetInfoStringFlag.None );
			sb = labelinfo.m_sb;
			sb.Length = 0;
			// The prefix is the point's X label, or its formatted shared X value when there are no
			// labels. It is skipped when the legend already names the points.
			if ( point >= 0 && !this.IsLegendVisible() )
			{
				if ( labelinfo.m_nLabelCount != 0 )	 // slow
				{
					sb.Append( labelinfo.m_pLabel[point] );
				}
				else
				if ( m_scaleInfo.m_data.X.HasData && m_scaleInfo.m_data.X.Shared )
				{
					sb.Append( m_axisX.GetActiveFormat().FormatNumber( this.m_scaleInfo.m_data.X[point] ) );
				}
			}
			if ( this.m_attributesThis.pointLabels.visible )
			{
				// The separator is added only after a prefix. Percent 0.256 with one decimal gives
				// "Q1: 25.6%", or just "25.6%" with no prefix.
				if ( sb.Length != 0 )
					sb.Append( ": " );
				percent *= 100;
				sb.Append( percent.ToString( labelinfo.m_sFormat, m_culture ) );
				sb.Append( "%" );
			}
			return sb.ToString();
		}

		//---------------------------------------------

		public override string GetPercentageLabel( PercLabelInfo labelinfo, double percent )
		{
			// Uses the current point, so the label includes that point's name when the legend is
			// hidden.
			return FormatLabelText(labelinfo,percent,this.m_currentPoint);
		}
		#endregion

		#endregion

		#region Methods : Paint

		//---------------------------------------------

		public void DrawSeriesLabels()
		{
			int seriesStep;
			int pointStep;
			string str;
			ILabelCollection seriesLabels;
			// Series titles are available only in multi-series mode. Monochrome charts draw them
			// in black.
			if( m_scaleInfo.m_visibleSeriesCount == 0 )
				return;

			seriesLabels = null;
			if( m_chart.HasMultiFlag() )
				seriesLabels = m_chart.Series;
			int nSeriesHeight = 0;
			//------
			Color c;
			if( this.IsStyle(ChartStyles.Monochrome) )
				c = Color.Black;
			else
				c = this.ResolveColor( SeriesTitleColor, Color.Empty );
			DrawText dt = new DrawText( c, System.Drawing.StringAlignment.Center, System.Drawing.StringAlignment.Center );
			//-----
			if ( m_scaleInfo.m_visibleSeriesCount > 1
				&& ( ( m_scaleInfo.m_dwTypeProp & GalleryProp.OneSeries ) != 0 || this.IsMulti(MultiFlag.Gallery) ) )
			{
				// Gallery-per-series mode gives each visible series its own grid cell. Setting
				// m_firstSeries and m_lastSeries to the current series makes PaintGallery paint
				// that series alone.
				int series_per_pane = CalculateColumnCount();
				//---
				int paneIndex = 0;
				m_currentSeries = m_scaleInfo.m_firstSeries;
				for (; m_currentSeries<=m_scaleInfo.m_lastSeries; m_currentSeries+=m_attributesThis.GetReqSeries())
				{
					m_lastSeries =
					m_firstSeries = m_currentSeries;
					SelectSeries(m_currentSeries);
					// Hidden series take no grid cell, because paneIndex is not advanced for them.
					if( this.IsFlag(AttributesFlags.HideSeries) )
						continue;
					//---
					// 2D gallery
					nSeriesHeight = LayoutPane(series_per_pane, paneIndex, m_attributesThis.volume);
					this.Disable3DEngine();
					this.PaintGallery(out seriesStep, out pointStep);
					this.RestoreEngine3D();
					//---
					if ( seriesLabels != null && seriesLabels.Count != 0 )
					{
						// The title is drawn in the margin band of height nSeriesHeight just above
						// the shrunk cell.
						str=seriesLabels[m_currentSeries];
						var rc=new System.Drawing.Rectangle(this.m_rcChart.X,this.m_rcChart.Y-nSeriesHeight,
							this.m_rcChart.Width,nSeriesHeight);
						dt.DrawString( this.m_gx,this.m_labelFont,str,ref rc);
					}
					paneIndex++;
				}
				//-----------------------------
			}
			//-----
			else
			{
				// Otherwise all series are painted together in the full chart area, with no
				// titles.
				m_currentSeries = this.m_firstSeries = this.m_scaleInfo.m_firstSeries;
				this.m_lastSeries = this.m_scaleInfo.m_lastSeries;
				this.LayoutPane(1, -1, 100);
				SelectSeries(m_currentSeries);
				this.Disable3DEngine();
				this.PaintGallery(out seriesStep, out pointStep);
				this.RestoreEngine3D();
			}
			//-----
			m_gx.CurrentObject=null;
			dt.Dispose();
		}

		//---------------------------------------------
		#endregion
	}
}
