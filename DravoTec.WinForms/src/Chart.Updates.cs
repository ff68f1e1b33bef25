/*
 * Resets and rebuilds a chart's cached parts and applies user zooming, repaint requests and style
 * changes. ApplyUpdateFlags drops the caches selected by an UpdateFlags mask. Dropped attribute,
 * title and extension collections are disposed, then cleared, then set to null. Whether the
 * chart's VisibilityTracked state bit is set decides whether adornments and commands are rebuilt
 * with defaults or left cleared. ComputeRepaintFlags widens a repaint mask and queues it on
 * scaleInfo's pending updates. The properties read or change globalAttributes, stateFlags and
 * smoothFlags and then ask for a repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	public partial class Chart
	{
		private void ApplyUpdateFlags(UpdateFlags flags)
		{
			// Read once, so every branch below sees the same state even if flags change during
			// disposal.
			bool visibilityTracked = (this.stateFlags & ChartStateFlags.VisibilityTracked) != 0;
			if (this.frame != null)
			{
				// IgnoreLayout is a counter raised here and lowered at the end, so layout stays
				// off while parts are torn down and nested calls stay balanced.
				this.frame.IgnoreLayout++;
			}
			if ((flags & UpdateFlags.Data) != 0)
			{
				// Both fields get the same new instance, so the active and stored data start out
				// identical.
				DataValues values = new DataValues(this);
				this.activeDataValues = values;
				this.dataValues = values;
			}
			if ((flags & UpdateFlags.SeriesAttributes) != 0)
			{
				if (this.seriesAttributes != null)
				{
					((IDisposable)this.seriesAttributes).Dispose();
					this.seriesAttributes.Clear();
					this.seriesAttributes = null;
				}
				// Point attributes depend on series attributes, so resetting series also forces
				// the point reset below, and the multi mask is zeroed to match.
				flags |= UpdateFlags.PointAttributes;
				if (this.globalAttributes != null)
				{
					this.globalAttributes.MultiMask = 0;
				}
			}
			if ((flags & UpdateFlags.PointAttributes) != 0)
			{
				if (this.pointAttributes != null)
				{
					((IDisposable)this.pointAttributes).Dispose();
					this.pointAttributes.Clear();
					this.pointAttributes = null;
				}
			}
			if ((flags & UpdateFlags.ConditionalAttributes) != 0)
			{
				if (this.conditionalAttributes != null)
				{
					((IDisposable)this.conditionalAttributes).Dispose();
					this.conditionalAttributes.Clear();
					this.conditionalAttributes = null;
				}
			}
			if ((flags & UpdateFlags.Panes) != 0)
			{
				// Panes and X axes are cleared together.
				this.panes.Clear();
				this.xAxes.Clear();
			}
			if ((flags & (UpdateFlags.AxisSections | UpdateFlags.AxisGridLines)) != 0)
			{
				Axis[] axes = this.GetAllAxes(true);
				for (int i = 0; i < axes.Length; i++)
				{
					Axis axis = axes[i];
					if ((flags & UpdateFlags.AxisSections) != 0)
					{
						axis.DisposeSections();
					}
					if ((flags & UpdateFlags.AxisGridLines) != 0)
					{
						axis.DisposeGridLines();
					}
				}
			}
			if ((flags & UpdateFlags.Titles) != 0)
			{
				if (this.titles != null)
				{
					((IDisposable)this.titles).Dispose();
					this.titles.Clear();
					this.titles = null;
				}
			}
			if ((flags & UpdateFlags.AxisLabels) != 0)
			{
				// If SeriesAttributes was also requested, seriesAttributes is already null here
				// and this step is skipped.
				if (this.seriesAttributes != null)
				{
					this.seriesAttributes.ClearText();
				}
				Axis[] labelAxes = this.GetAllAxes(true);
				for (int i = 0; i < labelAxes.Length; i++)
				{
					labelAxes[i].ClearLabelCollections();
				}
			}
			if ((flags & UpdateFlags.Bars) != 0)
			{
				this.toolBar = null;
				this.bottomToolBar = null;
				this.dataGrid = null;
				this.legendBox = null;
				// Personalization settings are disposed only when visibility is tracked; otherwise
				// only the references above are dropped.
				if (this.personalizeAttributes != null && visibilityTracked)
				{
					this.personalizeAttributes.Dispose();
				}
				this.commandHandler = null;
				this.UpdatePlotSurfaceHost(visibilityTracked);
			}
			if ((flags & UpdateFlags.Adornments) != 0)
			{
				// With visibility tracked the adornments are left cleared; otherwise the default
				// border and gradient background are installed again.
				if (visibilityTracked)
				{
					PaintUtils.DoNothing(this.Background);
					this.Background = null;
					PaintUtils.DoNothing(this.Border);
					this.Border = null;
					PaintUtils.DoNothing(this.adornment);
					this.adornment = null;
				}
				else
				{
					this.ApplyDefaultBorder();
					this.ApplyDefaultBackground();
				}
			}
			if ((flags & UpdateFlags.Commands) != 0)
			{
				if (this.commands != null)
				{
					this.commands.Dispose();
					this.commands = null;
				}
				// Commands are rebuilt and handed to any existing tool bars only when visibility
				// is not tracked; if Bars was also set, both tool bar references are already null
				// and nothing is reattached.
				if (!visibilityTracked)
				{
					this.UpdateCommands(false, false, false);
					if (this.toolBar != null)
					{
						((IToolBar)this.toolBar).Commands = this.commands;
					}
					if (this.bottomToolBar != null)
					{
						((IToolBar)this.bottomToolBar).Commands = this.commands;
					}
				}
			}
			if (this.extensions != null)
			{
				if ((flags & UpdateFlags.Extensions) != 0)
				{
					if (!visibilityTracked)
					{
						this.extensions.ClearAll(true);
					}
					else
					{
						// The items are copied first because ClearAll empties the collection
						// before each IDisposable item is disposed from the copy.
						object[] items = new object[this.extensions.Count];
						this.extensions.CopyTo(items, 0);
						this.extensions.ClearAll(false);
						foreach (object item in items)
						{
							IDisposable disposable = item as IDisposable;
							if (disposable != null)
							{
								disposable.Dispose();
							}
						}
					}
					this.extensions = null;
				}
			}
			if ((flags & UpdateFlags.DataSource) != 0)
			{
				// The settings are passed to PaintUtils.DoNothing only when visibility is tracked;
				// the reference is cleared in both cases.
				if (visibilityTracked)
				{
					PaintUtils.DoNothing(this.dataSourceSettings);
				}
				this.dataSourceSettings = null;
			}
			if (this.frame != null)
			{
				this.frame.IgnoreLayout--;
			}
		}

		internal void ZoomToRectangle(int x1, int y1, int x2, int y2)
		{
			// A handler that sets Handled cancels the default zoom, and UserZoom is then not
			// raised.
			UserZoomingEventArgs userZoomingEventArg = new UserZoomingEventArgs(x1, y1, x2, y2);
			this.OnUserZooming(userZoomingEventArg);
			if (userZoomingEventArg.Handled)
			{
				return;
			}
			// For horizontal charts the X and Y pixel coordinates are exchanged and each pair is
			// ordered descending; otherwise each pair is ordered ascending, e.g. (x1=40, x2=10)
			// becomes (10, 40).
			if (this.scaleInfo.m_bHorizontal)
			{
				PaintUtils.SwapInts(ref x1, ref y1);
				PaintUtils.SwapInts(ref x2, ref y2);
				if (x1 < x2)
				{
					PaintUtils.SwapInts(ref x1, ref x2);
				}
				if (y1 < y2)
				{
					PaintUtils.SwapInts(ref y1, ref y2);
				}
			}
			else
			{
				if (x1 > x2)
				{
					PaintUtils.SwapInts(ref x1, ref x2);
				}
				if (y1 > y2)
				{
					PaintUtils.SwapInts(ref y1, ref y2);
				}
			}
			foreach (Axis axis in this.GetAllAxes(true))
			{
				if (axis == null)
				{
					continue;
				}
				double min;
				double max;
				// Y values come from y2 then y1, so with y1=20 and y2=50 the minimum is read at
				// pixel 50 and the maximum at pixel 20.
				if (axis.YAxis)
				{
					min = axis.PixelToValue(y2);
					max = axis.PixelToValue(y1);
				}
				else
				{
					min = axis.PixelToValue(x1);
					max = axis.PixelToValue(x2);
					// When X data is not used and the axis is not centered, the range is snapped
					// inward to whole values, e.g. 2.3 to 7.8 becomes 3 to 7.
					if (!this.scaleInfo.m_bUseXData && (axis.Style & AxisStyles.Centered) == 0)
					{
						min = GeometryUtils.CeilingWithTolerance(min);
						max = GeometryUtils.FloorWithTolerance(max);
					}
				}
				axis.Zoom(min, max);
			}
			this.OnUserZoom(EventArgs.Empty);
		}

		internal ChartStateFlags InternalFlag
		{
			get
			{
				return this.stateFlags;
			}
			set
			{
				this.stateFlags = value;
			}
		}

		internal bool IgnoreBackground
		{
			get
			{
				return (this.stateFlags & ChartStateFlags.IgnoreBackground) != 0;
			}
			set
			{
				if (value)
				{
					this.stateFlags |= ChartStateFlags.IgnoreBackground;
					return;
				}
				this.stateFlags &= ~ChartStateFlags.IgnoreBackground;
			}
		}

		/// <summary>
		/// Requires frame to be non-null; sets the adornment's host and queues a repaint.
		/// </summary>
		internal void SetBackground(IAdornment iAdornment, bool A_1)
		{
			this.frame.Background = iAdornment;
			if (iAdornment != null)
			{
				iAdornment.Host = this;
			}
			this.ProcessRepaint((RepaintFlags)0x102020);
		}

		/// <summary>
		/// Unlike SetBackground, a border change updates double buffering instead of queuing a
		/// repaint.
		/// </summary>
		internal void SetBorder(IAdornment iAdornment, bool A_1)
		{
			this.frame.Border = iAdornment;
			if (iAdornment != null)
			{
				iAdornment.Host = this;
			}
			this.UpdateDoubleBuffer();
		}

		private void ApplyDefaultBackground()
		{
			this.SetBackground(new GradientBackground(GradientType.Horizontal), true);
		}

		private void ApplyDefaultBorder()
		{
			this.SetBorder(new ImageBorder(ImageBorderType.RoundedShadow), true);
		}

		/// <summary>
		/// Bits are widened in order so each step sees the previous ones: starting from 0x4000 the
		/// mask gains 0x1000, then 0x2F, then 0x10, giving 0x503F, which is then OR-ed into
		/// scaleInfo's pending updates.
		/// </summary>
		private void ComputeRepaintFlags(ref RepaintFlags repaintFlag)
		{
			if (((int)repaintFlag & 0x2000000) != 0)
			{
				this.OnAttributesChanged(EventArgs.Empty);
			}
			if (((int)repaintFlag & 0x204000) != 0)
			{
				repaintFlag = (RepaintFlags)((int)repaintFlag | 0x1000);
			}
			if (((int)repaintFlag & 0x1000) != 0)
			{
				repaintFlag = (RepaintFlags)((int)repaintFlag | 0x2F);
			}
			if (((int)repaintFlag & 0xCF) != 0)
			{
				repaintFlag = (RepaintFlags)((int)repaintFlag | 0x10);
			}
			this.scaleInfo.m_pendingUpdates |= repaintFlag;
		}

		private void InitializePalettes()
		{
			if (this.paletteList == null)
			{
				// The shared name array is built once under a lock on the Chart type, then every
				// instance references that same array rather than a copy.
				lock (typeof(Chart))
				{
					if (Chart.defaultNames == null)
					{
						Chart.defaultNames = new String[10];
						Chart.defaultPalette.GetSubPalettes("Default", Chart.defaultNames, new Int32[] { 0 });
						Chart.defaultPalette.GetSubPalettes("Schemes", Chart.defaultNames, new Int32[] { -1, 1, 6, 8 });
						Chart.defaultPalette.GetSubPalettes("Schemes2", Chart.defaultNames, new Int32[] { -1, 2, 5 });
						Chart.defaultPalette.GetSubPalettes("DravoTec6", Chart.defaultNames, new Int32[] { -1, -1, 4, 3 });
						Chart.defaultPalette.GetSubPalettes("Schemes3", Chart.defaultNames, new Int32[] { 7 });
						Chart.defaultPalette.GetSubPalettes("HighContrast", Chart.defaultNames, new Int32[] { 9 });
					}
					this.paletteList = Chart.defaultNames;
				}
			}
		}

		internal Boolean HasMultiFlag()
		{
			// Returns false whenever seriesAttributes is null, whatever the mask holds.
			if (this.seriesAttributes == null)
			{
				return false;
			}
			return this.globalAttributes.MultiMask != 0;
		}

		private void PrepareData()
		{
			// Skipped while designer output is loading or the chart is being serialized; otherwise
			// it requires seriesAttributes to be non-null.
			if (this.IsInitializingFromDesignerOutput || this.IsSerializing)
			{
				return;
			}
			((IDataEx)this.dataValues).RandomIfNeeded(RandomFlags.None);
			this.seriesAttributes.SyncWithData(this.activeDataValues);
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Antialiasing
		{
			get
			{
				// True when any bit other than 8 is set: setting true on a value of 8 gives 15,
				// and 15 with bit 8 masked off is 7, so it reads true.
				return (this.smoothFlags & ~(SmoothFlags)8) != 0;
			}
			set
			{
				if (value)
				{
					this.smoothFlags |= (SmoothFlags)7;
				}
				else
				{
					// Turning antialiasing off replaces all smoothing bits with 8 alone.
					this.smoothFlags = (SmoothFlags)8;
				}
				this.ProcessRepaint((RepaintFlags)0x110020);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), RefreshProperties(RefreshProperties.All)]
		public Gallery Gallery
		{
			get
			{
				return this.globalAttributes.Gallery;
			}
			set
			{
				this.globalAttributes.Gallery = value;
			}
		}

		[Browsable(false), Editor("DravoTec.Designer.ExternalEditor,DravoTec.Designer, Version=7.0.1500.0", typeof(UITypeEditor)), EldevexDescription("Chart.GalleryAttributes"), Category("Attributes"), TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Object GalleryAttributes
		{
			get
			{
				return this.globalAttributes.GalleryType;
			}
			set
			{
				IGalleryType galleryType;
				// A Gallery value is routed to the Gallery property; a value that is neither a
				// Gallery nor an IGalleryType is ignored.
				if (typeof(Gallery).IsInstanceOfType(value))
				{
					this.Gallery = (Gallery)value;
					return;
				}
				galleryType = value as IGalleryType;
				if (galleryType == null)
				{
					return;
				}
				int galleryIndex;
				int gallery = this.Extensions.GetIndex(galleryType);
				// A nonzero index from Extensions.GetIndex is used directly with sub-index 0;
				// otherwise the extensions are searched for both the gallery and its sub-index.
				if (gallery != 0)
				{
					galleryIndex = 0;
				}
				else
				{
					gallery = this.extensions.FindIndexOfGallery(galleryType, out galleryIndex);
				}
				// Gallery change warnings are turned off only while the new type is activated and
				// turned back on afterwards.
				this.globalAttributes.WarnOfGalleryChange = false;
				this.globalAttributes.ActivateGalleryType((Gallery)gallery, galleryIndex, galleryType, value as IGalleryTypeEx, false);
				this.globalAttributes.WarnOfGalleryChange = true;
				this.RepaintChart(ChartPartsRepaint);
				this.ProcessRepaint((RepaintFlags)0x1F003F);
				// In design mode the random sample data is refreshed after the gallery change.
				if (this.IsDesignMode)
				{
					this.RandomData.Update();
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartStyles ExtraStyle
		{
			get
			{
				return this.chartStyles;
			}
			set
			{
				ChartStyles oldStyles = this.chartStyles;
				this.SetChartStyles(value);
				// Double buffering is reapplied only when the DoubleBuffer or CacheImage style
				// actually changed.
				if ((this.chartStyles & ChartStyles.DoubleBuffer) != (oldStyles & ChartStyles.DoubleBuffer) || (this.chartStyles & ChartStyles.CacheImage) != (oldStyles & ChartStyles.CacheImage))
				{
					this.ApplyDoubleBuffering();
				}
				// The repaint is requested on every assignment, whether or not any style changed.
				this.ProcessRepaint((RepaintFlags)0x30);
			}
		}
	}
}
