/*
 * Saves and loads the chart's state through an IPersistBase stream, and rewires the chart after
 * .NET deserialization. SerializeContents handles both directions with one code path chosen by
 * Store. Each field is assigned the return value of DBase.Serialize, and a FileContents mask
 * decides which sections run. Template streams skip the header, the license, the string table and
 * the data. OnDeserialization then reconnects the children to this chart, reattaches adornment
 * hosts and extensions, and repaints. The IAdornmentHost members draw the top embedded title into
 * the adornment area and paint its background from the frame.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;

#pragma warning restore 1591

namespace DravoTec.WinForms
{
	public partial class Chart : Control, IDeserializationCallback, IFrameClient, IAdornmentHost, IContainerX, IDualData, IDataAmbient, IPaintDCHost, IPersistable, ISerializable, ISupportInitialize, IChartHost
	{
		#region IAdornmentHost Interface (a->c)

		/// <summary>
		/// If no title matches, this returns before the frame is told anything. With a graphics
		/// object the title is drawn and flagged Drawn. Without one it is only flagged Pending. In
		/// both cases it is registered with frame.AddObjectToShow.
		/// </summary>
		void IAdornmentHost.DrawElement(IGraphicsEx g, AdornmentElement element, ref Rectangle r)
		{
			Title title = FindTitle(element);
			if (title == null)
				return;

			if (g != null)
			{
				SeriesMarkPainter dc = new SeriesMarkPainter(g);
				title.DrawLayout(dc, null, ref r, true, HighlightState.Normal);
				title.Flags |= TitleFlags.Drawn;
			}
			else
			{
				title.Flags |= TitleFlags.Pending;
			}
			frame.AddObjectToShow(title);
		}

		/// <summary>
		/// The dock mask is not used. The background comes from frame.Background with BackColor as
		/// the base colour, and nothing is painted while frame is null.
		/// </summary>
		void IAdornmentHost.PaintBackground(ref PaintInfo pi, ref Rectangle rect, DockBorder mask)
		{
			if (frame != null)
				PaintUtils.DrawAdornmentCore(ref pi, ref rect, frame.Background, BackColor);
		}

		#endregion //IAdornmentHost Interface (a->c)
		#region internal methods (a->c)

		IFrameAmbient IAdornmentHost.FrameAmbient
		{
			get { return this; }
		}

		/// <summary>
		/// Only the element value 0 maps to a title: the embedded title docked at the top. Any
		/// other element, or a missing titles collection, yields null.
		/// </summary>
		private Title FindTitle(AdornmentElement element)
		{
			if (titles == null)
				return null;

			if (element != (AdornmentElement)0)
				return null;

			DockArea area = DockArea.Top;
			return titles.Find(area, TitleFlags.Embedded);
		}
		#endregion //internal methods (a->c)

		#region public methods

		/// <summary>
		/// Order matters here. globalAttributes is bound first so that ComputeHorizontal sees this
		/// chart. The ambient is then pushed into every child collection before data compaction,
		/// extensions and layout depend on it. The repaint comes last, once all wiring is in place.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			globalAttributes.BindChart(this);
			scaleInfo.m_bHorizontal = globalAttributes.ComputeHorizontal();

			((IAmbient)this).ReloadLegendBox();
			
			AmbientUtils.SetAmbient(titles, this);
			AmbientUtils.SetAmbient(dataValues, this);
			AmbientUtils.SetAmbient(seriesAttributes, this);
			AmbientUtils.SetAmbient(pointAttributes, this);
			AmbientUtils.SetAmbient(printer, this);
			AmbientUtils.SetAmbient(conditionalAttributes, this);
			AmbientUtils.SetAmbient(panes, this);
			AmbientUtils.SetAmbient(xAxes, this);
			AmbientUtils.SetAmbient(dataGrid, this);
			AmbientUtils.SetAmbient(legendBox, this);
			AmbientUtils.SetAmbient(toolBar, this);
			AmbientUtils.SetAmbient(bottomToolBar, this);
			AmbientUtils.SetAmbient(margins, this);
			AmbientUtils.SetAmbient(attributes3D, this);

			// The stored CompactedBy factor is reapplied to the data. A factor of zero means no
			// compaction was in effect.
			if (dataValues.CompactedBy != 0d)
				dataValues.Compact(dataValues.CompactedBy);
			
			// Because Border and Background siblings are live objects they have to be manually reattached.
			this.SetAdornmentHost(adornment);
			this.SetAdornmentHost(frame.Border);
			this.SetAdornmentHost(frame.Background);

			if (dataSourceSettings != null)
				dataSourceSettings.AssignChart(this);

			if (personalizeAttributes != null)
				personalizeAttributes.AttachChart(this);

			AttachExtensions();
			ApplyDoubleBuffering();
			ApplyLayoutChanges();
	
			if (conditionalAttributes != null)
				conditionalAttributes.Recalculate();

			// Requests a repaint with a fixed combination of RepaintFlags.
			ProcessRepaint((RepaintFlags)6230271);
		}
		#endregion //public methods

		#region innaccessible methods (a->c)

		private void SetAdornmentHost(IAdornment adornment)
		{
			if (adornment != null)
				adornment.Host = this;
		}

		void IPersistable.Serialize(bool Store, IPersistBase DBase)
		{
			SerializeContents(Store, DBase, true);
		}

		private void SerializeContents(bool Store, IPersistBase DBase, bool bAllowed)
		{
			// build starts as the current format build. A store writes 3. A load replaces it with
			// the file's value, rejects anything above 3, and the result then gates the Zoom
			// entry.
			int build = 3;
			// Bit 2 of DBase.Flags marks a template. For a template, style flags are also stored
			// bit by bit under their own names.
			bool isTemplate = ((int)DBase.Flags & 2) != 0;
			// A bad header throws here, before layout is suspended, so the frame's IgnoreLayout
			// counter is left untouched.
			if (!DBase.Start(scaleInfo, "CFX7", PersFlags.None))
				throw new FormatException(this.LookupString("InvalidFile"));

			PersistChild(Store, DBase);
			// Layout is suspended while sections are read or written. The matching decrement sits
			// in the finally block at the end of the method.
			frame.IgnoreLayout += 1;
			try
			{
			ResetExtensions();

			// For templates, the mask already on DBase decides which sections run, because the
			// mask is only read from or written to non-template streams.
			FileContents contents = (FileContents)DBase.FileContents;

			if (!isTemplate)
			{
				DBase.Serialize("_Build", ref build, build);
				if (build > 3)
					throw new FormatException(this.LookupString("InvalidFile"));

				DBase.Serialize("CodePage", ref codePage, 0);
				// On load, the mask read from the file is pushed back into DBase so later readers
				// see the same sections.
				contents = (FileContents)DBase.Serialize((string)null, contents, contents);
				if (!Store)
					DBase.FileContents = (int)contents;

				if (Store)
				{
					// Before writing, bits 0xE0 are cleared and Saved is set, so the stored flags
					// describe a saved chart.
					stateFlags &= ~(ChartStateFlags)0xE0;
					stateFlags |= ChartStateFlags.Saved;
				}

				ChartStateFlags storedFlags = (ChartStateFlags)DBase.Serialize("InternalFlags", stateFlags, stateFlags);
				if (!Store)
				{
					// On load, bits 0xE0 of the stored flags go into DBase.Flags. The state keeps
					// the file's low 16 bits and the current bits 16 to 30. For example, a current
					// value of 0x00010000 and a file value of 0x0021 give 0x00010021.
					DBase.Flags |= (PersFlags)((int)storedFlags & 0xE0);
					stateFlags = storedFlags & (ChartStateFlags)0xFFFF | stateFlags & (ChartStateFlags)0x7FFF0000;
				}
			}

			// Templates also get FileVersion 3, since build is never read from them.
			DBase.FileVersion = build;

			if ((contents & FileContents.License) != 0)
			{
				if (!isTemplate)
					SerializeLicense(Store, DBase);
			}

			if ((contents & FileContents.General) != 0)
			{
				smoothFlags = (SmoothFlags)DBase.Serialize("Antialiasing", smoothFlags, (SmoothFlags)11);
				templateFileContents = (FileContents)DBase.Serialize("TemplateMask", templateFileContents, FileContents.Template);
				margins = (Margins)DBase.Serialize("Margins", margins, "Margins", ObjFlags.TypeName);
				attributes3D = (Attributes3D)DBase.Serialize("View3D", attributes3D, "Attributes3D", ObjFlags.None);
				axesStyle = (AxesStyle)DBase.Serialize("AxesStyle", axesStyle, AxesStyle.FlatFrame);
				SerializeStyleFlags(Store, DBase, isTemplate);
				DBase.Serialize("ToolTipFormat", ref fileName);
				personalizeAttributes = (PersonalizeAttributes)DBase.Serialize("Personalize", personalizeAttributes, "PersonalizeAttributes", ObjFlags.None);

				if (!isTemplate)
					SerializeStringTable(Store, DBase);

				cultureAmbient.Serialize("Culture", Store, DBase);
				highlightAttributes = (HighlightAttributes)DBase.Serialize("Highlight", highlightAttributes, "HighlightAttributes", ObjFlags.ModeUseChild);
			}

			if ((contents & FileContents.ColorsAndStyles) != 0)
			{
				backColorAmbient.Serialize("BackColor", Store, DBase);
				plotAreaColorAmbient.Serialize("PlotAreaColor", Store, DBase);
				foreColorAmbient.Serialize("ForeColor", Store, DBase);
				DBase.Serialize("PageColor", ref pageColor);
				// The adornment object is replaced on load. Its host is set again in
				// OnDeserialization.
				adornment = (IAdornment)DBase.Serialize("InsideBackObject", adornment, (string)null, ObjFlags.Expanded);
			}

			if ((contents & FileContents.Fonts) != 0)
			{
				DBase.Serialize("Font", ref chartFont);
			}

			if ((contents & FileContents.Data) != 0)
			{
				if (!isTemplate)
				{
					// On load, activeDataValues is pointed at the loaded values and randomData is
					// attached to them. scaleInfo.LoadData runs after both a store and a load.
					dataValues = (DataValues)DBase.Serialize("Data", dataValues, "DataValues", ObjFlags.None);
					randomData = (RandomData)DBase.Serialize("RandomData", randomData, "RandomData", ObjFlags.None);
					if (!Store)
					{
						activeDataValues = dataValues;
						if (randomData != null)
							randomData.Attach(dataValues);
					}
					scaleInfo.LoadData();
				}
			}

			panes = (PaneCollection)DBase.Serialize("Panes", panes, "PaneCollection", ObjFlags.ModeUseChild | ObjFlags.ModePointer);
			xAxes = (AxisXCollection)DBase.Serialize("AxesX", xAxes, "AxisXCollection", ObjFlags.ModeUseChild | ObjFlags.ModePointer);

			if ((contents & FileContents.ScrollZoomInfo) != 0)
			{
				// Files with a build below 2 carry no Zoom entry, so it is skipped for them.
				if (build >= 2)
					DBase.Serialize("Zoom", ref isUpdating, false);
			}

			conditionalAttributes = (ConditionalAttributesCollection)DBase.Serialize("ConditionalAttributes", conditionalAttributes, "ConditionalAttributesCollection", ObjFlags.ModePointer);

			// A load with bit 1 of DBase.Flags clear reinitialises globalAttributes with this
			// chart's ambient before the AllSeries entry is read into it.
			if (!Store && ((int)DBase.Flags & 1) == 0)
			{
				PaintUtils.DoNothing(globalAttributes);
				globalAttributes.InitializeAmbient(this);
			}

			globalAttributes = (GlobalAttributes)DBase.Serialize("AllSeries", globalAttributes, "GlobalAttributes", ObjFlags.None);

			if ((contents & FileContents.SeriesAttributes) != 0)
			{
				// On load, an empty collection is created and synced with the active data when
				// none exists and the stream can supply series, so the Serialize call has an
				// object to fill.
				if (!Store && seriesAttributes == null && DBase.CanSerialize("series"))
				{
					seriesAttributes = new SeriesAttributesCollection(this);
					seriesAttributes.SyncWithData(activeDataValues);
				}
				seriesAttributes = (SeriesAttributesCollection)DBase.Serialize("Series", seriesAttributes, "SeriesAttributesCollection", ObjFlags.ModePointer);
			}

			if ((contents & FileContents.PerPointAttributes) != 0)
			{
				// Per-point attributes are persisted only when there are no conditional
				// attributes. A load that has conditional attributes clears pointAttributes, so
				// the two never coexist.
				if (conditionalAttributes == null)
				{
					if (!Store && pointAttributes == null && DBase.CanSerialize("Points"))
						pointAttributes = new PointAttributesCollection(this);
					pointAttributes = (PointAttributesCollection)DBase.Serialize("Points", pointAttributes, "PointAttributesCollection", ObjFlags.ModePointer);
				}
				else if (!Store)
				{
					pointAttributes = null;
				}
			}

			if ((contents & FileContents.Titles) != 0)
			{
				titles = (TitleCollection)DBase.Serialize("Titles", titles, "TitleCollection", ObjFlags.ModePointer);
			}

			// The palette is a second ColorsAndStyles step, run after titles rather than with the
			// colours above.
			if ((contents & FileContents.ColorsAndStyles) != 0)
			{
				SerializePalette(Store, DBase, isTemplate);
			}

			if ((contents & FileContents.PrinterInfo) != 0)
			{
				printer = (Printer)DBase.Serialize("Printer", printer, "Printer", ObjFlags.None);
			}

			if ((contents & FileContents.Extensions) != 0)
			{
				// The ReuseExtensions bit of the mask is passed through to decide how extensions
				// are handled.
				SerializeExtensions(Store, DBase, (contents & FileContents.ReuseExtensions) != 0);
			}

			if ((contents & FileContents.DockableBars) != 0)
			{
				SerializeLayout(Store, DBase, isTemplate);
			}

			if ((contents & FileContents.DataBind) != 0)
			{
				dataSourceSettings = (DataSourceSettings)DBase.Serialize("DataSourceSettings", dataSourceSettings, "DataSourceSettings", ObjFlags.None);
			}

			if ((contents & FileContents.Internet) != 0)
				PersistComponent(DBase, Store);

			}
			catch
			{
				// On any failure, extensions are reattached and the gallery reactivated before
				// rethrowing, so the chart is not left detached.
				AttachExtensions();
				throw;
			}
			finally
			{
				// DBase is disposed here and must not be used after this method returns. Extensions
				// are reattached only after a store or a failure; on a load OnDeserialization reattaches them.
				frame.IgnoreLayout -= 1;
				((IDisposable)DBase).Dispose();
			}

			if (Store)
				AttachExtensions();
		}

		/// <summary>
		/// Marks the chart as Loading, deactivates the current gallery and detaches extensions.
		/// AttachExtensions undoes these steps in reverse order.
		/// </summary>
		private void ResetExtensions()
		{
			stateFlags |= ChartStateFlags.Loading;
			globalAttributes.ActivateCurrentGallery(false);

			if (extensions != null)
			{
				extensions.AttachToChart(null);
			}
		}

		/// <summary>
		/// Clears state bit 0x800000, attaches extensions to this chart, then reactivates the
		/// current gallery.
		/// </summary>
		private void AttachExtensions()
		{
			stateFlags &= ~(ChartStateFlags)0x800000;

			if (extensions != null)
			{
				extensions.AttachToChart(this);
			}

			globalAttributes.ActivateCurrentGallery(true);
		}

		/// <summary>
		/// The license key and runtime flags are written under empty entry names. Only on load are
		/// the read values handed to PersistNamed.
		/// </summary>
		private void SerializeLicense(bool Store, IPersistBase DBase)
		{
			String license = this.licenseInfo.LicenseKey;
			DBase.Serialize("", ref license);
			LicenseFlags licenseType = licenseInfo.GetRuntimeFlags();
			licenseType = (LicenseFlags)DBase.Serialize("", licenseType, (LicenseFlags)0);

			if (!Store)
				PersistNamed(Store, DBase, license, licenseType);
		}

		/// <summary>
		/// Template streams store each allowed-change and style bit as its own named entry through
		/// PaintUtils.SerializeFlags. Other streams store the whole AllowChanges and ChartStyles
		/// values. allowedChanges takes the returned value in both directions, while styles are
		/// applied through SetChartStyles only on load.
		/// </summary>
		private void SerializeStyleFlags(bool Store, IPersistBase DBase, bool bTemplate)
		{
			ChartStyles tempStyle = this.chartStyles;

			if (bTemplate)
			{
				uint tempAllowChanges = (uint)this.allowedChanges;

				// Serialize them flags
				tempAllowChanges = PaintUtils.SerializeFlags(DBase, "AllowDrag",
									  tempAllowChanges,
									  (uint)AllowChanges.AllowDrag,
									  false/* overrideTable */,
									  true);
				
				this.allowedChanges = (AllowChanges)tempAllowChanges;

				uint tempStyleFlags = (uint)tempStyle;

				// Serialize them flags
				tempStyleFlags = PaintUtils.SerializeFlags(DBase, "CrossHairs",
									   tempStyleFlags,
									   (uint)ChartStyles.Crosshairs,
									   false/* overrideTable */,
									   true);
				
				tempStyleFlags = PaintUtils.SerializeFlags(DBase, "ContextMenus",
									   tempStyleFlags,
									   262144u,
									   true/* overrideTable */,
									   true);

				tempStyleFlags = PaintUtils.SerializeFlags(DBase, "ToolTips",
									   tempStyleFlags,
									   (uint)ChartStyles.ToolTips,
									   true/* overrideTable */,
									   true);

				tempStyleFlags = PaintUtils.SerializeFlags(DBase, "Monochrome",
									   tempStyleFlags,
									   (uint)ChartStyles.Monochrome,
									   false/* overrideTable */,
									   true);

				tempStyle = (ChartStyles)tempStyleFlags;
			}
			else
			{
				this.allowedChanges = (AllowChanges)DBase.Serialize("AllowChanges", this.allowedChanges, AllowChanges.Default);
				tempStyle = (ChartStyles)DBase.Serialize("ExtraStyle", this.chartStyles, ChartStyles.Default);
			}

			if (!Store)
				SetChartStyles(tempStyle);
		}

		/// <summary>
		/// A boolean marks whether a table exists, so a null messageTable stores only false. On
		/// store, each key is followed by its value. On load, pairs are read until a null or empty
		/// key, and each pair goes to SetMessageText. For example, a table {A: x} is written as Key
		/// A, Value x, Key empty.
		/// </summary>
		private void SerializeStringTable(bool Store, IPersistBase DBase)
		{
			bool localized = !(messageTable == null);
			DBase.Serialize("StringTable", ref localized, false);
			if (!localized)
				return;

			if (Store)
			{
				string key = string.Empty;
				foreach (string item in messageTable.Keys)
				{
					key = item;
					DBase.Serialize("Key", ref key);
					key = (string)messageTable[item];
					DBase.Serialize("Value", ref key);
				}
				key = string.Empty;
				DBase.Serialize("Key", ref key); // Terminator key value is empty.
			}
			else
			{
				string value = string.Empty;
				string key = string.Empty;
				while (true)
				{
					DBase.Serialize("Key", ref key);
					if (key == null || key.Length == 0)
						return;

					DBase.Serialize("Value", ref value);
					SetMessageText(key, value);
				}
			}
		}
		#endregion //innaccessible methods (a->c)
	}
}
