/*
 * Part of the Chart control that turns repaint requests into invalidation of the plot surface, the
 * docked bars and the control itself, and that keeps their double-buffering styles in step.
 * Callers pass RepaintFlags bits to ProcessRepaint, which lets ComputeRepaintFlags adjust them,
 * skips all work while a layout is pending, and then picks either the resize path or the plain
 * repaint path. The same class reads right-to-left and security state for message boxes, stores
 * the font and template, and lazily builds the shared point attributes used by galleries. It also
 * pairs highlight locks and answers data-binding queries by forwarding them to the plot surface
 * and the data provider.
 */
namespace DravoTec.WinForms
{
	using DravoTec.WinForms;
	using DravoTec.WinForms.Internal;
	using Microsoft.Win32;
	using System;
	using System.Security;
	using System.Security.Permissions;
	using System.IO;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using System.Runtime.Serialization;

	#region interactive data
	public partial class Chart
	{
		/// <summary>
		/// Single-bit repaint requests that callers OR together; ProcessRepaint tests each bit on
		/// its own, so one call can ask for several parts at once.
		/// </summary>
		private const RepaintFlags ResizeBarsRepaint = (RepaintFlags)0x10;
		private const RepaintFlags SurfaceRepaint = (RepaintFlags)0x20;
		private const RepaintFlags DataGridRepaint = (RepaintFlags)0x100;
		private const RepaintFlags LegendRepaint = (RepaintFlags)0x200;
		private const RepaintFlags ToolBarRepaint = (RepaintFlags)0x400;
		private const RepaintFlags BottomToolBarRepaint = (RepaintFlags)0x800;
		private const RepaintFlags ControlRepaint = (RepaintFlags)0x1000;
		private const RepaintFlags ControlOnlyRepaint = (RepaintFlags)0x2000;
		/// <summary>
		/// Covers four bits at once (0x10000 through 0x80000); any of them sends the flags on to
		/// RepaintChart.
		/// </summary>
		private const RepaintFlags ChartPartsRepaint = (RepaintFlags)0xF0000;
		private const RepaintFlags BarsRepaint = (RepaintFlags)0x100000;
		private const RepaintFlags ScaleLayoutPending = (RepaintFlags)0x4000000;

		/// <summary>
		/// Runs InitializeResources once, before any Chart is created or any static member is used.
		/// </summary>
		static Chart()
		{
			InitializeResources();
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		#region persistence
		internal void PersistComponent(IPersistBase persist, bool loading)
		{
		}

		internal void PersistNamed(bool loading, IPersistBase persist, string name, LicenseFlags flags)
		{
		}

		internal void PersistChild(bool loading, IPersistBase persist)
		{
		}
		#endregion persistence

		internal bool CanPaintWith(IGraphicsEx graphics)
		{
			return true;
		}

		internal void RefreshDesignState()
		{
		}

		internal void AttachLink(ILink link)
		{
		}

		internal void RaiseChangedByUser()
		{
			OnChangedByUser(new ChangedByUserEventArgs());
		}

		protected override Size DefaultSize
		{
			get { return new Size(DefaultWidth, DefaultHeight); }
		}

		/// <summary>
		/// Treats the navigation keys as input keys of the chart.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			// Comparing keyData exactly means a key with a modifier, such as Shift+Left, does not
			// match these cases and is left to the base result.
			if (base.IsInputKey(keyData))
				return true;
			// Marking these keys as input keys sends them to the chart's key events instead of
			// letting the form use them for focus navigation.
			switch (keyData)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.PageDown:
				case Keys.PageUp:
				case Keys.End:
					return true;
			}
			return keyData == Keys.Home;
		}

		#region Databinding
		#region Chart
		/// <summary>
		/// Refreshes the data provider when the binding context changes.
		/// </summary>
		protected override void OnBindingContextChanged(EventArgs e) 
		{
			// The provider is refreshed before the base raises BindingContextChanged, so handlers
			// of that event already see the new provider.
			DataSourceSettings settings = this.DataSourceSettings;
			settings.RefreshDataProvider();
			base.OnBindingContextChanged(e);
		}
		#endregion Chart

		#region internal
		internal System.Windows.Forms.MessageBoxOptions GetMessageBoxOptions()
		{
			try 
			{
				// Walks up the parent chain: Yes returns right-aligned RTL reading, No stops the
				// walk, and Inherit moves to the parent. A chain that is Inherit all the way to
				// the top, or a SecurityException while reading, yields no options (0).
				Control c = this;
				while (c != null)
				{
					RightToLeft rightToLeft = c.RightToLeft;
					if (rightToLeft == RightToLeft.Yes)
					{
						System.Windows.Forms.MessageBoxOptions options = MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading;
						return options;
					}
					else if (rightToLeft != RightToLeft.Inherit)
						break;
					c = c.Parent;
				}
			}
			catch (System.Security.SecurityException)
			{
			}
			return (MessageBoxOptions)0;
		}
		//////////////////////////////////////////////////////////////////////////////	
		/// <summary>
		/// shows a message box to indicate the error
		/// </summary>
		/// <param name="message"></param>
		/// <param name="caption"></param>
		internal void ShowMessage(string message, string caption)
		{
			// Always an error box with a single OK button, laid out right-to-left when the control
			// or its ancestors ask for it.
			MessageBox.Show(message,caption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, GetMessageBoxOptions());
		}

		//////////////////////////////////////////////////////////////////////////////	
		/// <summary>
		/// Indicates if access to unmanaged code has been allowed.
		/// </summary>
		/// <returns></returns>
		internal bool CheckUnmanagedPermission()
		{
			try
			{
				// The outcome of the demand is also kept in stateFlags, so the
				// UnmanagedCodeAllowed bit holds the latest check, whether it passed or failed.
				SecurityPermission permission = new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
				permission.Demand();
				stateFlags |= ChartStateFlags.UnmanagedCodeAllowed;
				return true;
			}
			catch (System.Security.SecurityException)
			{
				stateFlags &= ~ChartStateFlags.UnmanagedCodeAllowed;
				return false;
			}
		}
		#endregion internal
		#endregion Databinding

		protected override void OnHandleCreated(EventArgs e)
		{
			// Forces a first resize while the frame still has no size, so the layout exists before
			// handlers of HandleCreated run.
			if (!frame.HasSize)
				OnResize(e);
			base.OnHandleCreated(e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Once VisibilityTracked is set, bars are no longer told about visibility changes from
			// here.
			if ((stateFlags & ChartStateFlags.VisibilityTracked) != 0)
				return;
			frame.SendBarEvent(DravoTec.WinForms.Internal.BarEvent.ParentVisible, Visible);
			// A ControlRepaint still pending from an earlier request is finished by a layout as
			// soon as the chart becomes visible; RecalcLayout clears that bit.
			if (Visible && (scaleInfo.m_pendingUpdates & ControlRepaint) != 0)
				RecalcLayout(false);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			// In design mode the base is not called, so EnabledChanged is not raised and the
			// designer keeps the usual look.
			if (!IsDesignMode)
				base.OnEnabledChanged(e);
		}

		#region links
		void IContainerX.NavigateToHyperlink(ILink link, bool newWindow)
		{
		}

		string ILinkHost.ResolveUrl(string url)
		{
			return url;
		}

		string ILinkHost.GetCrossPostUrl(string url, string argument)
		{
			return null;
		}

		string ILinkHost.GetPostBackUrl(string argument, bool validate)
		{
			return null;
		}
		#endregion links

		void ISupportInitialize.BeginInit()
		{
			// Counts nested BeginInit/EndInit pairs; the count is back at zero only after the
			// outermost EndInit.
			initCount++;
		}

		void ISupportInitialize.EndInit()
		{
			initCount--;
		}

		public override Font Font
		{
			get
			{
				// A font set through this property or SetChartFont wins over the font inherited
				// from the parent.
				if (chartFont != null)
					return chartFont;
				return base.Font;
			}
			set
			{
				// The chart's own font is stored before the base setter raises its change
				// notifications.
				SetChartFont(value);
				base.Font = value;
			}
		}

		/// <summary>
		/// The chart settings as a base64 encoded binary template.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public string Template
		{
			get
			{
				// An unchanged chart gives null, so designers and bindings store nothing for it.
				if (!Dirty)
					return null;
				MemoryStream stream = new MemoryStream();
				// Exports the binary template into memory and base64-encodes the bytes; the setter
				// reverses this, decoding and then importing.
				Export(FileFormat.BinaryTemplate, stream);
				stream.Flush();
				byte[] buffer = stream.ToArray();
				string template = Convert.ToBase64String(buffer);
				stream.Close();
				return template;
			}
			set
			{
				// Null is ignored; a string that is not valid base64 makes
				// Convert.FromBase64String throw a FormatException before anything is imported.
				if (value == null)
					return;
				byte[] buffer = Convert.FromBase64String(value);
				MemoryStream stream = new MemoryStream(buffer);
				Import(FileFormat.BinaryTemplate, stream);
				stream.Close();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFont()
		{
			return (stateFlags & ChartStateFlags.FontSet) != 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ResetFont()
		{
			// Drops the chart font so the getter falls back to base.Font, clears FontSet so
			// ShouldSerializeFont returns false, and repaints the control together with its
			// children.
			PaintUtils.ReleaseFont(ref chartFont, true);
			stateFlags &= ~ChartStateFlags.FontSet;
			ProcessRepaint(ControlRepaint);
		}

		private void InitializeSurface()
		{
			BackColor = backColorAmbient.Get(this);
			// Opaque together with AllPaintingInWmPaint means the control paints its whole area
			// itself and skips background erasing.
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			hostSurface = new ChartSurface(this);
			Controls.Add(hostSurface);
		}

		private void UpdatePlotSurfaceHost(bool removeOnly)
		{
			// Clears the frame's contents except hostSurface; unless removeOnly is true, the
			// surface is then added back as a child control.
			if (frame != null)
				frame.DeleteAll(removeOnly, hostSurface);
			if (!removeOnly)
				Controls.Add(hostSurface);
		}

		/// <summary>
		/// Invalidates and repaints the parts of the chart named by the flags.
		/// </summary>
		internal void ProcessRepaint(RepaintFlags flags)
		{
			// flags is passed by ref, so every test below sees the set as ComputeRepaintFlags
			// leaves it.
			ComputeRepaintFlags(ref flags);
			if ((stateFlags & ChartStateFlags.LayoutPending) != 0)
				return;

			// Example for ResizeBarsRepaint|SurfaceRepaint (0x30): the surface and its children
			// are invalidated, sizeChanged is 1, and both the legend and the data grid get
			// SizeChanged(1), because SurfaceRepaint is in each of their masks.
			bool invalidateSurface = (flags & SurfaceRepaint) != 0;
			if ((flags & ResizeBarsRepaint) != 0)
			{
				int sizeChanged = invalidateSurface ? 1 : 0;
				if (hostSurface != null && invalidateSurface)
					hostSurface.Invalidate(true);
				if ((flags & (BarsRepaint | LegendRepaint | SurfaceRepaint)) != 0 && legendBox != null)
					((IDockableBar)legendBox).BarEvent(DravoTec.WinForms.Internal.BarEvent.SizeChanged, sizeChanged);
				if ((flags & (BarsRepaint | DataGridRepaint | SurfaceRepaint)) != 0 && dataGrid != null)
					((IDockableBar)dataGrid).BarEvent(DravoTec.WinForms.Internal.BarEvent.SizeChanged, sizeChanged);
			}
			else
			{
				// The IgnoreInvalDraw scale flag stops surface invalidation on this path only; the
				// resize path ignores it.
				if (invalidateSurface && hostSurface != null && (scaleInfo.m_flags & ScaleFlags.IgnoreInvalDraw) == 0)
					hostSurface.Invalidate();

				// With both the surface and bars requested, a single Repaint event reaches every
				// bar through the frame; otherwise each bar repaints only if its own bit is set
				// and it exists.
				if (invalidateSurface && (flags & BarsRepaint) != 0)
				{
					if (frame != null)
						frame.SendBarEvent(DravoTec.WinForms.Internal.BarEvent.Repaint, null);
				}
				else
				{
					if ((flags & LegendRepaint) != 0 && legendBox != null)
						legendBox.Repaint();
					if ((flags & DataGridRepaint) != 0 && dataGrid != null)
						dataGrid.Repaint();
					if ((flags & ToolBarRepaint) != 0 && toolBar != null)
						toolBar.Repaint();
					if ((flags & BottomToolBarRepaint) != 0 && bottomToolBar != null)
						bottomToolBar.Repaint();
				}

				// Invalidates this control without its children; ControlRepaint below includes the
				// children.
				if ((flags & ControlOnlyRepaint) != 0)
					Invalidate();
			}

			// These two checks run after either branch.
			if ((flags & ControlRepaint) != 0)
				Invalidate(true);
			if ((flags & ChartPartsRepaint) != 0)
				RepaintChart(flags);
		}

		private void UpdateDoubleBuffer()
		{
			bool doubleBuffer;
			// Double buffering is on only with the DoubleBuffer style. When a border exists, one
			// bit of its Flags decides; with no border the style alone decides.
			if ((chartStyles & ChartStyles.DoubleBuffer) != 0)
			{
				DravoTec.WinForms.Internal.IAdornment border = frame.Border;
				if (border == null)
					doubleBuffer = true;
				else
					doubleBuffer = ((int)border.Flags & 0x10) != 0;
			}
			else
				doubleBuffer = false;
			SetStyle(ControlStyles.OptimizedDoubleBuffer, doubleBuffer);
		}

		private void ApplyDoubleBuffering()
		{
			bool doubleBuffer = (chartStyles & ChartStyles.DoubleBuffer) != 0;
			// The surface is double-buffered only when the image is not cached. The bars and the
			// control itself then get their settings separately.
			hostSurface.SetControlStyle(ControlStyles.OptimizedDoubleBuffer, doubleBuffer && !HasChartStyles(ChartStyles.CacheImage));
			frame.SendBarEvent(DravoTec.WinForms.Internal.BarEvent.SetDoubleBuffer, doubleBuffer);
			UpdateDoubleBuffer();
		}

		private bool InteractiveImage
		{
			get { return false; }
		}

		private void RecalcLayout(bool fullLayout)
		{
			scaleInfo.Refresh();
			// Clearing these bits stops OnVisibleChanged from running the same layout again.
			scaleInfo.m_pendingUpdates &= ~(ScaleLayoutPending | ControlRepaint);
			LayoutFlag layoutFlags = LayoutFlag.Interactive;
			// With the runtime license flag set, layout skips the bars.
			if (licenseInfo.HasRuntimeFlag())
				layoutFlags |= LayoutFlag.IgnoreBars;
			if (fullLayout)
				layoutFlags |= LayoutFlag.FullLayout;
			frame.RecalcLayout(null, layoutFlags);
		}

		private Rectangle GetPlotBounds()
		{
			return hostSurface.ClientRectangle;
		}

		internal string GetInfoString(string text, HitType hitType, int x, int y, GetInfoStringFlag flags)
		{
			return GetInfoString(text, hitType, x, y, flags, null);
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal ChartSurface DrawWindow
		{
			get { return hostSurface; }
		}

		/// <summary>
		/// Returns the shared point attributes used by the given gallery.
		/// </summary>
		internal static DravoTec.WinForms.PointAttributes ResolvePointAttributes(Gallery gallery, object chartManager)
		{
			bool isChartHighlightable;
			DravoTec.WinForms.Internal.Highlight.IHighlightManager manager;
			switch (gallery)
			{
				case Gallery.Lines:
					// Built on first use with a 2-pixel line and 4-pixel markers, then shared by
					// every caller; changes to the returned object affect all of them.
					if (DefaultBarPoint == null)
					{
						DefaultBarPoint = new PointAttributes();
						DefaultBarPoint.Line.Width = 2;
						DefaultBarPoint.MarkerSize = 4;
					}
					return DefaultBarPoint;
				case Gallery.Bar:
					if (DefaultLinePoint == null)
						DefaultLinePoint = new PointAttributes();
					return DefaultLinePoint;
				case Gallery.Pie:
					isChartHighlightable = false;
					// Pie charts whose manager can highlight series get 2-pixel borders. Others,
					// including a null or non-manager argument, get 2-pixel borders also drawn
					// between segments.
					manager = chartManager as DravoTec.WinForms.Internal.Highlight.IHighlightManager;
					if (manager != null)
						isChartHighlightable = manager.CanHighlight(DravoTec.WinForms.Internal.Highlight.HighlightType.Series, new DravoTec.WinForms.Internal.Highlight.SeriesPointInfo()) != DravoTec.WinForms.Internal.Highlight.Highlightable.No;
					if (isChartHighlightable)
					{
						if (BorderPointAttributes == null)
						{
							BorderPointAttributes = new PointAttributes();
							BorderPointAttributes.Border.Width = 2;
						}
						return BorderPointAttributes;
					}
					if (AreaPointAttributes == null)
					{
						AreaPointAttributes = new PointAttributes();
						AreaPointAttributes.Border.BetweenSegments = true;
						AreaPointAttributes.Border.Width = 2;
					}
					return AreaPointAttributes;
				case Gallery.Area:
				case Gallery.Scatter:
					// Area, Scatter and any other gallery get null.
					break;
			}
			return null;
		}

		///////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Highlights the specified uielement and locks the highlight on it.
		/// </summary>
		/// <param name="uiElement"></param>
		internal void HighlightObject(DravoTec.WinForms.Internal.IUIObject uiElement)
		{
			DravoTec.WinForms.Internal.Highlight.IHighlightManager manager = highlightAttributes;
			// Shows the highlight, raises the manager's lock count by one and suspends commands,
			// so the highlight stays put until ClearHighlightLock runs.
			manager.ShowHighlightedObject(uiElement, System.Windows.Forms.MouseButtons.Right);
			highlightActive = true;
			manager.Lock(1);
			commandHandler.commandsSuspended = true;
		}

		////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Releases the highlight lock set by HighlightObject and optionally clears the highlight.
		/// </summary>
		internal void ClearHighlightLock(bool clear)
		{
			DravoTec.WinForms.Internal.Highlight.IHighlightManager manager;
			// The highlightActive check makes repeated calls safe, since only one Lock(-1) is
			// paired with each HighlightObject.
			if (!highlightActive)
				return;
			highlightActive = false;
			manager = highlightAttributes;
			manager.Lock(-1);
			if (clear)
				manager.ClearHighlight(null);
		}

		/// <summary>
		/// Gets a IGraphicsEx inteface on this chart
		/// </summary>
		/// <returns></returns>
		private DravoTec.WinForms.Internal.IGraphicsEx CreateGraphicsEx()
		{
			return new DravoTec.WinForms.Internal.GraphicsEx(CreateGraphics());
		}
		
		//////////////////////////////////////////////////////////////////////////////
		private Color DefaultPageColor
		{
			get
			{
				Color col = Color.White;
				try
				{
					// Falls back to white when there is no parent, or when reading the parent
					// raises a SecurityException.
					if (Parent != null)
						col = this.Parent.BackColor;
					else
						col = Color.White;
				}
				catch (System.Security.SecurityException)
				{
					col = Color.White;
				}
				return col;
			}
		}

		void IAmbientDisplay.ShowContextMenu(System.Drawing.Point point, DravoTec.WinForms.Internal.IUIObject uiObj, bool popup)
		{ hostSurface.ShowContextMenu(point, uiObj, popup); }

		void IAmbient.SetFocus()
		{ Focus(); }
		
		//////////////////////////////////////////////////////////////////////////////
		#region IDataAmbient Members
		void DravoTec.WinForms.Internal.IDataAmbient.InvalidatePoint(int index, DravoTec.WinForms.Internal.GalleryProp iProp, bool doInvalidate, bool doLayout, int layoutFlags)
		{ 
			// The data grid is repainted only while it is visible, so it shows the changed point
			// too.
			hostSurface.InvalidateSeries(index, iProp, doInvalidate, doLayout, layoutFlags); 
			if (CommandBuilder.IsBarVisible(dataGrid))
				dataGrid.Repaint();
		}

		void DravoTec.WinForms.Internal.IDataAmbient.ScrollPlotArea(int delta, bool horz, bool doRepaint) 
		{ hostSurface.InvalidateElement(delta, horz, doRepaint); }

		System.ComponentModel.PropertyDescriptorCollection DravoTec.WinForms.Internal.IDataAmbient.GetCurrentDataSourceColumns()
		{ 
			DravoTec.WinForms.Internal.IDataProvider provider;
			// Null means no data source; an empty collection means a data source exists but no
			// provider could be resolved for it.
			if (DataSource == null)
				return null;
			provider = this.DataSourceSettings.ResolveDataProvider();
			if (provider == null)
				return new System.ComponentModel.PropertyDescriptorCollection(new PropertyDescriptor[]{});
			return provider.GetItemProperties();
		}
		#endregion IDataAmbient Members
	}
	#endregion interactive data
}
