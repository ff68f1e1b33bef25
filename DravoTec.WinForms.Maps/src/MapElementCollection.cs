/*
 * Holds the map's elements in a list kept sorted by name, so names can be found by binary search,
 * and drives their visibility, titles and chart data. Methods that rely on order or parent links
 * call RebuildIndexes first when m_bSorted is false; Add, AddRange, the indexer setter, IList.Add
 * and IList.Insert clear that flag. RebuildIndexes sorts the list and rewrites CollectionIndex and
 * ParentIndex as positions in the sorted list, so the parent tree stays valid. Most passes pick
 * elements that are shown and sit at the gallery's DetailLevel or MaxDetailLevel. RuleRanYet marks
 * elements whose attributes were applied, so later passes skip them and their descendants, while
 * m_bRebuildTotals records whether region data was replaced since FillDataAndLabels last copied it
 * into the chart.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Globalization;

using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Maps;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Represents a collection of MapElement objects.
	/// </summary>
	public sealed class MapElementCollection : CollectionBase, IList, IPersistable
	{
		/// <summary>
		/// Leaves m_mapGallery null, and most methods below dereference it without a check, so the
		/// MapGallery property must be set before they run.
		/// </summary>
		public MapElementCollection()
		{
		}
		public MapElementCollection(MapGallery mapGallery)
		{
			m_mapGallery = mapGallery;
		}

		/// <summary>
		/// Gets or sets the MapElement at the specified index.
		/// </summary>
		public MapElement this[int i] {
			get {
				// An index at or past the end yields null rather than an exception.
				return (i < List.Count ? ((MapElement) List[i]) : null);
			} 
			// The setter replaces the value at i, or appends it when i is past the end. Like
			// Add, AddRange and IList.Add, it resets m_bSorted.
			set {
				if (i < List.Count)
					List[i] = value;
				else
					List.Add(value);
				m_bSorted = false;
			} 
		}	
		
		/// <summary>
		/// Sets the MapGallery object that contains this element collection.
		/// </summary>
		internal MapGallery MapGallery {
			get {
				return m_mapGallery;
			} 
			// Also pushes the gallery into every element already held, so elements and collection
			// refer to the same gallery.
			set {
				m_mapGallery = value;
				foreach (MapElement mapElement in this)
					mapElement.MapGallery = value;
			} 
		}

		internal bool ForceApplyDefaultAttributes {
			get {
				return m_bApplyDefaultAttributes;
			} 
			set {
				m_bApplyDefaultAttributes = value;
			} 
		}

		#region IList interface
		/// <summary>
		/// Explicit implementation that adds straight to InnerList and clears m_bSorted, so the
		/// next lookup re-sorts.
		/// </summary>
		int IList.Add(object value) {
			m_bSorted = false;
			return InnerList.Add (value);
		}	
		void IList.Insert(int i, object value) {
			InnerList.Insert(i, value);
			m_bSorted = false;
		}
		#endregion IList interface

		/// <summary>
		/// Adds an array of items to the collection.
		/// </summary>
		public void AddRange(MapElement[] items) {
			InnerList.AddRange(items);
			m_bSorted = false;
		}

		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		public void Add(MapElement mapElement) {
			AddRange(new MapElement[1] {mapElement});
		}

		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		public int Length {
			get {
				return InnerList.Count;
			}
		}

		internal bool RebuildTotals {
			get {
				return m_bRebuildTotals;
			} 
			set {
				m_bRebuildTotals = value;
			} 
		}

		/// <summary>
		/// Sorts first if needed, then binary-searches with a temporary element that carries only
		/// the name. ArrayList.BinarySearch returns a negative number when no element matches,
		/// which callers treat as not found.
		/// </summary>
		internal int IndexOfName(string strElement, CultureInfo providerCulture)
		{
			if (!m_bSorted)
				RebuildIndexes();

			MapElement newMapElement = new MapElement (strElement, null, providerCulture);
			return InnerList.BinarySearch(newMapElement, new MapElementNameComparer());
		}
		/// <summary>
		/// Returns the stored element's Name when the comparer finds a match, otherwise the input
		/// string unchanged.
		/// </summary>
		internal string ResolveName(string strElement, CultureInfo providerCulture)
		{
			int nFind = IndexOfName (strElement, providerCulture);
			return (nFind >= 0 ? this [nFind].Name : strElement);
		}

		/// <summary>
		/// Before sorting, each element's CollectionIndex records its old position; nIndexes then
		/// maps old position to new. Example: list [B, A] where A.ParentIndex is 0 (B). If sorting
		/// yields [A, B], nIndexes[1]=0 and nIndexes[0]=1, so A.ParentIndex becomes 1, B's new
		/// position. ParentIndex values must be valid positions in the list before the sort.
		/// Because every ParentIndex ends up as a current position, calling this again keeps the
		/// links consistent.
		/// </summary>
		internal void RebuildIndexes()
		{
			IEnumerator ieItems = null;
			int nItemCount = Length;
			int i;

			for (i=0; i<nItemCount; ++i)
				this [i].CollectionIndex = i;

			// Sort for faster searching later:
			InnerList.Sort (new MapElementNameComparer());
			m_bSorted = true;

			int[] nIndexes = new int[nItemCount];

			for (i=0; i<nItemCount; ++i)
				nIndexes [this[i].CollectionIndex] = i;

			MapElement me;
			i = 0;
			ieItems = GetEnumerator();
			while (ieItems.MoveNext())
			{
				me = (MapElement) ieItems.Current;
				me.CollectionIndex = i;
				if (me.ParentIndex > -1)
					me.ParentIndex = nIndexes [me.ParentIndex];
				++i;
			}
		}

		internal MapElement FindByName(string strElement, CultureInfo providerCulture)
		{
			int nFind = IndexOfNameLookup (strElement, providerCulture);
			return (nFind >= 0 ? this [nFind] : null);
		}

		/// <summary>
		/// Return the <code>MapElement</code> index within the collection.
		/// </summary>
		internal int IndexOfNameLookup(string strElement, CultureInfo providerCulture)
		{
			return (IndexOfName (strElement, providerCulture));
		}

		/// <summary>
		/// Applies the gallery's element attributes to every shown element at level 0; null entries
		/// and other levels are skipped.
		/// </summary>
		internal void HideRootRegions()
		{
			MapElement me;

			for (int i=0; i<Count; i++)
			{
				me = this [i];
				if (me == null)
					continue;

				if (me.Level != 0)
					continue;

				if (me.ShowRegion)
					m_mapGallery.ApplyElementAttributes ( me );
			}
		}

		/// <summary>
		/// Clears the rule flags and counts the visible map elements at the detail level.
		/// </summary>
		internal void CountAllRegions ()
		{
			// Runs the same pass as CountRegionsAtDetail for its side effects and discards the
			// count.
			int gSP = 0;
			CountRegionsAtDetail (ref gSP);
		}
		/// <summary>
		/// Clears the rule flags and counts the visible map elements at the detail level.
		/// </summary>
		/// <param name="nSeriesPointsVisible">
		/// Number of visible map elements at the detail level.
		/// </param>
		internal void CountRegionsAtDetail (ref int nSeriesPointsVisible)
		{
			nSeriesPointsVisible = 0;

			// Resetting RuleRanYet here lets the next UpdateRegionVisibility apply attributes to
			// every element again.
			foreach (MapElement element in this) {
				element.RuleRanYet = false;

				if (element.ShowRegion && element.Level == m_mapGallery.DetailLevel)
					++nSeriesPointsVisible;

				if (element.TextChanged) {
					element.RestoreDisplayText();				
				}
			}
		}

		/// <summary>
		/// Shows all map elements together with their annotation objects and texts.
		/// </summary>
		internal void ShowAllRegions ()
		{
			MapElement me;
			IEnumerator ieMapElements = GetEnumerator();
			while (ieMapElements.MoveNext()) {
				me = (MapElement) ieMapElements.Current;
				me.ShowRegion = true;
				if (me.AnnotationObject != null) {
					me.AnnotationObject.Visible = true;
				}
				if (me.TextInternal != null)
					me.TextInternal.Visible = true;
			}
		}

		/// <summary>
		/// Clears the region data and the rule flag of every map element.
		/// </summary>
		internal void ClearRegionData()
		{
			MapElement me;
			IEnumerator ieMapElements = GetEnumerator();
			while (ieMapElements.MoveNext()) {
				me = (MapElement) ieMapElements.Current;

				if (me.RegionData != null)
					me.RegionData = null;
				me.RuleRanYet = false;
			}
		}

		/// <summary>
		/// Returns -1 without changes when the element has no collection index or there is no
		/// gallery. Otherwise it reuses the gallery's current title or appends a new one and stores
		/// its index.
		/// </summary>
		internal int UpdateTitles (MapElement mapElement)
		{
			int nCollectionIndex = mapElement.CollectionIndex;
			if (nCollectionIndex == -1)
				return -1;

			if (m_mapGallery == null)
				return -1;

			int nThisTitleIndex;
			bool bTitleAdded = false;

			TitleCollection titles;
			TitleDockable t;
			nThisTitleIndex = 0;
			titles = m_mapGallery.Map.Chart.Titles;

			if (m_mapGallery.CurrentTitleIndex != -1)
				nThisTitleIndex = m_mapGallery.CurrentTitleIndex;
			else
			{
				nThisTitleIndex = titles.Count; // if CurrentTitleIndex == -1 then no title exists at all:
				titles.Add(new TitleDockable ());
				m_mapGallery.CurrentTitleIndex = nThisTitleIndex; // store this index because we just added a new one!
				bTitleAdded = true;
			}
			t = titles [nThisTitleIndex];

			// A new title gets the text alone; an existing one gets it appended, e.g. "Europe"
			// with separator " / " and "France" becomes "Europe / France". Empty display text
			// leaves the title untouched.
			if (mapElement.DisplayText.Length > 0 && t != null)
			{
				if (bTitleAdded)
					t.Text = mapElement.DisplayText;	
				else
					t.Text = t.Text + m_mapGallery.TitleSeparator + mapElement.DisplayText;
				
				m_mapGallery.TitleAdded = m_mapGallery.ScaleInfo.m_rcChart.top;

				Font fTitleFont;
				if (m_mapGallery.TitleFont == null)
					fTitleFont = mapElement.FontInternal;
				else
					fTitleFont = m_mapGallery.TitleFont; 
				// Builds a new Font from the family, size and style of the chosen font, so the
				// title does not hold the same Font instance.
				t.Font = new Font (fTitleFont.FontFamily, fTitleFont.Size, fTitleFont.Style);
			}

			// Root elements lose their text. Elements whose parent is not the given element are
			// hidden at the detail level (with annotation and text too in ShowDefault mode), and
			// lose their text at other levels except the max detail level. Children of the given
			// element are left as they are.
			MapElement me;
			IEnumerator ieMapElements = GetEnumerator();
			while (ieMapElements.MoveNext())
			{
				me = (MapElement) ieMapElements.Current;
				if (me.ParentIndex == -1)
				{
					if (me.TextInternal != null)
						me.TextInternal.Visible = false;
				}
				else if (me.ParentIndex != nCollectionIndex)
				{
					if (me.Level == m_mapGallery.DetailLevel)
					{
						me.ShowRegion = false;
						if (m_mapGallery.DrillDownMode == DrillDownMode.ShowDefault)
						{
							if (me.AnnotationObject != null)
								me.AnnotationObject.Visible = false;
							if (me.TextInternal != null)
								me.TextInternal.Visible = false;
						}
					}
					else if (me.TextInternal != null && me.Level != m_mapGallery.MaxDetailLevel)
						me.TextInternal.Visible = false;
				}
			}
			// Makes the next UpdateRegionVisibility run even without forceZoomVisible.
			ForceApplyDefaultAttributes = true;

			return nCollectionIndex;
		}

		/// <summary>
		/// Gives each element a fresh ValueArray built from the chart's Series value and flags the
		/// totals for rebuilding.
		/// </summary>
		internal void RebuildRegionData (CultureInfo cultureInfo)
		{
			foreach (MapElement element in this) {
				element.RegionData = new ValueArray (m_mapGallery.Map.Chart.Data.Series);
			}

			m_bRebuildTotals = true;
		}

		/// <summary>
		/// For each of the chart's first Points names, finds the element and gives each of its
		/// ancestors a fresh ValueArray; the matched element keeps its own data. stringsFromMap
		/// must hold at least that many entries, and an ancestor shared by several names is reset
		/// each time.
		/// </summary>
		internal void ResolveNameIndexes (string[] stringsFromMap, CultureInfo cultureInfo)
		{
			int nPointCount;
			int i;
			int nIndexFind;
			MapElement me;
			int nParentIndex;

			nPointCount = m_mapGallery.Map.Chart.Data.Points;

			for (i=0; i<nPointCount; i++)
			{
				nIndexFind = IndexOfName (stringsFromMap[i], cultureInfo);

				if (nIndexFind >= 0)
				{
					me = this [nIndexFind];
					nParentIndex = me.ParentIndex;

					while (nParentIndex >= 0)
					{
						me = this [me.ParentIndex];
						me.RegionData = new ValueArray (m_mapGallery.Map.Chart.Data.Series);
						nParentIndex = me.ParentIndex;
					}
				}
			}

			m_bRebuildTotals = true;
		}

		/// <summary>
		/// Counts shown elements at the detail level, like CountRegionsAtDetail but without
		/// touching any element.
		/// </summary>
		internal int PointNumber	
		{
			get
			{
				int nPoints = 0;

				MapElement mapElement;
				IEnumerator ieMapElements = GetEnumerator();

				while (ieMapElements.MoveNext())
				{
					mapElement = (MapElement) ieMapElements.Current;

					if (mapElement.ShowRegion == false)
						continue;

					if (mapElement.Level != m_mapGallery.DetailLevel)
						continue;

					nPoints ++;					
				}
				return nPoints;
			}
		}

		/// <summary>
		/// Assigns consecutive PointIndex values to shown elements at the detail level in list
		/// order, writes each name as a label and copies up to nPoints values from RegionData into
		/// data.Y. Elements with null RegionData get a label but no Y values.
		/// </summary>
		internal void FillDataAndLabels (IData data, ILabelCollection labels, int nPoints)
		{
			MapElement me;

			int nPointCount = 0;
			IEnumerator ieMapElements = GetEnumerator();

			while (ieMapElements.MoveNext())
			{
				me = (MapElement) ieMapElements.Current;
				if (me.ShowRegion == false)
					continue;

				if (me.Level != m_mapGallery.DetailLevel)
					continue;

				me.PointIndex = nPointCount;
				labels [nPointCount] = me.Name;

				int j = 0;
				while (j < nPoints && me.RegionData != null)
				{
					data.Y[j, nPointCount] = me.RegionData.GetValue (j);
					j++;
				}

				nPointCount ++;
			}

			m_bRebuildTotals = false;
		}

		internal void RefreshRegions ()
		{
			UpdateRegionVisibility (false);
		}
		/// <summary>
		/// Does nothing unless defaults are pending or forceZoomVisible is set. The sort must come
		/// first because the ancestor walk reads ParentIndex as list positions.
		/// </summary>
		internal void UpdateRegionVisibility (bool forceZoomVisible)
		{
			if (m_bApplyDefaultAttributes == false && forceZoomVisible == false)
				return;

			if (m_bSorted == false)
				RebuildIndexes();

			MapElement mapElement;
			MapElement mapParentElement;
			IEnumerator ieMapElements;
			int nParentIndex;
			bool bParentRuled;
			bool bShownForAttributes;

			ieMapElements = GetEnumerator ();

			while (ieMapElements.MoveNext ())
			{
				mapElement = (MapElement) ieMapElements.Current;
				// With forceZoomVisible the element's own RuleRanYet is ignored, but a ruled
				// ancestor still causes a skip. The walk ends at a ParentIndex below zero.
				bParentRuled = mapElement.RuleRanYet && forceZoomVisible == false;

				if (bParentRuled == false)
				{
					nParentIndex = mapElement.ParentIndex;
					while (bParentRuled == false && nParentIndex >= 0)
					{
						mapParentElement = this [nParentIndex];
						bParentRuled = mapParentElement.RuleRanYet;
						nParentIndex = mapParentElement.ParentIndex;
					}
				}

				if (bParentRuled)
					continue;

				if (mapElement.Level != m_mapGallery.MaxDetailLevel)
					continue;

				bShownForAttributes = false;
				// In drill-down ShowDefault mode a hidden element is shown just long enough for
				// ApplyElementAttributes to treat it as visible, then hidden again.
				if (m_mapGallery.WithinDrillDown && mapElement.ShowRegion == false && m_mapGallery.DrillDownMode == DrillDownMode.ShowDefault)
				{
					mapElement.ShowRegion = true;
					bShownForAttributes = true;
				}

				m_mapGallery.ApplyElementAttributes ( mapElement );

				if (bShownForAttributes)
					mapElement.ShowRegion = false;

				mapElement.RuleRanYet = true;
			}

			// Clears both pending markers only after the whole pass, so an early return leaves
			// them set.
			m_mapGallery.DefaultAttributes.isDirty = false;
			m_bApplyDefaultAttributes = false;
		}

		internal VisibleMapRegions MaxDetailRegions
		{
			get
			{
				return this.GetVisibleRegions (m_mapGallery.MaxDetailLevel);
			}
		}

		internal VisibleMapRegions GetCurrentVisibleRegions ()
		{
			return GetVisibleRegions (m_mapGallery.DetailLevel);
		}
		
		/// <summary>
		/// Collects shown elements at nLevel in sorted order, sorting first if needed.
		/// </summary>
		internal VisibleMapRegions GetVisibleRegions (int nLevel)
		{
			if (!m_bSorted)
				RebuildIndexes ();
			
			VisibleMapRegions visibleMapRegions = new VisibleMapRegions ();
			
			foreach (MapElement mapElement in this)
				if (mapElement.ShowRegion && mapElement.Level == nLevel)
					visibleMapRegions.Add (mapElement);
			return visibleMapRegions;
		}

		internal int CountRegionsAtLevel (int nLevel)
		{
			int nRegionCount = 0;
			MapElement me;
			IEnumerator ieMapRegions = GetEnumerator();
			while (ieMapRegions.MoveNext ())
			{
				me = (MapElement) ieMapRegions.Current;
				if (me.ShowRegion == false)
					continue;
				if (me.Level != nLevel)
					continue;
				
				nRegionCount ++;
			}

			return nRegionCount;
		}

		/// <summary>
		/// Returns the zero-based nPointIndex-th shown element at nLevel, or null when there are
		/// fewer. Example: shown X, Y, Z at that level and index 1 gives Y. It uses the same filter
		/// and order as FillDataAndLabels, so at the detail level it matches PointIndex as long as
		/// the list is not re-sorted in between.
		/// </summary>
		internal MapElement FindRegionAt (int nPointIndex, int nLevel)
		{
			if (!m_bSorted)
				RebuildIndexes();
			MapElement me;
			MapElement visibleElement = null;

			int nCount = 0;
			IEnumerator ieMapRegions = GetEnumerator();
			while (ieMapRegions.MoveNext ())
			{
				me = (MapElement) ieMapRegions.Current;
				if (me.ShowRegion == false)
					continue;
				if (me.Level != nLevel)
					continue;

				if (nCount == nPointIndex)
				{
					visibleElement = me;
					break;
				}
				nCount ++;
			}

			return visibleElement;
		}

		/// <summary>
		/// Returns the first element whose IsZoomedTo is true, or null.
		/// </summary>
		internal MapElement FindZoomedElement ()
		{
			MapElement element;
			MapElement found = null;
			IEnumerator ieMapRegions = GetEnumerator();			
			while (ieMapRegions.MoveNext()) {
				element = (MapElement) ieMapRegions.Current;
				if (element.IsZoomedTo) {
					found = element;
					break;
				}
			}
			return found;
		}

		internal void ResetElements ()
		{
			MapElement me;
			IEnumerator ieMapRegions = GetEnumerator();			
			while (ieMapRegions.MoveNext())
			{
				me = (MapElement) ieMapRegions.Current;
				me.ClearZoomedFlag();
			}
		}

		/// <summary>
		/// Sets IsMaxDetailLevel only on elements whose LevelInternal equals dl, and rebinds
		/// annotation objects on every element.
		/// </summary>
		internal void SetMaxDetailFlags (int dl)
		{
			MapElement me;
			IEnumerator ieMapRegions = GetEnumerator();			
			while (ieMapRegions.MoveNext())
			{
				me = (MapElement) ieMapRegions.Current;
				me.IsMaxDetailLevel = me.LevelInternal == dl;
				me.BindAnnotationObjects();
			}
		}

		/// <summary>
		/// Serialize method.
		/// </summary>
		void IPersistable.Serialize(bool bLoading, IPersistBase pb) {
			pb.Serialize ("Sorted", ref m_bSorted, false);
			pb.Serialize ("RebuildTotals", ref m_bRebuildTotals, false);
		}

		MapGallery m_mapGallery = null;
		bool m_bSorted = false;
		/// <summary>
		/// Starts true so the first UpdateRegionVisibility call applies attributes.
		/// </summary>
		bool m_bApplyDefaultAttributes = true;
		/// <summary>
		/// Set by RebuildRegionData and ResolveNameIndexes, cleared by FillDataAndLabels.
		/// </summary>
		bool m_bRebuildTotals = true;
	}
}
