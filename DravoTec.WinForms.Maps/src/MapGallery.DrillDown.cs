/*
 * Handles hit testing, label lookup and drill-down navigation for a map gallery. Screen points are
 * turned into map coordinates, using the selection origin and base scale when zoomed or the
 * offsets and primary scale otherwise, and then searched through nested annotation groups down to
 * the current level. Drilling down pushes the previous zoom rectangle onto a stack, raises the
 * current level and zooms to the element's bounds. Cancelling pops the whole stack, restoring the
 * first saved rectangle and level.
 */
using System;
using System.Drawing;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;


namespace DravoTec.WinForms.Maps
{
	// internal representation of map
	public partial class MapGallery: IGalleryTypeEx, IScrollBarContainer, IGalleryTypeHitTest {
		/// <summary>
		/// Scrollbars are checked before map regions, and only while a selection is zoomed. A
		/// scrollbar, a non-element annotation or a shown element at the current level gives true
		/// with uiObject set.
		/// </summary>
		bool IGalleryTypeHitTest.HitTest( int dataIndex, PaintMarkBase mark, int x, int y, out IUIObject uiObject ) {
			uiObject = null;
			if ( map.IsDesignMode )
				return false;

			if ( hasSelection ) {
				if ( isKeyNavigable && horizontalScrollBar.IsHit( x, y ) ) {
					uiObject = horizontalScrollHost;
					return true;
				}
				if ( hasScrollBars && verticalScrollBar.IsHit( x, y ) ) {
					uiObject = hitObject;
					return true;
				}
			}

			int detailLevel = 0;
			object hit = FindElementAt( x, y, out detailLevel );
			if ( hit == null )
				return false;
			MapElement element = hit as MapElement;
			if ( element == null ) {
				uiObject = (IUIObject)hit;
				return true;
			}
			// An element found at any other level is reported as no hit, even though FindElementAt
			// matched it.
			if ( detailLevel != currentLevel ) return false; // hit only the top level regions
			if ( !element.ShowRegion )
				return false;
			uiObject = element;
			return true;
		}

		/// <summary>
		/// Zoomed example: x=150, chart left 10, originX 20 and baseScale 2 give px=120 and a point
		/// x of 60, or (120+ScrollBarSize)/2 when isKeyNavigable.
		/// </summary>
		internal object FindElementAt(int x, int y, out int level) 
		{
			level = 0;
			Point point;

			if (hasSelection) 
			{
				double px = x - ScaleInfo.m_rcChart.left - originX;
				if (isKeyNavigable)
					px += ScrollBarSize;
				double py = y - ScaleInfo.m_rcChart.top - originY;
				if (hasScrollBars)
					py += ScrollBarSize;
				point = new Point((int)(px / baseScale), (int)(py / baseScale));
			}
			else
			{
				point = new Point((int)((x - offsetX - ScaleInfo.m_rcChart.left) / primaryScale), 
					(int)((y - offsetY - ScaleInfo.m_rcChart.top) / primaryScale));
			}

			HitFlag dummyFlags = default(HitFlag);
			AnnotationListBase list = annotations.List;
			AnnotationObject hit;
			MapElement found = null;
			// Each pass hit tests one list and descends into a hit group. It stops once the
			// matched element reaches currentLevel, nothing is hit, or no inner list remains.
			while (true)
			{
				hit = list.HitTest(point, ref dummyFlags);
				if (hit != null)
				{
					if (hit.GetType() == typeof(AnnotationGroup))
						list = ((AnnotationGroup)hit).List;
					else
						list = null;

					foreach (MapElement mapElement in elements) 
					{
						// An element matches when either its shape annotation or its text
						// annotation was hit.
						if (mapElement.AnnotationObject != hit && (object)mapElement.TextInternal != hit)
							continue;
						level = mapElement.Level;
						found = mapElement;
						// Only an element above the current level that is itself a group is
						// searched further.
						if (level < currentLevel && mapElement.AnnotationObject.GetType() == typeof(AnnotationGroup))
							list = ((AnnotationGroup)mapElement.AnnotationObject).List;
						break;
					}
				}

				if (level >= currentLevel || hit == null || list == null)
					break;
			}

			// A matched element wins even if a later pass hit nothing. Otherwise the raw
			// annotation, or null, is returned.
			if (found != null)
				return found;
			return hit;
		}

		/// <summary>
		/// When label links exist, the label is mapped to data text first. An unmapped label
		/// returns null.
		/// </summary>
		internal MapElement FindElementByLabel(string text, LabelLinkSearchTypes searchType) 
		{
			string dataText = text;

			if (labelLinks != null)
				dataText = labelLinks.FindDataText(text, searchType);

			if (dataText == null) 
				return null;

			return elements.FindByName(dataText, Culture);
		}

		internal MapElement FindVisibleElementByLabel(string text, LabelLinkSearchTypes searchType)
		{

			string dataText = text;

			if (labelLinks != null)
				dataText = labelLinks.FindDataText(text, searchType);

			if (dataText == null)
				return null;

			MapElement element = elements.FindByName(dataText, Culture);
			if (element == null)
				return null;

			// Walks up to an ancestor no deeper than DetailLevel, stopping at a root. For example,
			// a level 3 element with DetailLevel 1 climbs two parents.
			while (element.Level > DetailLevel && element.ParentIndex != -1)
			{
				element = elements[element.ParentIndex];
			}
			return element;
		}

		internal MapRegion FindRegionByLabel(string text, LabelLinkSearchTypes searchType) 
		{
			// Converts data first so that elements exist before the lookup.
			if (!isDataReady) 
			{
				this.TryConvertData(true);
			}
			return this.FindVisibleElementByLabel(text, searchType);
		}

		/// <summary>
		/// Selects and zooms to a shown element without pushing a drill-down entry.
		/// </summary>
		internal bool SetSelectedElement(MapElement element) 
		{
			if (element == null)	{ return false;	}
			if (!element.ShowRegion)	{ return false; }

			selectedElement = element;
			hasPendingSelection = true;
			this.ResetDrillState();
			hasSelection = true;
			this.ResetZoom();
			return true;
		}

		internal void InvalidateSelection()
		{
			// Without a zoomed element nothing changes and no repaint is requested.
			MapElement element = elements.FindZoomedElement();
			if (element == null)
				return;
			element.ClearZoomedFlag();
			ClearDrillDown();
			this.RequestRepaint(RepaintFlags.RedrawMarks);
		}

		internal void SelectByLabel(string text)
		{
			this.SelectLabel(text, LabelLinkSearchTypes.FromData);
		}

		internal void SelectLabel(string text, LabelLinkSearchTypes searchType)
		{
			MapElement element = this.FindVisibleElementByLabel(text, searchType);
			this.DrillDownTo(element);
		}

		internal bool DrillDownTo(MapElement element) 
		{
			bool retValue = false;
			// Null, hidden or deepest-level elements only reset the drill state and return false.
			if (element == null || !element.ShowRegion || element.Level == maxLevel)
			{
				this.ResetDrillState();
				return retValue;
			}

			visibleRegions = null;
			bool sameElement = selectedElement == element;

			// The event is raised only for a new element. isDrillingDown stops a handler that
			// calls back in from raising it again.
			if (!sameElement && map.DrillingDownAttached && !isDrillingDown)
			{
				isDrillingDown = true;
				MapDrillEventArgs args = new MapDrillEventArgs((MapRegion)element);
				map.OnDrillingDown(this, args);
				isDrillingDown = false;
				if (args.Handled)
				{
					// drill filtered out
					return retValue;
				}
			}

			// With no pan, zoom or selection, the element becomes selected, so that repeating the
			// call counts as the same element.
			if (offsetX == 0d && offsetY == 0d && primaryScale == 1d && !hasSelection)
				selectedElement = element;

			Rectangle rect = this.GetElementBounds(element, false);
			if (!rect.IsEmpty)
			{
				DrillDownElement drillElement = null;
				if (!sameElement)
				{
					// The entry keeps the zoom rectangle from before this drill, which is what
					// PopDrillDown restores. Drilling into a level 0 region makes level 1 current.
					drillElement = new DrillDownElement(zoomRect, element);
					hideOtherLevels = true;
					currentLevel = element.Level + 1;
					UpdateCommandStates();
					this.RebuildLabelsDefault();
					elements.UpdateTitles(element);
					dataChanged = true;
				}

				retValue = true;
				// Bounds grow by 2 pixels on each side, so 100x50 at (10,20) becomes 104x54 at
				// (8,18). This rectangle serves as both the hit area and the zoom area.
				rect.Inflate(2, 2);
				hitRect = rect;
				if (drillElement != null)
					drillDownStack.Push(drillElement);
				zoomRect = rect;
				hasSelection = true;
			}

			// Events are raised only when the drilled element changed.
			if (!sameElement)
			{
				if (!isDataReady)
				{
					this.TryConvertData(true);
					needsRepaint = true;
				}
				if (map.DetailLevelChangedAttached)
					map.OnDetailLevelChanged(this, EventArgs.Empty);
				if (map.DrilledDownAttached)
					map.OnDrilledDown(this, EventArgs.Empty);
			}

			this.ResetDrillState();
			return retValue;
		}

		private void ResetDrillState()
		{
			isCommandsReady = false;
			horizontalOffset = lastTitleLevel = 0;
		}

		/// <summary>
		/// Drill-downs from 0 to 1 to 2 leave two entries. The bottom entry holds the level 0
		/// element and the original zoom rectangle, so currentLevel returns to 0.
		/// </summary>
		internal void PopDrillDown() 
		{
			if (drillDownStack.Count == 0)
				return;

			visibleRegions = null;
			DrillDownElement drillElement = null;
			while (drillDownStack.Count != 0)
				drillElement = (DrillDownElement) drillDownStack.Pop();

			currentLevel = drillElement.MapElement.Level;
			UpdateCommandStates();
			zoomRect = drillElement.RectZoom;
			cachedLabels = null;
			hideOtherLevels = false;
			selectedElement = null;
			hitRect = Rectangle.Empty;
			elements.ShowAllRegions();

			if (map.DetailLevelChangedAttached)
				map.OnDetailLevelChanged(this, EventArgs.Empty);
			if (map.CancelledDrillDownAttached)
				map.OnCancelledDrillDown(this, EventArgs.Empty);
		}

		internal void CancelDrillDown(MapElement element) 
		{
			if (map.CancellingDrillDownAttached && !isDrillingDown)
			{
				isDrillingDown = true;
				MapDrillEventArgs args;
				// While drilled, the event names the element on top of the stack, not the
				// argument.
				if (hideOtherLevels)
				{
					DrillDownElement drillElement = (DrillDownElement) drillDownStack.Peek();
					args = new MapDrillEventArgs((MapRegion)drillElement.MapElement);
				}
				else
					args = new MapDrillEventArgs((MapRegion)element);
				map.OnCancellingDrillDown(this, args);
				isDrillingDown = false;
				if (args.Handled)
					return;
			}

			// With nothing drilled, no state changes once the event has passed.
			if (!hideOtherLevels)
				return;

			this.PopDrillDown();
			this.RebuildLabelsDefault();
			this.RemoveTitle();
			titleDockable = null;
			this.ResetDrillState();
			hasSelection = false;
			dataChanged = true;
			// Converts data and marks a repaint when data was not ready, before asking for the
			// redraw.
			if (!isDataReady)
			{
				this.TryConvertData(true);
				needsRepaint = true;
			}
			this.RequestRepaint(RepaintFlags.RedrawMarks);
		}

		/// <summary>
		/// Steps DetailLevel by one through its property.
		/// </summary>
		internal void ZoomIn()
		{
			DetailLevel += 1;
		}

		internal void ZoomOut()
		{
			DetailLevel -= 1;
		}

		void IScrollBarContainer.UpdateScrollPosition(EmbeddedScrollBar scrollBar) 
		{
			// The horizontal position goes to horizontalOffset and the vertical position to
			// lastTitleLevel. ResetDrillState clears both and isCommandsReady.
			if (scrollBar.Horizontal)
				horizontalOffset = scrollBar.Position;
			else
				lastTitleLevel = scrollBar.Position;

			this.isCommandsReady = true;
			this.Map.Ambient.Repaint(RepaintFlags.RedrawMarks);
		}

		/// <summary>
		/// Holds one layout's bounds, size, scales, offsets, level and clip region through get and
		/// set pairs.
		/// </summary>
		private class MapGalleryLayout
		{
			private Rectangle bounds;
			private Size size;
			private double scaleX;
			private double scaleY;
			private bool isFixed;
			private bool isVisible;
			private int offsetX;
			private int offsetY;
			private int level;
			private ScaleInfoBase scaleInfo;
			private Region clipRegion;

			public int GetLevel()
			{
				return level;
			}

			public void SetLevel(int value)
			{
				level = value;
			}

			public ScaleInfoBase GetScaleInfo()
			{
				return scaleInfo;
			}

			public void SetScaleInfo(ScaleInfoBase value)
			{
				scaleInfo = value;
			}

			public Rectangle GetBounds()
			{
				return bounds;
			}

			public void SetBounds(Rectangle value)
			{
				bounds = value;
			}

			public Size GetSize()
			{
				return size;
			}

			public void SetSize(Size value)
			{
				size = value;
			}

			public double GetScaleY()
			{
				return scaleY;
			}

			public void SetScaleY(double value)
			{
				scaleY = value;
			}

			public double GetScaleX()
			{
				return scaleX;
			}

			public void SetScaleX(double value)
			{
				scaleX = value;
			}

			public bool GetIsVisible()
			{
				return isVisible;
			}

			public void SetIsVisible(bool value)
			{
				isVisible = value;
			}

			public bool GetIsFixed()
			{
				return isFixed;
			}

			public void SetIsFixed(bool value)
			{
				isFixed = value;
			}

			public int GetOffsetY()
			{
				return offsetY;
			}

			public void SetOffsetY(int value)
			{
				offsetY = value;
			}

			public int GetOffsetX()
			{
				return offsetX;
			}

			public void SetOffsetX(int value)
			{
				offsetX = value;
			}

			public Region GetClipRegion()
			{
				return clipRegion;
			}

			public void SetClipRegion(Region value)
			{
				clipRegion = value;
			}

			/// <summary>
			/// Zeroes every value except the clip region, which stays null until set.
			/// </summary>
			public MapGalleryLayout(ScaleInfoBase scaleInfo)
			{
				isFixed = isVisible = false;
				offsetX = offsetY = 0;
				size = Size.Empty;
				scaleX = scaleY = 0d;
				bounds = Rectangle.Empty;
				this.scaleInfo = scaleInfo;
			}
		}

	}

}
