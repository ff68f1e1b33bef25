/*
 * Handles activation and data conversion for the map gallery, and the scroll and zoom layout used
 * when painting it. Activate sets up the data bridge, title, toolbar and zoom handler when turned
 * on and undoes them when turned off, while ConvertData rebuilds elements from label links before
 * recalculating. ComputeScrollLayout finds an integer zoom level that fits the map, or the zoom
 * rectangle, into the chart area. It then either centers the content or hands off to
 * UpdateScrollExtents, which turns the scaled size into scroll ranges, drawing origins and scroll
 * bar setup. ApplyClipAndOrigin and PaintScrollBars bracket the map painting, and fields such as
 * horizontalOffset, lastTitleLevel, primaryScale and zoomRect carry state from one layout pass to
 * the next.
 */
namespace DravoTec.WinForms.Maps {
	using DravoTec.WinForms.Annotation;
	using DravoTec.WinForms.Internal;
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	public partial class MapGallery : global::DravoTec.WinForms.Internal.IGalleryTypeEx, global::DravoTec.WinForms.Internal.IPersistable, global::DravoTec.WinForms.Internal.IScrollBarContainer, global::DravoTec.WinForms.Internal.IGalleryTypeHitTest {
		#region Methods (public)

		void global::DravoTec.WinForms.Internal.IGalleryType.Reset() {
		}

		void global::DravoTec.WinForms.Internal.IGalleryTypeEx.Activate( int tickIndex, bool onOff, int data, global::DravoTec.WinForms.Internal.IDualData dualData ) {
			activeFlag = onOff;
			if (onOff) {
				this.dualData = dualData;
				if (Labels.Count > 0) {
					// When not at the deepest level, or when other levels are hidden, region data
					// and the label cache are dropped so they are rebuilt for the current level.
					if (currentLevel < maxLevel || hideOtherLevels) {
						elements.ClearRegionData();
						cachedLabels = null;
					}
					elements.RebuildTotals = true;
					dataChanged = true;
					this.TryConvertData( false );
				}
				if (titleDockable != null) {
					// Records the index the title will occupy so deactivation can read the same
					// title back from the chart's title list.
					titleIndex = map.Chart.Titles.Count;
					map.Chart.Titles.Add( titleDockable );
				}
				AddToolBarItems();
				map.SetCurrentGalleryState( true );
				// Paired with the unsubscribe on deactivation; activating twice without
				// deactivating would attach the handler twice.
				map.Chart.UserZooming += this.HandleUserZooming;
			}
			else {
				// In dual data mode the data is switched back through SetDualData; otherwise the
				// label names are copied.
				if (this.dualData.DualData || dualDataFlag) {
					this.SetDualData( false );
				}
				else {
					this.CopyLabelNames();
				}
				this.dualData = null;
				if (titleIndex != -1) {
					// The title is read back by its stored index before RemoveTitle, so the
					// instance kept for the next activation is whatever sits at that index.
					titleDockable = map.Chart.Titles[titleIndex];
				}
				this.RemoveTitle();
				DetachCommandHandling();
				map.SetCurrentGalleryState( false );
				map.Chart.UserZooming -= this.HandleUserZooming;
			}
		}

		bool global::DravoTec.WinForms.Internal.IGalleryTypeEx.CanActivate( int tickIndex, int chartTypeChooserIndex ) {
			// Only activatable when no chart type chooser entry is given, i.e. the index is -1.
			return chartTypeChooserIndex == -1;
		}

		bool global::DravoTec.WinForms.Internal.IGalleryTypeEx.ScaleResize( int tickIndex, global::DravoTec.WinForms.Internal.IGraphicsEx gx, ref Rectangle rect, bool recalc ) {
			// Returning false means this gallery takes no part in scale resizing.
			return false;
		}

		bool global::DravoTec.WinForms.Internal.IGalleryTypeEx.ConvertData( int chartTypeChooserIndex ) {
			// Without a base map or any labels there is nothing to convert, and false is returned.
			if (baseMap == null) {
				return false;
			}
			if (Labels.Count == 0) {
				return false;
			}
			if (chartTypeChooserIndex != -1) {
				cachedNames = null;
			}
			// When label links changed, every element is cloned, renamed from its matching link
			// and given the link's display text. BinarySearchIndex on the name assumes the links
			// are kept ordered by that name.
			if (labelLinks.IsDirty) {
				ArrayList clones = new ArrayList();
				((IMapView)labelLinks).Enabled = true;
				foreach (MapElement element in elements) {
					int index = labelLinks.BinarySearchIndex( element.Name );
					MapElement clone = (MapElement)((ICloneable)element).Clone();
					// Points the selection at the clone so it survives the element list being
					// replaced.
					if (element == selectedElement) {
						selectedElement = clone;
					}
					LabelLink link = null;
					if (index >= 0) {
						link = labelLinks[index];
						clone.Name = link.DataText;
					}
					if (((IMapView)labelLinks).Enabled && link != null && clone.TextInternal != null) {
						// Exact type comparison, so subclasses of AnnotationText are not matched
						// here.
						if (clone.TextInternal.GetType() == typeof(AnnotationText)) {
							this.SetAnnotationText( clone.TextInternal, link.DisplayText );
							clone.BackupDisplayText = link.DisplayText;
						}
						else if (clone.TextInternal.GetType() == typeof(AnnotationGroup)) {
							AnnotationGroup group = (AnnotationGroup)clone.TextInternal;
							// Only the first AnnotationText child of a group receives the display
							// text.
							foreach (AnnotationObject child in group.List) {
								if (child.GetType() == typeof(AnnotationText)) {
									this.SetAnnotationText( child, link.DisplayText );
									clone.BackupDisplayText = link.DisplayText;
									break;
								}
							}
						}
					}
					clones.Add( clone );
				}
				((IMapView)labelLinks).Enabled = false;
				this.SetElements( clones );
				labelLinks.IsDirty = false;
			}
			// Marks totals, label cache and data as stale so ApplyWinners and later painting
			// recompute them.
			elements.RebuildTotals = true;
			this.CopyLabelNames();
			cachedLabels = null;
			dataDirty = true;
			dataChanged = true;
			this.ApplyWinners( true, true );
			return true;
		}

		#endregion
		#region Methods (private)
		/// <summary>
		/// Offsets reserve ScrollBarSize for each active bar. Size starts as the map's SVG size, or
		/// the zoom rectangle converted to map units.
		/// </summary>
		private void ComputeScrollLayout( MapGalleryLayout layout, float scale ) {
			layout.SetOffsetX( 0 );
			layout.SetOffsetY( 0 );
			layout.SetSize( mapSvgSize );
			if (isKeyNavigable) {
				layout.SetOffsetX( ScrollBarSize );
			}
			if (hasScrollBars) {
				layout.SetOffsetY( ScrollBarSize );
			}
			if (hasSelection && !zoomRect.IsEmpty) {
				// Divides screen pixels by primaryScale, e.g. a 300x200 zoom rectangle at
				// primaryScale 2 gives 150x100.
				layout.SetSize( new Size( (int)(zoomRect.Width / primaryScale), (int)(zoomRect.Height / primaryScale) ) );
			}
			Size size = layout.GetSize();
			if (size.Width <= 0 && size.Height <= 0) {
				return;
			}
			size = layout.GetSize();
			// Compares aspect ratios to pick the limiting side. Content 400x200 (ratio 2) in a
			// 500x400 chart (1.25) is width-limited: with scale 1 and offset 0 the level is 500 /
			// 400 = 1, using integer division.
			if ((double)size.Width / layout.GetSize().Height > (double)layout.GetScaleInfo().m_rcChart.Width / (double)layout.GetScaleInfo().m_rcChart.Height) {
				layout.SetLevel( (int)((layout.GetScaleInfo().m_rcChart.Width - layout.GetOffsetX()) * scale) / layout.GetSize().Width );
			}
			else {
				layout.SetLevel( (int)((layout.GetScaleInfo().m_rcChart.Height - layout.GetOffsetY()) * scale) / layout.GetSize().Height );
			}
			// The level truncates to 0 when the content is larger than the available area relative
			// to scale; the layout is then left as set above.
			if (layout.GetLevel() <= 0) {
				return;
			}
			// When zoomed, the level is kept relative to the primary scale in baseScale. Otherwise
			// it becomes the new primaryScale and baseScale resets to 1.
			if (hasSelection) {
				baseScale = layout.GetLevel() / scale;
			}
			else {
				primaryScale = layout.GetLevel() / scale;
				baseScale = 1d;
			}
			layout.SetScaleX( (double)(layout.GetLevel() / scale * mapSvgSize.Width) );
			layout.SetScaleY( (double)(layout.GetLevel() / scale * mapSvgSize.Height) );
			layout.SetBounds( Rectangle.Empty );
			if (!hasSelection) {
				this.CenterContent( layout );
			}
			// A pending selected element is turned into zoom state by ClearSelection, which also
			// nulls selectedElement, and the layout is computed again with that state.
			if (selectedElement != null) {
				this.ClearSelection();
				this.ComputeScrollLayout( layout, scale );
				return;
			}
			if (hasSelection) {
				this.UpdateScrollExtents( layout, scale );
			}
		}

		private void UpdateScrollExtents( MapGalleryLayout layout, float scale ) {
			// Both scroll bars are enabled exactly when a zoom selection exists.
			isKeyNavigable = hasScrollBars = hasSelection;
			// Shifts offsetY once by the gap between the chart top and TitleAdded, then clears it
			// so later passes do not shift again.
			if (TitleAdded > 0) {
				offsetY -= layout.GetScaleInfo().m_rcChart.top - TitleAdded;
				TitleAdded = 0;
			}
			layout.SetBounds( new Rectangle( layout.GetScaleInfo().m_rcChart.left, layout.GetScaleInfo().m_rcChart.top, (int)layout.GetScaleX(), (int)layout.GetScaleY() ) );
			// IsFixed and IsVisible mark the scaled width or height fitting inside the chart area
			// minus one bar.
			if (layout.GetScaleX() < layout.GetScaleInfo().m_rcChart.Width - ScrollBarSize) {
				layout.SetIsFixed( true );
			}
			if (layout.GetScaleY() < layout.GetScaleInfo().m_rcChart.Height - ScrollBarSize) {
				layout.SetIsVisible( true );
			}
			// From here ScaleX/ScaleY hold the overflow beyond the visible area, e.g. 900 wide in
			// a 600 chart with a 16 bar gives 316; it is negative when the content fits.
			layout.SetScaleX( layout.GetScaleX() - (layout.GetScaleInfo().m_rcChart.Width - ScrollBarSize) );
			layout.SetScaleY( layout.GetScaleY() - (layout.GetScaleInfo().m_rcChart.Height - ScrollBarSize) );
			double scrollX = 0d;
			double scrollY = 0d;
			// After the first pass the stored offsets are reused as they are; only the first pass
			// derives them from the zoom rectangle.
			if (isCommandsReady) {
				scrollX = horizontalOffset;
				scrollY = lastTitleLevel;
			}
			else {
				if (hasSelection) {
					// Gives the zoom rectangle's corner relative to the centered map, converted to
					// map units by primaryScale and then to pixels at the new level.
					scrollX = (zoomRect.Left - layout.GetScaleInfo().m_rcChart.left - offsetX) / primaryScale * (layout.GetLevel() / scale);
					scrollY = (zoomRect.Top - layout.GetScaleInfo().m_rcChart.top - offsetY) / primaryScale * (layout.GetLevel() / scale);
				}
				scrollX += horizontalOffset;
				scrollY += lastTitleLevel;
				// Clamps to the overflow, or subtracts the centering margin when the content is
				// narrower than the area.
				if (scrollX > 0d) {
					if (layout.GetScaleX() < scrollX) {
						scrollX = layout.GetScaleX();
					}
					else {
						double contentWidth = layout.GetSize().Width * layout.GetLevel() / scale;
						if (contentWidth < layout.GetScaleInfo().m_rcChart.Width - layout.GetOffsetX()) {
							contentWidth = (layout.GetScaleInfo().m_rcChart.Width - layout.GetOffsetX() - contentWidth) / 2d;
							scrollX -= contentWidth;
						}
					}
				}
				if (scrollY > 0d) {
					if (layout.GetScaleY() < scrollY) {
						scrollY = layout.GetScaleY();
					}
					else {
						double contentHeight = layout.GetSize().Height * layout.GetLevel() / scale;
						if (contentHeight < layout.GetScaleInfo().m_rcChart.Height - layout.GetOffsetY()) {
							contentHeight = (layout.GetScaleInfo().m_rcChart.Height - layout.GetOffsetY() - contentHeight) / 2d;
							scrollY -= contentHeight;
						}
						else if (contentHeight == layout.GetScaleInfo().m_rcChart.Height - layout.GetOffsetY()) {
							scrollY += layout.GetOffsetY();
						}
					}
				}
				// Rounds up to whole pixels, floors negatives at 0 and stores the result for later
				// passes.
				horizontalOffset = scrollX > 0d ? (int)Math.Ceiling( scrollX ) : 0;
				scrollX = horizontalOffset;
				lastTitleLevel = scrollY > 0d ? (int)Math.Ceiling( scrollY ) : 0;
				scrollY = lastTitleLevel;
				isCommandsReady = true;
			}
			cachedWidth = (int)Math.Ceiling( layout.GetScaleX() );
			cachedHeight = (int)Math.Ceiling( layout.GetScaleY() );
			// A positive scroll shifts drawing left. When the content fits, the overflow is
			// negative, so -overflow/2 centers it: an overflow of -100 gives originX 50.
			if (scrollX > 0d) {
				originX = -scrollX;
			}
			else if (layout.GetIsFixed()) {
				originX = -layout.GetScaleX() / 2d;
			}
			else {
				originX = 0d;
			}
			if (scrollY > 0d) {
				originY = -scrollY;
			}
			else if (!layout.GetIsVisible() && layout.GetScaleY() > 0d) {
				originY = 0d;
			}
			else {
				originY = -layout.GetScaleY() / 2d;
			}
			if (isKeyNavigable) {
				// Track length leaves out the corner taken by the other bar.
				int scrollMax = layout.GetScaleInfo().m_rcChart.Width - (hasScrollBars ? ScrollBarSize : 0);
				if (layout.GetIsFixed()) {
					this.InitializeScrollBar( horizontalScrollBar, scrollMax, 1, 1, 1.0d );
				}
				else {
					// Thumb factor is visible width over total extent: 600 / (316 + 600 + 16) ≈
					// 0.64.
					double factor = (double)layout.GetScaleInfo().m_rcChart.Width / Math.Ceiling( layout.GetScaleX() + layout.GetScaleInfo().m_rcChart.Width + ScrollBarSize );
					this.InitializeScrollBar( horizontalScrollBar, scrollMax, horizontalOffset, cachedWidth, factor );
				}
			}
			if (hasScrollBars) {
				int scrollMax = layout.GetScaleInfo().m_rcChart.Height - (isKeyNavigable ? ScrollBarSize : 0);
				if (layout.GetIsVisible()) {
					this.InitializeScrollBar( verticalScrollBar, scrollMax, 1, 1, 1.0d );
				}
				else {
					double factor = (double)layout.GetScaleInfo().m_rcChart.Height / Math.Ceiling( layout.GetScaleY() + layout.GetScaleInfo().m_rcChart.Height + ScrollBarSize );
					this.InitializeScrollBar( verticalScrollBar, scrollMax, lastTitleLevel, cachedHeight, factor );
				}
			}
		}

		private void CenterContent( MapGalleryLayout layout ) {
			// Splits leftover space evenly: a 600 chart with 400 of scaled content and no offset
			// gives offsetX 100.
			offsetX = (layout.GetScaleInfo().m_rcChart.Width - layout.GetScaleX() - layout.GetOffsetX()) / 2d;
			offsetY = (layout.GetScaleInfo().m_rcChart.Height - layout.GetScaleY() - layout.GetOffsetY()) / 2d;
			layout.SetBounds( new Rectangle( layout.GetScaleInfo().m_rcChart.left + (int)offsetX, layout.GetScaleInfo().m_rcChart.top + (int)offsetY, (int)layout.GetScaleX(), (int)layout.GetScaleY() ) );
		}

		private void ClearSelection() {
			// Without a pending selection the element is drilled into; otherwise the view zooms to
			// its bounds, grown by 2 pixels on each side.
			if (!hasPendingSelection) {
				this.DrillDownTo( selectedElement );
			}
			else if (selectedElement != null) {
				Rectangle bounds = this.GetElementBounds( selectedElement, true );
				if (!bounds.IsEmpty) {
					bounds.Inflate( 2, 2 );
					zoomRect = bounds;
					hasSelection = true;
				}
			}
			selectedElement = null;
			hasPendingSelection = false;
		}

		private void ApplyClipAndOrigin( MapGalleryLayout layout, global::DravoTec.WinForms.Internal.PaintMarkBase pm ) {
			// Saves the current clip in the layout so PaintScrollBars can restore it. The new clip
			// leaves out the scroll bar strips.
			layout.SetClipRegion( pm.m_gx.Clip );
			pm.m_gx.Clip = new Region( new Rectangle( layout.GetScaleInfo().m_rcChart.left, layout.GetScaleInfo().m_rcChart.top,
				layout.GetScaleInfo().m_rcChart.Width - layout.GetOffsetX(), layout.GetScaleInfo().m_rcChart.Height - layout.GetOffsetY() ) );
			pm.m_gx.SetOrigin( (int)originX, (int)originY );
		}

		/// <summary>
		/// Must follow ApplyClipAndOrigin: it disposes the clip region created there, restores the
		/// saved one and resets the origin. Bars are not drawn when the Embedded flag is set.
		/// </summary>
		private void PaintScrollBars( MapGalleryLayout layout, global::DravoTec.WinForms.Internal.PaintMarkBase pm ) {
			pm.m_gx.Graphics.ResetTransform();
			pm.m_gx.SetOrigin( 0,0 );
			pm.m_gx.Clip.Dispose();
			pm.m_gx.Clip = layout.GetClipRegion();
			if (isKeyNavigable && (pm.m_scaleInfo.m_flags & ScaleFlags.Embedded) == 0) {
				Rectangle rectH = new Rectangle( pm.m_scaleInfo.m_rcChart.left, pm.m_scaleInfo.m_rcChart.Height + pm.m_scaleInfo.m_rcChart.top - ScrollBarSize,
												 pm.m_scaleInfo.m_rcChart.Width - (hasScrollBars ? ScrollBarSize : 0), ScrollBarSize );
				if (!layout.GetIsFixed()) {
					double factor = (double)pm.m_scaleInfo.m_rcChart.Width / Math.Ceiling( layout.GetScaleX() + pm.m_scaleInfo.m_rcChart.Width + ScrollBarSize );
					PaintScrollBar( pm.m_gx, horizontalScrollBar, ref rectH, horizontalOffset, cachedWidth, factor );
				}
				else {
					PaintScrollBar( pm.m_gx, horizontalScrollBar, ref rectH, 1, 1, 1.0d );
				}
			}
			if (hasScrollBars && (pm.m_scaleInfo.m_flags & ScaleFlags.Embedded) == 0) {
				Rectangle rcV = new Rectangle( pm.m_scaleInfo.m_rcChart.Width + pm.m_scaleInfo.m_rcChart.left - ScrollBarSize, pm.m_scaleInfo.m_rcChart.top,
											   ScrollBarSize, pm.m_scaleInfo.m_rcChart.Height - (isKeyNavigable ? ScrollBarSize : 0) );
				if (!layout.GetIsVisible()) {
					double factor = (double)pm.m_scaleInfo.m_rcChart.Height / Math.Ceiling( layout.GetScaleY() + pm.m_scaleInfo.m_rcChart.Height + ScrollBarSize );
					PaintScrollBar( pm.m_gx, verticalScrollBar, ref rcV, lastTitleLevel, cachedHeight, factor );
				}
				else {
					PaintScrollBar( pm.m_gx, verticalScrollBar, ref rcV, 1, 1, 1.0d );
				}
			}
		}

		private void PaintScrollBar( IGraphicsEx gx, EmbeddedScrollBar scrollbar, ref Rectangle rect, int maxWidthDim, int scrollOffsetDim, double factor ) {
			// Track color comes from the chart's back color and the thumb color from the ambient
			// depth color.
			Color scrollBackColor = ((Control)map.Chart).BackColor;
			Color scrollBarColor = ((IAmbientDisplay)Ambient).GetElementColor( ElementColor.Depth );
			scrollbar.Paint( gx, scrollBackColor, scrollBarColor, ref rect );
		}

		/// <summary>
		/// Callers pass track length, current offset, overflow extent and thumb factor in that
		/// order; the offset is set as Position before Initialize.
		/// </summary>
		private void InitializeScrollBar( EmbeddedScrollBar scrollBar, int maxWidthDim, int scrollOffsetDim, int scrollMax, double factor ) {
			EmbeddedScrollBar.Flags flags = EmbeddedScrollBar.Flags.DrawBox;
			if (scrollBar.Horizontal) {
				flags |= EmbeddedScrollBar.Flags.Horz;
			}
			scrollBar.Position = scrollOffsetDim;
			scrollBar.Initialize( maxWidthDim, factor, scrollMax, flags );
		}
		#endregion
	}
}
