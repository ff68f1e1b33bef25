/*
 * Chart members for import, export, printing and the services that elements ask of the chart. Each
 * FileFormat is handled in one of two ways: binary, binary template and XML go through a persister
 * into SerializeContents, while text, bitmap and metafile are written directly. The file-name
 * overloads open a stream, delegate to the stream overloads and close the stream afterwards.
 * Bitmap and metafile output share GetExportSize and the frame's painting, and when a stream is
 * given the image is saved and disposed, and null is returned. The explicit interface members pass
 * requests for colors, axes, strings and repaints on to the palette, scaleInfo and attributes.
 */
namespace DravoTec.WinForms
{
    using DravoTec.WinForms.Adornments;
    using DravoTec.WinForms.DataProviders;
    using DravoTec.WinForms.Internal;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Windows.Forms;

	public partial class Chart : Control, IDeserializationCallback, IFrameClient, IAdornmentHost, IContainerX, IDualData, IDataAmbient,
		IPaintDCHost, IPersistable, ISerializable, ISupportInitialize, IChartHost
	{
		public string GetMessageText(string key)
		{
			return LookupString(key);
		}

		public string ExpandMacros(string mask, int series, int point, bool inPoint)
		{
			// inPoint selects a point hit, which expands the mask for one data point; otherwise a
			// series hit is used and the point index is still passed along.
			return GetInfoString(mask, ((!inPoint) ? HitType.Series : HitType.Point), series, point, GetInfoStringFlag.None);
		}

		private Bitmap RenderBitmap(Stream stream, Size size, ImageFormat format)
		{
			// A stream-less call returns a Bitmap that the caller owns and must dispose.
			PaintBar paint = PaintBar.Scaled | PaintBar.Offscreen;
			// The background is painted unless TransparentExport is set, so a transparent export
			// leaves the bitmap's unpainted pixels as they are.
			if ((this.stateFlags & ChartStateFlags.TransparentExport) == 0)
			{
				paint |= PaintBar.Background;
			}
			Bitmap result = frame.PaintToBitmap(size, paint);
			if (stream != null)
			{
				// With a stream, the image is saved in the requested format and released here, so
				// the method returns null.
				result.Save(stream, format);
				result.Dispose();
				result = null;
			}
			return result;
		}

		private Size GetExportSize()
		{
			// An empty ExportImageSize (0 x 0) means no export size was set, so the control's
			// current Size is used.
			if (!ExportImageSize.IsEmpty)
			{
				return ExportImageSize;
			}

			return Size;
		}

		internal Bitmap CreateBitmap(Stream stream)
		{
			return RenderBitmap(stream, GetExportSize(), ImageFormat.Bmp);
		}

		private Metafile RenderMetafile(Stream stream, Size size, Graphics graphics)
		{
			Metafile result;
			// The reference device context only provides resolution for the metafile; its frame is
			// given in pixels as (0,0)-size.
			IntPtr hdc = graphics.GetHdc();
			Rectangle frameRect = new Rectangle(new Point(0, 0), size);
			if (stream != null)
			{
				result = new Metafile(stream, hdc, frameRect, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
			}
			else
			{
				result = new Metafile(hdc, frameRect, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
			}
			// The HDC must be released before the Graphics is used again, because GetHdc locks
			// that Graphics.
			graphics.ReleaseHdc(hdc);
			frame.PaintToMetafile(result, size);
			// This method disposes the Graphics it is passed, so callers hand over ownership.
			graphics.Dispose();
			if (stream != null)
			{
				result.Dispose();
				result = null;
			}
			return result;
		}

		internal Metafile CreateMetafile(Stream stream)
		{
			// The Graphics created here is disposed inside RenderMetafile.
			IGraphicsEx gx = CreateGraphicsEx();

			Size size = GetExportSize();

			return RenderMetafile(stream, size, gx.Graphics);
		}

		private void ExportText(Stream stream, Encoding encoding)
		{
			// Without active data values, text export writes nothing and leaves the stream empty.
			if (this.activeDataValues != null)
			{
				// The ExportXValues chart style decides whether X values are written next to the Y
				// values.
				activeDataValues.WriteText(stream, encoding, HasChartStyles(ChartStyles.ExportXValues));
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Export(IPersistBase pers, FileContents fileContents)
		{
			// FileContents tells the persister which sections to write; true below selects
			// writing.
			pers.FileContents = (int)fileContents;
			SerializeContents(true, pers, false);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Import(IPersistBase pers)
		{
			// After reading, OnDeserialization runs the chart's post-load fixups, just as after
			// standard deserialization.
			SerializeContents(false, pers, false);
			((IDeserializationCallback)this).OnDeserialization(null);
		}

		public void Export(FileFormat format, string fileName)
		{
			// File.Create overwrites an existing file; the finally block closes the stream even
			// when the export throws.
			Stream stream = File.Create(fileName);
			try
			{
				Export(format, stream);

			}
			finally
			{
				stream.Close();
			}
		}

		public void Import(FileFormat format, string fileName)
		{
			// FileMode.Open fails if the file does not exist; FileShare.Read lets other readers
			// keep the file open.
			Stream stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			try
			{
				Import(format, stream);
			}
			finally
			{
				stream.Close();
			}
		}

		private void WriteFormat(FileFormat format, Stream stream)
		{
			IPersistBase pers;
			// Formats other than BinaryTemplate save defaultContents; BinaryTemplate saves only
			// templateFileContents.
			FileContents fileContents = defaultContents;
			switch (format)
			{
				case FileFormat.Binary:
					pers = new CompactPersister(stream);
					break;
				case FileFormat.BinaryTemplate:
					pers = new CompactPersister(stream);
					fileContents = templateFileContents;
					break;
				case FileFormat.Xml:
					pers = new XmlPersistWriter(stream, Culture);
					break;
				// Text, bitmap and metafile bypass the persister and return without calling
				// Export.
				case FileFormat.Text:
					ExportText(stream, Encoding.Unicode);
					return;
				case FileFormat.Bitmap:
					CreateBitmap(stream);
					return;
				case FileFormat.Metafile:
					CreateMetafile(stream);
					return;
				default:
					throw new InvalidEnumArgumentException("format", (int)format, typeof(FileFormat));
			}
			Export(pers, fileContents);
		}

		public void Import(FileFormat format, Stream stream)
		{
			IPersistBase pers;
			switch (format)
			{
				case FileFormat.Binary:
					pers = new BinaryPersistReader(stream);
					break;
				case FileFormat.BinaryTemplate:
					pers = new BinaryPersistReader(stream);
					// A template import marks the reader so that the objects it reads are created
					// as template objects.
					pers.Flags |= PersFlags.CreateTemplateObjects;
					break;
				case FileFormat.Xml:
					pers = new XmlPersistReader(stream, this, Culture);
					// XML reads are limited to defaultContents, the same sections a default XML
					// write produces.
					pers.FileContents = (int)defaultContents;
					break;
				case FileFormat.Text:
					TextReader textReader = new StreamReader(stream);
					try
					{
						// Assigning a TextProvider loads data from the reader; DataSource is set
						// back to null in the finally block, so the provider stays attached only
						// while the reader is open.
						DataSource = new TextProvider(textReader);
					}
					finally
					{
						textReader.Close();
						DataSource = null;
					}
					return;
				default:
					CultureInfo currentCulture = Culture;
					const string messageFormat = "Invalid format value ({0})";

					object[] args = new object[1];
					args[0] = format.ToString();
					// The message is formatted with the chart's Culture.
					throw new InvalidEnumArgumentException(string.Format(currentCulture, messageFormat, args));
			}
			Import(pers);
		}
		public void Export(Stream stream)
		{
			Export(FileFormat.Binary, stream);
		}
		public void Import(Stream stream)
		{
			Import(FileFormat.Binary, stream);
		}

		public void Reset()
		{
			// Reset update flags are applied before the import below, which runs over a fresh
			// PersistContext with a wide content mask and then OnDeserialization.
			this.ApplyUpdateFlags(UpdateFlags.Reset);

			PersistContext pers = new PersistContext(PersFlags.None);
			pers.SetContentMask(0xFFFFF);
			Import(pers);
			if (randomData != null)
			{
				randomData.Reset();
			}

			// The legend is forced visible and a full repaint with layout recalculation is
			// requested afterwards.
			LegendBox.Visible = true;

			ProcessRepaint(RepaintFlags.RepaintAll
				| RepaintFlags.RecalcLayout);
		}

		public Point MarkerToPixel(int series, int point)
		{
			// Layout is computed first so that scaleInfo holds the current gallery type and plot
			// geometry.
			PaintChartDefault();
			if ((this.scaleInfo.m_dwTypeProp & GalleryProp.Axis) == 0)
			{
				// Gallery types without axes have no marker coordinates, so Point.Empty is
				// returned.
				return Point.Empty;
			}
			SeriesMarkPainter engine2D = new SeriesMarkPainter(this, true, true);
			engine2D.m_gx = new GraphicsEx(null);
			engine2D.BeginMarkPaint(true);
			// Negative indices are clamped to 0, so MarkerToPixel(-3, -1) gives the marker of
			// series 0, point 0.
			engine2D.m_currentSeries = Math.Max(series, 0);
			engine2D.m_currentPoint = Math.Max(point, 0);
			engine2D.BeginLoop();
			// Clustered charts place series along clusters; other charts place them along sides.
			if (engine2D.IsFlag(AttributesFlags.Cluster))
			{
				engine2D.m_nSide = 0;
				engine2D.m_nCluster = engine2D.m_currentSeries;
			}
			else
			{
				engine2D.m_nSide = engine2D.m_currentSeries;
				engine2D.m_nCluster = 0;
			}
			// With painting off, PaintPoints only computes the marker position into m_p3DMarker,
			// which is then projected to a screen point.
			engine2D.m_bPaint = false;
			engine2D.PaintPoints(out int _, out int _);
			Point result = engine2D.m_engine3D.Project(ref engine2D.m_p3DMarker);
			engine2D.ReleaseResources();
			return result;
		}

		public void Paint(Graphics g, Rectangle r, PaintStyles paintFlags)
		{
			RefreshLayout(false, false, true);
			IGraphicsEx gx = new GraphicsEx(g);
			PaintBar paint = (PaintBar)paintFlags;
			paint |= PaintBar.Scaled;
			// When printing, r is converted from page to device coordinates and the page unit
			// switched to pixels, so the frame paints in printer pixels.
			if ((paintFlags & PaintStyles.Print) != 0)
			{
				Point[] pts = new Point[2]
				{
				new Point(r.X, r.Y),
				new Point(r.Right, r.Bottom)
				};
				g.TransformPoints(CoordinateSpace.Device, CoordinateSpace.Page, pts);
				r.X = pts[0].X;
				r.Y = pts[0].Y;
				r.Width = pts[1].X - pts[0].X;
				r.Height = pts[1].Y - pts[0].Y;
				g.PageUnit = GraphicsUnit.Pixel;
				// The printer DPI is kept in scaleInfo while painting and cleared afterwards; a
				// nonzero DPI adds NoFit.
				scaleInfo.m_nLogX = (short)g.DpiX;
				scaleInfo.m_nLogY = (short)g.DpiY;
				if (scaleInfo.m_nLogX != 0 || scaleInfo.m_nLogY != 0)
				{
					paint |= PaintBar.NoFit;
				}
			}
			frame.PaintToGraphics(gx, ref r, paint);
			scaleInfo.m_nLogY = 0;
			scaleInfo.m_nLogX = 0;
		}

		public void ZoomToPercentage(int percentage)
		{
			// Zoom is switched off first so PaintChartDefault measures the unzoomed chart
			// rectangle.
			Zoom = false;
			PaintChartDefault();
			Rectangle r = (Rectangle)scaleInfo.m_rcChart;
			// Example with a 400-pixel-wide chart: 200% gives factor -0.25, which shrinks r by 100
			// on each side to a centred 200-pixel area (twice the magnification). 50% gives 0.5
			// and grows it to 800. 100% gives 0 and leaves it unchanged.
			double factor = (100.0 / percentage - 1.0) / 2.0;
			r.Inflate((int)(r.Width * factor), (int)(r.Height * factor));
			Zoom = true;

			ZoomToRectangle(r.X, r.Y, r.Right, r.Bottom);
			PaintChartDefault();
		}

		private void RefreshLayout(bool activate, bool nagCheck, bool refreshBackground)
		{
			// The runtime flag is read before validation; with nagCheck, a flag that was already
			// set ends the method without activation.
			bool sizeValid = this.licenseInfo.HasRuntimeFlag();
			if (this.licenseInfo.ValidateComponent(nagCheck, this))
			{
				return;
			}
			if (nagCheck && sizeValid)
			{
				return;
			}
			// licenseInfo is replaced by an activated copy; afterwards either the background
			// banner is refreshed or the runtime mark is set, not both.
			this.licenseInfo = this.licenseInfo.GetActivatedCopy(true, activate);
			if (refreshBackground)
			{
				UpdateBackground();
				return;
			}
			this.licenseInfo.MarkRuntime();
		}

		internal void UpdateBackground()
		{
			ChartBannerAdornment back = (frame.Background as ChartBannerAdornment);
			// The banner adornment is attached only while the runtime flag is set and none is
			// present, and it is detached once the flag is cleared.
			if (this.licenseInfo.HasRuntimeFlag())
			{
				if (back == null)
				{
					back = new ChartBannerAdornment(this);
					back.Attach();
				}
			}
			else if (back != null)
			{
				back.Detach();
			}
		}

		internal int NagMessageHeight
		{
			get
			{
				// The height is 0 when there is no message or validation passes, otherwise a fixed
				// nonzero value.
				if (((ILicense)this.licenseInfo).Message == null)
				{
					return 0;
				}
				if (this.licenseInfo.ValidateComponent(true, this))
				{
					return 0;
				}
				return 15;
			}
		}

		Font IAmbientDisplay.AmbientFont
		{
			get
			{
				return Font;
			}
		}

		Color IAmbientDisplay.GetElementColor(ElementColor element)
		{
			switch (element)
			{
				case ElementColor.Background:
					// Each color wrapper defers to the palette when it is marked as coming from
					// ambient; otherwise its explicitly set color is returned.
					if (backColorAmbient.IsFromAmbient)
					{
						return chartPalette.GetElementColor(element);
					}
					return backColorAmbient.Get(this);
				case ElementColor.PlotArea:
					if (plotAreaColorAmbient.IsFromAmbient)
					{
						return chartPalette.GetElementColor(element);
					}
					return plotAreaColorAmbient.Get(this);
				case ElementColor.Text:
				case ElementColor.Title:
				case ElementColor.AxisText:
				case ElementColor.LegendText:
				case ElementColor.PointLabel:
					// All text-like elements share the foreground color setting.
					if (foreColorAmbient.IsFromAmbient)
					{
						return chartPalette.GetElementColor(element);
					}
					return foreColorAmbient.Get(this);
				default:
					return chartPalette.GetElementColor(element);
			}
		}

		void IAmbientDisplay.Repaint()
		{
			ProcessRepaint(RepaintFlags.Repaint);
		}

		int IAmbientDisplay.LogicalToPhysical(int value)
		{
			return scaleInfo.LogicalToPhysical(value);
		}

		void IFrameAmbient.UpdateMargin(RepaintFlags flags)
		{
			// Margin changes also invalidate the paint buffer so the cached image is redrawn.
			ProcessRepaint(flags | RepaintFlags.InvalidatePaintBuffer | RepaintFlags.Repaint);
		}

		void IFrameAmbient.GetMargins(ref Size topLeft, ref Size bottomRight)
		{
			scaleInfo.GetPlotAreaSize(ref topLeft, ref bottomRight);
		}

		bool IFrameAmbient.IsSerializing
		{
			get
			{
				return IsSerializing;
			}
		}

		void IAmbient.Repaint(RepaintFlags flags)
		{
			ProcessRepaint(flags);
		}

		void IAmbientDisplay.RecalcLayout()
		{
			ProcessRepaint(RepaintFlags.RecalcLayout | RepaintFlags.InvalidateLayout);
		}

		Color IAmbient.GetPaletteColor(int index)
		{
			return chartPalette.Colors[index];
		}

		Color IAmbient.GetDefaultSeriesColor(int index)
		{
			return chartPalette.GetSeriesColor(index);
		}

		CultureInfo IAmbient.Culture
		{
			get
			{
				return Culture;
			}
		}

		bool IAmbient.DesignMode
		{
			get
			{
				return IsDesignMode;
			}
		}

		string IAmbient.GetStringFromTable(string key)
		{
			return LookupString(key);
		}

		bool IAmbient.IsSeriesVisible(int index)
		{
			return GetSeriesAttributes(index).Visible;
		}

		bool IAmbient.IsSeriesStacked(int index)
		{
			SeriesAttributes seriesAttributes = GetSeriesAttributes(index);
			// A series whose gallery type cannot stack reports false whatever its Stacked setting.
			if ((seriesAttributes.TypeProp & GalleryProp.Stacked) == 0)
			{
				return false;
			}

			return seriesAttributes.Stacked;
		}

		void IAmbient.GetSeriesAxes(int index, out AxisX axisX, out AxisY axisY)
		{
			SeriesAttributes seriesAttributes = GetSeriesAttributes(index);

			axisX = seriesAttributes.AxisX;
			axisY = seriesAttributes.AxisY;
		}

		void IAmbient.ReplaceAxis(Axis oldAxis, Axis newAxis)
		{
			foreach (SeriesAttributes seriesAttributes in Series)
			{
				// X is checked before Y, so for each series at most one axis slot is replaced.
				if (seriesAttributes.AxisX == oldAxis)
				{
					seriesAttributes.AxisX = (AxisX)newAxis;
				}
				else if (seriesAttributes.AxisY == oldAxis)
				{
					seriesAttributes.AxisY = (AxisY)newAxis;
				}
			}

			// The global attributes are updated the same way so that new series pick up the
			// replacement.
			if (this.globalAttributes.AxisX == oldAxis)
			{
				this.globalAttributes.AxisX = (AxisX)newAxis;
			}
			else if (this.globalAttributes.AxisY == oldAxis)
			{
				this.globalAttributes.AxisY = (AxisY)newAxis;
			}
		}

		ICommand IAmbient.GetCommand(CommandId id)
		{
			// Command ids are converted to a Commands index by subtracting a fixed base.
			return ((ICommandCollection)Commands).GetCommandFromIndex((int)id - 29440);
		}

		ScaleInfoBase IAmbient.ScaleInfo
		{
			get
			{
				return scaleInfo;
			}
		}

		AttributesBase IAmbient.GlobalAttributes
		{
			get
			{
				return globalAttributes.Attributes;
			}
		}

		void IAmbient.PrepareGraphics(IGraphicsEx gx)
		{
			SmoothFlags smooth = this.smoothFlags;
			if (PaintUtils.IsHighContrastEnabled())
			{
				// High-contrast mode turns off graphics and text smoothing and keeps any other
				// smoothing flags.
				smooth &= ~(SmoothFlags.Graphics | SmoothFlags.Text);
			}
			gx.Smooth = smooth;
		}

		DravoTec.WinForms.Internal.Highlight.IHighlightManager IAmbient.HighlightManager
		{
			get
			{
				return highlightAttributes;
			}
		}
	}
}
