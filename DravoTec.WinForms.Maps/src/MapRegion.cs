using System.Collections;
using System.Drawing;

using DravoTec.WinForms.Annotation;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Class that represents a single region of a map.
	/// </summary>
	/// <remarks>
	/// This object is only accessible through <see cref="VisibleMapRegions.this[int]"/>.
	/// The <see cref="MapRegion"/> can be used to extract information about
	/// the current visible map elements.
	/// </remarks>
	public abstract class MapRegion 
	{
		/// <summary>
		/// Gets the data text of this region (DisplayKeyByDataText must be enabled)
		/// </summary>
		public abstract string DataText 
		{	
			get;
		}
			
		/// <summary>
		/// Gets the key text of this region (DisplayKeyBySvgText must be enabled)
		/// </summary>
		public abstract string SvgText
		{
			get;
		}
		
		/// <summary>
		/// Gets or sets the display text of this region (DisplayKeyByText must be enabled)
		/// </summary>
		public abstract string DisplayText
		{
			get;
			// This is the only text property with a setter; DataText and SvgText are read-only
			// here.
			set;
			
		}
		
		/// <summary>
		/// Gets the numeric value for this series for this map region
		/// </summary>
		/// <param name="series">The series to query.</param>
		/// <returns>The value of this map region for the selected series.</returns>
		public abstract double this[int series]
		{
			get;
		}

		/// <summary>
		/// Gets the cumulated attributes of the region this is attached to.
		/// </summary>
		public abstract PointAttributes PointAttributes
		{
			get;
		}

		/// <summary>
		/// Gets the hierarchy level of the region at the given coordinates.
		/// </summary>
		/// <remarks>
		/// If this level is set to <see cref="MapCollection.NoLimit"/> then
		/// this region can't be drilled down. Zoom will normally work independently
		/// of this value.
		/// </remarks>
		public abstract int Level
		{
			// A region whose level is MapCollection.NoLimit can't be drilled down, though ZoomTo
			// still applies to it.
			get;
		}

		/// <summary>
		/// Gets the point that corresponds to this instance
		/// </summary>
		public abstract int Point
		{
			get;
		}

		/// <summary>
		/// Gets the index of the monitored series that won this part of the map
		/// (See MonitorWinners property of the MapChart)
		/// </summary>
		public abstract int WinnerSeries
		{
			get;
		}

		/// <summary>
		/// Gets the border around this map element. Modifications are reflected
		/// on the map.
		/// </summary>
		/// <remarks>
		/// GradientFillAngle, GradientFillEndColor are ignored.
		/// Color can only be set to an opaque value.
		/// Since there is no text associated to this border, FillMode must be
		/// a solid color and not a texture. There is no Text on the border
		/// MiscAttributes must only have AllowStretching, AllowSqueezing, WrapText
		/// markers.
		/// </remarks>
		public abstract AnnotationObject Boundary
		{
			get;
		}

		/// <summary>
		/// Gets the mask used to display data over this map element. Modifications are reflected
		/// on the map.
		/// </summary>
		public abstract AnnotationObject Text
		{
			get;
		}


		/// <summary>
		/// Gets or sets the font of this region.
		/// </summary>
		public abstract Font Font
		{
			get;
			set;
		}

		/// <summary>
		/// Zoom the map around this map element. The map will not drill down
		/// even if it is currently possible.
		/// </summary>
		public abstract void ZoomTo();

		/// <summary>
		/// Drill down into further map levels if supported. Does not zoom the
		/// map.
		/// </summary>
		public abstract void DrillDownTo();
	}


	/// <summary>
	/// Class that contains a collection of all the regions visible and (from the user point of view)
	/// not obscured by another region.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This class is accessed through <see cref="AdvMap.VisibleRegions"/>.
	/// </para>
	/// <para>
	/// It is a collection of <see cref="MapRegion"/> that are gathered whenever a region is not completly
	/// obscured by another region. This is useful, the map zoomed and closer to the user and
	/// might not be visible anymore if it is hidden by another region. Additionally, this class
	/// gives you an entry point (the <see cref="MapRegion"/> class to allow for customization of
	/// the map (like display key, font, etc).
	/// </para>
	/// </remarks>
	/// <example>
	/// Some example usage of this object can be seen in the <see cref="AdvMap.VisibleRegions"/>
	/// help topic.
	/// </example>
	public class VisibleMapRegions : IEnumerable
	{
		/// <summary>
		/// Gets a <see cref="MapRegion"/> from this collection.
		/// </summary>
		/// <remarks>
		/// Note that zoom, clipping, and obscured region will trim that list of regions.
		/// Despite the perception of a collection, there is no 1 to 1 mapping between the base map collection
		/// of regions, and this one. If you need such a mapping, there is a <see cref="Maps.MapRegion.Point"/> property.
		/// If you want to know the number of elements this does not correspond to, call <see cref="Count"/>
		/// instead of <see cref="Maps.MapElements.Count"/>.
		/// </remarks>
		public MapRegion this[int i]
		{
			get
			{
				// Only the upper bound is checked: an index at or past Count yields null instead
				// of throwing, but a negative index still reaches the ArrayList and throws.
				return i < this.co.Count ? (MapRegion)this.co[i] : null;
			}
		}


		/// <summary>
		/// Regions are appended in the order they are gathered; indexer positions follow that order
		/// and are not the Point index of the region.
		/// </summary>
		internal void Add(MapRegion region)
		{
			this.co.Add(region);
		}

		/// <summary>
		/// Gets the number of <see cref="MapRegion"/> in this collection.
		/// </summary>
		public int Count
		{
			get 
			{
				return this.co.Count;
			}
		}

		/// <summary>
		/// Enumerates the underlying list directly, so adding a region while an enumeration is in
		/// progress makes the enumerator throw on its next step.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.co.GetEnumerator();
		}

		
		/// <summary>
		/// Holds MapRegion instances only, since the indexer casts each item to MapRegion on read.
		/// </summary>
		private ArrayList co = new ArrayList();
	}


	internal class MapElementNameComparer: IComparer
	{
		/// <summary>
		/// Orders map elements by Name so that a sort of MapElement items comes out alphabetical.
		/// </summary>
		int IComparer.Compare(object first, object second)
		{
			// The 'as' casts give null for any item that is not a MapElement, and reading Name on
			// null then throws; the compared list must hold only MapElement items.
			MapElement firstElement = first as MapElement;
			MapElement secondElement = second as MapElement;
			// Casing is significant because ignoreCase is false, and the culture rules come from
			// the second element only, so two elements with different cultures may compare
			// differently when their order is swapped.
			return string.Compare(firstElement.Name, secondElement.Name, false, secondElement.CultureInfo);
		}
	}
}
