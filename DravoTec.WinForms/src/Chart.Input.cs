/*
 * Handles the Chart control's input, painting, lifecycle and export. It implements the host
 * interfaces that the internal frame, adornment and container parts call to ask for repaints,
 * invalidation or layout. It turns WinForms keyboard, wheel, focus and resize events into axis
 * scrolling or repaint requests. Most paths end in ProcessRepaint with a RepaintFlags value, and
 * OnPaint later carries out any pending layout before painting the frame. Keyboard and focus
 * events go to the extension services first, which can consume them, and hit-test mouse events
 * reach subscribers only while AllowEvents is set.
 */
namespace DravoTec.WinForms
{
	using DravoTec.WinForms.Internal;
	using DravoTec.WinForms.Internal.Highlight;
	using DravoTec.WinForms.Internal.UI;
	using System;
	using System.Drawing;
	using System.IO;
	using System.ComponentModel;
	using System.Drawing.Imaging;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using System.Text;
	using System.Windows.Forms;

	public partial class Chart : Control, 
		IFrameClient,
		IAdornmentHost,
		IContainerX,
		IDualData,
		IDataAmbient,
		IPaintDCHost,
		IPersistable,
		ISerializable,
		IDeserializationCallback,
		ISupportInitialize,
		IChartHost
	{
		/// <summary>
		/// Returns null when no data provider recognises the source; otherwise the provider's item
		/// property descriptors describe its columns.
		/// </summary>
		PropertyDescriptorCollection IDataAmbient.GetDataSourceColumns(object dataSource)
		{
			IDataProvider provider = DataSourceSettings.DetectDataProvider(dataSource, this);
			if (provider == null)
				return null;
			return provider.GetItemProperties();
		}

		void IAdornmentHost.OnAdornmentDirty(bool layout, bool rebind)
		{
			// Picks the smallest repaint that covers the request: without a layout change only a
			// redraw; with layout a recalculation; with layout and rebind the data is also
			// prepared again.
			ProcessRepaint(layout ? (rebind ? RepaintFlags.PerformDataPrepareAndRedrawAll : RepaintFlags.ReCalcLayout) : RepaintFlags.PerformRedraw);
		}

		void IAdornmentHost.RecalcLayout(bool rebind)
		{
			ProcessRepaint(rebind ? RepaintFlags.PerformDataPrepareAndRedrawAll : RepaintFlags.ReCalcLayout);
		}

		System.Drawing.Graphics IContainerX.CreateGraphics() =>
			hostSurface?.CreateGraphics();

		void IContainerX.Invalidate(Rectangle area)
		{
			// While IgnoreInvalDraw is set the request is dropped entirely, including the
			// pending-update bit below.
			if ((scaleInfo.m_flags & ScaleFlags.IgnoreInvalDraw) != 0)
				return;
			// An empty rectangle stands for the whole host surface.
			if (area.IsEmpty)
				hostSurface.Invalidate();
			else
				hostSurface.Invalidate(area);
			// The bit is ORed in, so updates that were already pending are kept.
			scaleInfo.m_pendingUpdates |= (RepaintFlags)0x20;
		}

		object IContainerX.Window => hostSurface;

		void IFrameClient.LayoutClient(BarLayoutEventArgs args, LayoutClientState ls)
		{
			// In the Layout state the host surface moves to the rectangle the frame assigned. In
			// PreLayoutPaint the chart paints straight into the frame's graphics, passing the
			// print flag, and the rectangle goes by ref so PaintChartRegion can change it. Any
			// other state is ignored.
			switch (ls)
			{
				case LayoutClientState.Layout:
					hostSurface.SetBounds(args.m_rect.X, args.m_rect.Y, args.m_rect.Width, args.m_rect.Height);
					ProcessRepaint(RepaintFlags.PerformForcePaint);
					break;
				case LayoutClientState.PreLayout:
					ProcessRepaint(RepaintFlags.AllUpdates);
					break;
				case LayoutClientState.PreLayoutPaint:
					ProcessRepaint(RepaintFlags.ForcePaint);
					PaintChartRegion(args.m_gx, (args.m_flags & LayoutFlag.Print) != 0, ref args.m_rect);
					break;
				case LayoutClientState.LayoutPaint:
					ProcessRepaint(RepaintFlags.ForcePaint);
					break;
			}
		}

		void IChartHost.RaiseMouseDown(HitTestEventArgs arg) => OnMouseDown(arg);

		void IChartHost.RaiseMouseUp(HitTestEventArgs arg) => OnMouseUp(arg);

		void IChartHost.RaiseMouseMove(HitTestEventArgs arg) => OnMouseMove(arg);

		void IChartHost.RaiseMouseClick(HitTestEventArgs arg) => OnMouseClick(arg);

		void IChartHost.RaiseMouseDoubleClick(HitTestEventArgs arg) => OnMouseDoubleClick(arg);

		/// <summary>
		/// Protected internal so internal parts can raise the base Control enter and leave events.
		/// </summary>
		protected internal void OnMouseEnter(EventArgs e) => base.OnMouseEnter(e);

		protected internal void OnMouseLeave(EventArgs e) => base.OnMouseLeave(e);

		protected override void OnGotFocus(EventArgs e)
		{
			// If an extender service handles the focus change (true for gained, false for lost),
			// the base event is not raised.
			if (extensions != null && extensions.InvokeTypeMethod(ExtensionIds.ExtenderServices, IKeyboardXMethod.SetFocus, new object[]{ true }))
				return;
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			if (extensions != null && extensions.InvokeTypeMethod(ExtensionIds.ExtenderServices, IKeyboardXMethod.SetFocus, new object[] { false }))
				return;
			base.OnLostFocus(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			// Integer division turns wheel deltas into notches of 120, so a delta of -360 gives
			// -3. A vertical chart subtracts this (position +3) and a horizontal one adds it.
			// Deltas under 120 in size give 0 and do not scroll.
			if ( scaleInfo.m_bHorizontal )
			{
				int delta = e.Delta / 120;
				this.AxisX.ScrollPosition += delta;
			}
			else
			{
				int delta = e.Delta / 120;
				this.AxisX.ScrollPosition -= delta;
			}
			OnUserScroll(new AxisEventArgs(this.AxisX));
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Extensions run first, then the base handlers, and only then is e.Handled checked, so
			// a KeyDown subscriber that sets Handled stops the built-in scrolling.
			if (extensions != null && extensions.InvokeTypeMethod(ExtensionIds.ExtenderServices, IKeyboardXMethod.KeyDown, new object[]{e}))
				return;
			base.OnKeyDown(e);

			var scrollX = 0;
			var scrollY = 0;

			if (e.Handled)
				return;

			// While highlighting is active, keys drive the highlight instead of scrolling.
			if (highlightAttributes.IsHighlighting)
			{
				highlightAttributes.HandleKey(true, e, hostSurface);
				return;
			}

			// Arrow keys move one position. Page Down and Page Up move m_nNumMark / CurrentStep
			// positions, e.g. 10 marks with step 2 gives 5. Home subtracts the current position to
			// reach 0, and End adds the distance to ScrollSize. Other keys leave both amounts at
			// zero, so nothing scrolls.
			switch (e.KeyCode)
			{
				case System.Windows.Forms.Keys.Left:
					scrollX = -1;
					break;
				case System.Windows.Forms.Keys.Right:
					scrollX = 1;
					break;
				case System.Windows.Forms.Keys.Up:
					scrollY = 1;
					break;
				case System.Windows.Forms.Keys.Down:
					scrollY = -1;
					break;
				case System.Windows.Forms.Keys.Next:
					scrollX = (int)(scaleInfo.m_nNumMark / AxisX.CurrentStep);
					break;
				case System.Windows.Forms.Keys.Prior:
					scrollX = - (int)(scaleInfo.m_nNumMark / AxisX.CurrentStep);
					break;
				case System.Windows.Forms.Keys.Home:
					scrollX = -AxisX.ScrollPosition;
					break;
				case System.Windows.Forms.Keys.End:
					scrollX = AxisX.ScrollSize - AxisX.ScrollPosition;
					break;
			}

			// On a horizontal chart the axes are swapped on screen, so Left and Right then scroll
			// the Y axis and Up and Down scroll the X axis.
			if (scaleInfo.m_bHorizontal)
				PaintUtils.SwapInts(ref scrollX, ref scrollY);
			
			// Only an axis with a nonzero amount is scrolled and reported to OnUserScroll.
			if (scrollX != 0)
			{
				AxisX.ScrollPosition += scrollX;
				OnUserScroll(new AxisEventArgs(this.AxisX));
			}
			if (scrollY != 0)
			{
				AxisY.ScrollPosition += scrollY;
				OnUserScroll(new AxisEventArgs(this.AxisY));
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (extensions != null && extensions.InvokeTypeMethod(ExtensionIds.ExtenderServices, IKeyboardXMethod.KeyUp, new object[]{e}))
				return;
			base.OnKeyUp(e);

			// Key-up matters only to highlighting.
			if (!highlightAttributes.IsHighlighting)
				return;

			highlightAttributes.HandleKey(false, e, hostSurface);
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			// Unsaved personalization is written out before the window handle is destroyed, but
			// only when auto-save is on.
			if (Dirty && personalizeAttributes.AutoSave)
				personalizeAttributes.Save();
			base.OnHandleDestroyed(e);
		}

		protected override void OnResize(EventArgs e)
		{
			// The frame is marked as sized before the base raises Resize, and layout is
			// recalculated afterwards.
			frame.HasSize = true;
			base.OnResize(e);
			ProcessRepaint(RepaintFlags.ReCalcLayout);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Nothing is painted while serialization is in progress.
			if (IsSerializing)
				return;

			Rectangle rect = ClientRectangle;

			// Pending layout is recalculated right before painting; rebind is true only when every
			// bit of PerformDataPrepareAndRedrawAll is pending, not just some of them.
			if ((scaleInfo.m_pendingUpdates & RepaintFlags.ReCalcLayout) != 0)
			{
				RecalcLayout((scaleInfo.m_pendingUpdates & RepaintFlags.PerformDataPrepareAndRedrawAll) ==
				  RepaintFlags.PerformDataPrepareAndRedrawAll);
			}

			frame.Paint(new GraphicsEx(e.Graphics), ref rect, PaintBar.AllOptions);
		}

		void OnParentBackColorChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		protected override void OnParentChanged(EventArgs e)
		{
			// A SecurityException from touching the parent is swallowed, so parent tracking is
			// silently skipped under restricted permissions.
			try
			{
				if (Parent != null)
				{
					// The handler is created once and reused, so the later -= removes the same
					// delegate that was added.
					if (parentBackColorHandler == null)
						parentBackColorHandler = new EventHandler(OnParentBackColorChanged);
					Parent.BackColorChanged += parentBackColorHandler;
					trackedParent = Parent;
				}
				else
				if (trackedParent != null)
				{
					trackedParent.BackColorChanged -= parentBackColorHandler;
					trackedParent = null;
				}

				Invalidate();
			}
			catch (System.Security.SecurityException)
			{}
		}

		internal void ApplyPersistence()
		{
			// Runs once until ClearPersistenceFlag resets Dirty, and never in the designer. When
			// nothing can be restored yet but restoring is enabled, the current settings become
			// the default first.
			if (DesignMode)
				return;
			if ((stateFlags & ChartStateFlags.Dirty) != 0)
				return;
			if (!personalizeAttributes.CanRestore && personalizeAttributes.EnableRestore)
				personalizeAttributes.SetAsDefault();

			stateFlags |= ChartStateFlags.Dirty;
		}

		internal void ClearPersistenceFlag()
		{
			stateFlags &= ~ChartStateFlags.Dirty;
		}

		public override string ToString()
		{
			return Name;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public System.Drawing.Size ExportImageSize
		{
			get { return exportImageSize; }
			set { exportImageSize = value; }
		}

		public void Export(FileFormat format, System.IO.Stream stream) => WriteFormat(format, stream);

		public void Export(FileFormat format)
		{
			switch (format)
			{
				// The metafile goes to the clipboard through its native handle.
				case FileFormat.Metafile:
				{
					Metafile mf = CreateMetafile(null);
					PaintUtils.SetClipboardHandle(this, 14, mf.GetHenhmetafile());
					break;
				}
				case FileFormat.Bitmap:
				{
					Bitmap bitmap = CreateBitmap(null);
					// The data object is created with copy set to true, so the bitmap can be
					// disposed right afterwards.
					Clipboard.SetDataObject(new DataObject(DataFormats.Bitmap, bitmap), true);
					bitmap.Dispose();
					break;
				}
				case FileFormat.Text:
				{
					// Text is written as UTF-16 little-endian without a byte-order mark and
					// decoded with the matching Encoding.Unicode. GetBuffer may be longer than the
					// data, so decoding stops at Length.
					MemoryStream ms = new MemoryStream();
					ExportText(ms, new System.Text.UnicodeEncoding(false, false));
					var chars = Encoding.Unicode.GetChars(ms.GetBuffer(), 0, (int)ms.Length);
					var sb = new StringBuilder(chars.Length);
					sb.Append(chars);
					Clipboard.SetDataObject(new DataObject(DataFormats.UnicodeText, sb), true);
					ms.Close();
					break;
				}
				// Any format other than metafile, bitmap or text throws.
				default:
					throw new InvalidEnumArgumentException(string.Format(Culture, "Format not supported for the Clipboard ({0})", format.ToString()));
			}
		}

		public HitTestEventArgs HitTest(int x, int y, bool absoluteLocation)
		{
			Control child = null;
			// Absolute coordinates are chart client coordinates: the child under the point is
			// found and the point converted to that child's coordinates. If no child is found they
			// stay as given and child is null. Otherwise the point is taken as relative to the
			// host surface.
			if (absoluteLocation) 
			{
				try
				{
					child = GetChildAtPoint(new Point(x, y));
				}
				catch (System.Security.SecurityException)
				{}
				if (child != null)
				{
					x -= child.Left;
					y -= child.Top;
				}
			}
			else
				child = hostSurface;

			IHitTest target = hostSurface;
			// The result carries a synthetic single left click at the tested point.
			MouseEventArgs ma = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);

			// A HitTestTarget child supplies its own hit-test target; any other child falls back
			// to the host surface.
			var hitTarget = child as HitTestTarget;
			if (hitTarget != null)
				target = hitTarget.d();

			IHitTestElement element = target.HitTest(x, y);

			return new HitTestEventArgs(ma, child, element);
		}

		/// <summary>
		/// Coordinates are relative to the host surface.
		/// </summary>
		public HitTestEventArgs HitTest(int x, int y)
		{
			return HitTest(x, y, false);
		}


		public void UpdateSizeNow()
		{
			PaintChartDefault();
		}

		public bool ShowPropertiesDialog(object context, int pageNumber)
		{
			// A context that is not an IUIObject is passed as null.
			return OptionsDialog.ShowConfigDialog(hostSurface, this, context as IUIObject, pageNumber, LoadResourceSet("UI.PropertyFrame", typeof(ResourceSetOptimized)));
		}

		protected override void Dispose(bool disposing)
		{
			// Managed resources are released only when disposing, but the parent handler is
			// detached on both paths.
			if (disposing)
				DisposeResources();
			if (trackedParent != null)
			{
				trackedParent.BackColorChanged -= parentBackColorHandler;
				trackedParent = null;
			}
			base.Dispose(disposing);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			ProcessRepaint(RepaintFlags.ReCalcLayout);
		}

		/// <summary>
		/// Returns false instead of throwing when security permissions deny focus.
		/// </summary>
		public new bool Focus()
		{
			try
			{
				return base.Focus();
			}
			catch (System.Security.SecurityException)
			{
				return false;
			}
		}

		public override void Refresh()
		{
			// A redraw is requested before the base Refresh invalidates and repaints.
			ProcessRepaint(RepaintFlags.PerformRedraw);
			base.Refresh ();
		}

		public event ProcessUrlEventHandler ProcessUrl
		{
			// Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
			// calls cannot lose handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				processUrlHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				processUrlHandler -= value;
			}
		}

		public event HitTestEventHandler MouseClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mouseClickHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mouseClickHandler -= value;
			}
		}

		public event HitTestEventHandler MouseDoubleClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mouseDoubleClickHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mouseDoubleClickHandler -= value;
			}
		}

		public event HitTestEventHandler MouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mouseDownHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mouseDownHandler -= value;
			}
		}

		public event HitTestEventHandler MouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mouseUpHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mouseUpHandler -= value;
			}
		}

		public event HitTestEventHandler MouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mouseMoveHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mouseMoveHandler -= value;
			}
		}

		public event GetTipEventHandler GetTip
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				getTipHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				getTipHandler -= value;
			}
		}

		public event PointLabelEventHandler DataChangedByUser
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				dataChangedByUserHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				dataChangedByUserHandler -= value;
			}
		}
		/// <summary>
		/// Subscribers are stored by highlightAttributes, without the synchronized accessors the
		/// other events use.
		/// </summary>
		public event HighlightingEventHandler Highlighting
		{
			add { highlightAttributes.Highlighting += value; }
			remove { highlightAttributes.Highlighting -= value; }
		}


		protected internal void OnProcessUrl(DravoTec.WinForms.Internal.IUIObject uiObject)
		{
			// The chart acts on the UI object even when AllowEvents is off; only the event is
			// gated.
			this.HandleUIObject(uiObject);
			if (AllowEvents && processUrlHandler != null)
				processUrlHandler.Invoke(this, new ProcessUrlEventArgs(uiObject));
		}

		protected internal void OnMouseClick(HitTestEventArgs args)
		{
			// Each raise method checks AllowEvents and skips the call when no subscriber is
			// attached.
			if (AllowEvents && mouseClickHandler != null)
			{
				mouseClickHandler.Invoke(this, args);
			}
		}

		protected internal void OnMouseDoubleClick(HitTestEventArgs args)
		{
			if (AllowEvents && mouseDoubleClickHandler != null)
			{
				mouseDoubleClickHandler.Invoke(this, args);
			}
		}

		protected internal void OnMouseDown(HitTestEventArgs args)
		{
			if (AllowEvents && mouseDownHandler != null)
			{
				mouseDownHandler.Invoke(this, args);
			}
		}
	}
}
