/*
 * Models one region of a map gallery, tying together its boundary and text annotation objects, its
 * per-series values, its chart point and its place in a parent hierarchy. Most internal properties
 * are plain fields that the gallery fills in. The text annotation is found from the text object,
 * which may be a single text or a group, and the DisplayText, URL and Font setters push changes
 * into that annotation and into the gallery's label tables. The IUIObject members build tooltips
 * and a context menu from the ancestor visible at the gallery's current detail level. They route
 * menu commands either to gallery zoom and drill-down operations or to the chart's UI object for
 * the element's series and point. Serialize both saves and loads this state, rebinding the
 * annotations after a load.
 */
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;
using System;
using System.Drawing;
using System.Globalization;

namespace DravoTec.WinForms.Maps
{
	public class MapElement : MapRegion, IUIObject, IPersistable, ICloneable, IHighlightObject
	{
		/// <summary>
		/// Every repaint request this element issues uses this single flag value.
		/// </summary>
		private const RepaintFlags RepaintElements = RepaintFlags.Repaint;

		#region ICloneable Members

		/// <summary>
		/// MemberwiseClone copies field references, so the clone shares the annotation objects,
		/// value array and gallery. BindAnnotationObjects then makes those shared annotation
		/// objects report the clone as their UI object when the element is at maximum detail level.
		/// </summary>
		object ICloneable.Clone()
		{
			MapElement element = (MapElement)this.MemberwiseClone();
			element.BindAnnotationObjects();
			return element;
		}

		#endregion

		/// <summary>
		/// Leaves every field at its declared default: invariant culture, point and winner series
		/// -1, and the region shown.
		/// </summary>
		public MapElement()
		{
		}

		/// <summary>
		/// A null culture keeps the invariant-culture default instead of going through the setter.
		/// </summary>
		internal MapElement(MapGallery mapGallery, CultureInfo culture)
		{
			this.mapGallery = mapGallery;

			if (culture != null)
			{
				this.CultureInfo = culture;
			}
		}

		/// <summary>
		/// The name given here is what DataText and the $DataText URL macro return.
		/// </summary>
		internal MapElement(string name, MapGallery mapGallery, CultureInfo culture)
		{
			this.name = name;
			this.mapGallery = mapGallery;

			if (culture != null)
			{
				this.CultureInfo = culture;
			}
		}

		#region Methods (Overrides from MapRegion)

		#region Properties

		/// <summary>
		/// Returns the DataText for this elements. You should override this method if you want to use DataText label.
		/// </summary>
		/// <value>The DataText of this map element</value>
		public override string DataText
		{
			get { return this.Name; }
		}

		/// <summary>
		/// Returns the original name of this element.
		/// </summary>
		/// <value>The original name of this map element</value>
		internal string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Returns the text of this element.
		/// </summary>
		/// <value>The Text of this map element</value>
		public override string SvgText
		{
			get { return this.OriginalSvgText; }
		}

		/// <summary>
		/// Setting the original SVG text also overwrites the cached display text, so the next
		/// DisplayText read returns this value rather than the annotation's text.
		/// </summary>
		internal string OriginalSvgText
		{
			get { return this.originalSvgText; }
			set
			{
				this.originalSvgText = value;
				this.displayText = value;
			}
		}

		/// <summary>
		/// It returns the object that represent the boundary of this element. The returned object is an AnnotationObject.
		/// </summary>
		/// <value>The background annotation object associated with this map element</value>
		public override AnnotationObject Boundary
		{
			get { return this.AnnotationObject; }
		}

		/// <summary>
		/// It returns the text object of this element. The returned object is an AnnotationObject.
		/// </summary>
		/// <value>The text annotation object associated with this map element</value>
		public override AnnotationObject Text
		{
			get { return this.TextInternal; }
		}

		/// <summary>
		/// Assigning a non-null text object immediately resolves the AnnotationText inside it;
		/// assigning null leaves the previously resolved annotationText in place.
		/// </summary>
		internal AnnotationObject TextInternal
		{
			get { return this.annotationObjectText; }
			set
			{
				this.annotationObjectText = value;

				if (this.annotationObjectText != null)
				{
					this.DetermineTextAnnotation();
				}
			}
		}

		/// <summary>
		/// Matches exact runtime types only, so subclasses are not recognized and nested groups are
		/// not searched. In a group, the loop does not stop at a match, so with two text items the
		/// last one wins. With no match, annotationText keeps its previous value.
		/// </summary>
		private void DetermineTextAnnotation()
		{
			if (this.annotationObjectText.GetType() == typeof(AnnotationText))
			{
				this.annotationText = (AnnotationText)this.annotationObjectText;
			}
			else if (this.annotationObjectText.GetType() == typeof(AnnotationGroup))
			{
				AnnotationGroup group = (AnnotationGroup)this.annotationObjectText;

				foreach (AnnotationObject obj in group.List)
				{
					if (obj.GetType() == typeof(AnnotationText))
					{
						this.annotationText = (AnnotationText)obj;
					}
				}

			}
		}

		internal AnnotationObject AnnotationObject
		{
			get { return this.annotationObject; }
			set { this.annotationObject = value; }
		}

		/// <summary>
		/// Returns the level of this element.
		/// </summary>
		/// <value>The level of this map element</value>
		public override int Level
		{
			get { return this.LevelInternal; }
		}

		internal int LevelInternal
		{
			get { return this.level; }
			set { this.level = value; }
		}

		/// <summary>
		/// Returns which is the current winner series for this element.
		/// </summary>
		/// <value>The winner series for this map element</value>
		public override int WinnerSeries
		{
			get { return this.winnerSeries; }
		}

		/// <summary>
		/// -1 by default, meaning no winning series; PointAttributes, the tooltip and highlighting
		/// all depend on this value.
		/// </summary>
		internal int WinnerSeriesInternal
		{
			get { return this.winnerSeries; }
			set { this.winnerSeries = value; }
		}

		internal int ParentIndex
		{
			get { return this.parentIndex; }
			set { this.parentIndex = value; }
		}

		internal string UserLegendText
		{
			get { return this.userLegendText; }
			set { this.userLegendText = value; }
		}

		/// <summary>
		/// Returns the value of this element for the specified series index.
		/// </summary>
		/// <param name="series">The index of desired series</param>
		/// <returns>The value of this element for the specified series index</returns>
		public override double this[int series]
		{
			// Reads straight from the value array, so RegionData must already be assigned.
			get { return this.RegionData.GetValue(series); }
		}

		/// <summary>
		/// Holds one value per series; MergeRegionValues adds into it and the URL setter formats it
		/// for the $Values and $Value macros.
		/// </summary>
		internal ValueArray RegionData
		{
			get { return this.regionData; }
			set { this.regionData = value; }
		}

		/// <summary>
		/// Returns the point number (i.e. the index in DataPoint containing this element) for this element.
		/// </summary>
		/// <value>The point index of this map element</value>
		public override int Point
		{
			get { return this.pointNumber; }
		}

		/// <summary>
		/// -1 until the element is bound to a chart point; ApplyPointLabelFormat and the tooltip
		/// skip point-based formatting while it is -1.
		/// </summary>
		internal int PointIndex
		{
			get { return this.pointNumber; }
			set { this.pointNumber = value; }
		}

		/// <summary>
		/// Returns the <see cref="DataPoint"/> object associated with this element.
		/// </summary>
		/// <returns>The <see cref="DataPoint"/> related to this element</returns>
		public override PointAttributes PointAttributes
		{
			get
			{
				// Indexes chart points by winner series and point index. Without a gallery there
				// is no chart to ask, so null is returned, and GetCommandMenu then returns -1.
				if (this.MapGallery != null)
					return this.MapGallery.Map.Chart.Points[this.WinnerSeriesInternal, this.PointIndex];
				else
					return null;
			}
		}

		internal AttributesBase AttributesBaseInternal
		{
			get { return this.attributesBase; }
			set { this.attributesBase = value; }
		}

		internal bool TextWithPath
		{
			get { return this.svgTextWithPath; }
			set { this.svgTextWithPath = value; }
		}

		/// <summary>
		/// Decides where the Font setter writes: Secondary targets the text annotation, and any
		/// other mode, including the Tertiary default, targets the attributes' marker font.
		/// </summary>
		internal ViewMode ElementFont
		{
			get { return this.elementFont; }
			set { this.elementFont = value; }
		}

		#endregion

		/// <summary>
		/// This method returns or sets the Text associated to this element.
		/// </summary>
		/// <value>The displayed text for this map element</value>
		public override string DisplayText
		{
			// Acts as a cache: while displayText is null, the first read copies the text
			// annotation's current text into it.
			get
			{
				if (this.displayText == null && this.annotationText != null)
				{
					this.displayText = this.annotationText.Text;
				}

				return this.displayText;
			}
			set
			{
				// Resolves the text annotation from the current text object if none has been found
				// yet.
				if (this.annotationText == null)
				{
					this.DetermineTextAnnotation();
				}

				// The label link is looked up by the annotation's old text before that text is
				// overwritten, so the link matching the previous label can be renamed below.
				LabelLink link = this.mapGallery.LabelLinks.FindLink(this.annotationText.Text, LabelLinkSearchTypes.FromDisplay);
				// Annotation and cache are written together, so the getter returns the new text
				// without rereading the annotation.
				this.annotationText.Text = this.displayText = value;

				// With dual data, the gallery's current label for this point is saved into the
				// original legends before the next step may replace it.
				if (this.mapGallery.MapData.DualData)
				{
					this.mapGallery.OrginalLegends[this.PointIndex] = this.mapGallery.Labels[this.PointIndex];
				}

				if (((IMapView)this.mapGallery.LabelLinks).Enabled)
				{
					this.mapGallery.Labels[this.PointIndex] = value;
				}

				if (link != null)
				{
					// Renaming the link must not change the collection's dirty state, so the flag
					// is saved and restored around the assignment.
					bool isDirty = this.mapGallery.LabelLinks.IsDirty;
					link.DisplayText = value;
					this.mapGallery.LabelLinks.IsDirty = isDirty;
				}
			}
		}

		/// <summary>
		/// Reports false and ignores writes until a text annotation has been resolved.
		/// </summary>
		internal bool VisibleText
		{
			get
			{
				if (this.annotationText == null)
					return false;

				return this.annotationText.Visible;
			}
			set
			{
				if (this.annotationText == null)
					return;

				this.annotationText.Visible = value;
			}
		}

		/// <summary>
		/// Null assignments are ignored, so once set this font cannot be cleared through the
		/// setter.
		/// </summary>
		internal Font SvgFont
		{
			get { return this.svgFont; }
			set
			{
				if (value != null)
				{
					this.svgFont = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets the font associated with the text in this element.
		/// </summary>
		/// <value>The displayed font for this map element</value>
		public override Font Font
		{
			get { return this.FontInternal; }
			set
			{
				// A null font is ignored. With ElementFont set to Secondary, the text annotation
				// gets a copy of the family, size and style, and a repaint is requested; otherwise
				// only the attributes' marker font is replaced, with no repaint here.
				if (value == null)
					return;

				if (this.ElementFont == ViewMode.Secondary)
				{
					this.FontInternal = new Font(value.FontFamily, value.Size, value.Style);
					this.MapGallery.RequestRepaint(RepaintElements);
				}
				else
				{
					this.attributesBase.markerFont = new Font(value.FontFamily, value.Size, value.Style);
				}
			}
		}

		/// <summary>
		/// Returns null and ignores writes when there is no text annotation; writes store a new
		/// Font built from the value's family, size and style, not the passed instance.
		/// </summary>
		internal Font FontInternal
		{
			get
			{
				if (this.annotationText == null)
					return null;
				return this.annotationText.Font;
			}
			set
			{
				if (this.annotationText == null)
					return;
				this.annotationText.Font = new Font(value.FontFamily, value.Size, value.Style);
			}
		}

		internal bool ShowRegion
		{
			get { return this.showRegion; }
			set { this.showRegion = value; }
		}

		#endregion

		internal bool RuleRanYet
		{
			get { return this.ruleRanYet; }
			set { this.ruleRanYet = value; }
		}

		internal int CollectionIndex
		{
			get { return this.collectionIndex; }
			set { this.collectionIndex = value; }
		}

		/// <summary>
		/// A null assignment becomes the invariant culture, so the setter never leaves culture
		/// null; it controls how values are formatted in URLs.
		/// </summary>
		internal CultureInfo CultureInfo
		{
			get { return this.culture; }
			set
			{
				if (value == null)
				{
					this.culture = CultureInfo.InvariantCulture;
				}
				else
				{
					this.culture = value;
				}
			}
		}

		/// <summary>
		/// Macros are expanded only when the URL's first '$' is not doubled, a text annotation
		/// exists and its text is non-empty. Example: "p?n=$Name&amp;v=$Value" for an element
		/// labelled "North" with winner series 1 holding 2.5, invariant culture, becomes
		/// "p?n=North&amp;v=2.5".
		/// </summary>
		internal string URL
		{
			set
			{
				string url = value;

				if (url != null && this.CheckIfURLNeedsDrillDownParams(url) && this.annotationText != null)
				{
					string name = this.annotationText.Text;

					if (name.Length != 0)
					{
						// $Name takes the annotation's current text, $DataText the element name
						// and $SVGText the original SVG text.
						url = url.Replace("$Name", name);
						url = url.Replace("$DataText", this.name);
						url = url.Replace("$SVGText", this.originalSvgText);

						if (this.RegionData != null)
						{
							string values = this.RegionData.FormatValues(this.culture);

							// $Values is replaced before $Value, because replacing $Value first
							// would also rewrite the start of every "$Values".
							if (values.Length != 0)
							{
								url = url.Replace("$Values", values);
							}

							if (this.WinnerSeries >= 0)
							{
								url = url.Replace("$Value", this.RegionData.GetValue(this.WinnerSeries).ToString(this.culture));
							}
						}
					}
				}

				// The result, expanded or not, goes to both the boundary and the text links, so
				// both annotation objects must exist.
				this.annotationObject.Link.Url = url;
				this.annotationObjectText.Link.Url = url;
			}
		}

		internal string Target
		{
			set
			{
				// The same target is applied to both links, like the URL.
				this.annotationObject.Link.Target = value;
				this.annotationObjectText.Link.Target = value;
			}
		}

		/// <summary>
		/// Only the first '$' is checked. Examples: "a$Name" gives true, "a$$b" gives false, "abc"
		/// gives false, and a trailing "a$" gives true because no character follows it.
		/// </summary>
		private bool CheckIfURLNeedsDrillDownParams(string url)
		{
			int pos = url.IndexOf('$');

			if (pos == -1)
			{
				return false;
			}

			if (pos + 1 < url.Length && url[pos + 1] == '$')
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Set by ApplyPointLabelFormat after it formats the label, and cleared by
		/// RestoreDisplayText.
		/// </summary>
		internal bool TextChanged
		{
			get { return this.textChanged; }
		}

		internal string BackupDisplayText
		{
			get { return this.displayText; }
			set { this.displayText = value; }
		}

		internal MapGallery MapGallery
		{
			get { return this.mapGallery; }
			set { this.mapGallery = value; }
		}

		internal bool IsMaxDetailLevel
		{
			get { return this.isMaxDetailLevel; }
			set { this.isMaxDetailLevel = value; }
		}

		/// <summary>
		/// The collection-wide reset runs before this element's flag is written, so the reset does
		/// not act on the new value.
		/// </summary>
		private void SetIsZoomedTo(bool value)
		{
			this.mapGallery.MapElementCollection.ResetElements();
			this.isZoomedTo = value;
		}

		internal bool IsZoomedTo
		{
			get { return this.isZoomedTo; }
		}

		/// <summary>
		/// Clears only this element's flag, without resetting the rest of the collection.
		/// </summary>
		internal void ClearZoomedFlag()
		{
			this.isZoomedTo = false;
		}

		#region Methods (public)

		/// <summary>
		/// This method is used to set this map element to the first zoomed to element.
		/// </summary>
		public override void ZoomTo()
		{
			// The repaint and zoom flag are applied only when the gallery accepts this element as
			// the selection.
			if (this.MapGallery.SetSelectedElement(this))
			{
				this.MapGallery.RequestRepaint(RepaintElements);
				this.SetIsZoomedTo(true);
			}
		}

		/// <summary>
		/// This method is used to set this element as the first drilled element.
		/// </summary>
		public override void DrillDownTo()
		{
			if (this.MapGallery.DrillDownTo(this))
			{
				// After a successful drill-down, the data is converted again before the repaint is
				// requested.
				this.MapGallery.TryConvertData(true);
				this.MapGallery.RequestRepaint(RepaintElements);
			}
		}

		#endregion

		private Font svgFont;
		private AnnotationObject annotationObject;
		/// <summary>
		/// The text object as assigned, which may be a group; annotationText below holds the
		/// AnnotationText resolved from it.
		/// </summary>
		private AnnotationObject annotationObjectText;
		private AnnotationText annotationText;
		private int level;
		private int parentIndex;
		private ValueArray regionData;
		private string toolTipFormat;
		private string userLegendText;
		private AttributesBase attributesBase;
		private bool svgTextWithPath;
		private MapGallery mapGallery;
		/// <summary>
		/// Cached display text; null means the next DisplayText read copies it from the annotation.
		/// </summary>
		private string displayText;
		private bool textChanged;
		private bool isZoomedTo;
		private bool isMaxDetailLevel;
		private string name = string.Empty;
		private string originalSvgText = string.Empty;
		/// <summary>
		/// -1 means the element is not bound to a chart point.
		/// </summary>
		private int pointNumber = -1;
		private int winnerSeries = -1;
		private Color textColor = Color.Black;
		private ViewMode elementFont = ViewMode.Tertiary;
		private bool showRegion = true;
		private bool ruleRanYet = false;
		private int collectionIndex = -1;
		private CultureInfo culture = CultureInfo.InvariantCulture;

		/// <summary>
		/// Adds the other array into this one element by element, but only when the lengths match;
		/// otherwise it returns false and leaves both arrays untouched. Example: [1, 2] merged with
		/// [3, 4] becomes [4, 6], and the argument is not modified.
		/// </summary>
		internal bool MergeRegionValues(ValueArray regionData)
		{
			if (this.regionData.GetLength() != regionData.GetLength())
			{
				return false;
			}
			else
			{
				for (int i = 0; i < this.regionData.GetLength(); i++)
				{
					this.regionData.SetValue(i, this.regionData.GetValue(i) + regionData.GetValue(i));
				}
				return true;
			}
		}

		/// <summary>
		/// Only elements whose level differs from the gallery's detail level get the cached text
		/// back, and only when the annotation's text differs from it. This undoes labels formatted
		/// by ApplyPointLabelFormat, while elements at the current level stay formatted.
		/// </summary>
		internal void RestoreDisplayText()
		{
			if (this.mapGallery == null || this.annotationText == null)
			{
				return;
			}

			if (this.Level != this.mapGallery.DetailLevel
				&& this.displayText != null
				&& this.annotationText.Text != this.displayText)
			{
				this.annotationText.Text = this.displayText;
				this.textChanged = false;
			}
		}

		/// <summary>
		/// Overwrites only the annotation text with the chart's macro expansion for this series and
		/// point, leaving displayText intact so RestoreDisplayText can put it back. It does nothing
		/// unless the element has a point index and the format is non-null.
		/// </summary>
		internal void ApplyPointLabelFormat(AttributesBase ab)
		{
			if (this.mapGallery == null || ab == null || this.annotationText == null)
			{
				return;
			}

			if (this.pointNumber > -1 && ab.pointLabels.format != null)
			{
				this.annotationText.Text = this.mapGallery.Map.Chart.ExpandMacros(ab.pointLabels.format, this.WinnerSeries, this.pointNumber, true);
				this.textChanged = true;
			}
		}
		#region IPersistable Members

		/// <summary>
		/// One method both saves and loads, chosen by saving; each ref call either writes the field
		/// or fills it, so keys and defaults must match in both directions. Annotation objects and
		/// region values are handled only for template contents when not negotiating.
		/// </summary>
		void IPersistable.Serialize(bool saving, IPersistBase pb)
		{
			FileContents fc = (FileContents)pb.FileContents;
			bool negotiating = ((pb.Flags & PersFlags.Negotiate) != 0);

			pb.Serialize("Name", ref this.name);
			pb.Serialize("OrigSvgText", ref this.originalSvgText);
			pb.Serialize("BackupDispText", ref this.displayText);
			pb.Serialize("Level", ref this.level, 0);
			pb.Serialize("ParentIndex", ref this.parentIndex, 0);
			pb.Serialize("IsMaxDetailLevel", ref this.isMaxDetailLevel, false);

			if ((fc & FileContents.Template) != 0 && !negotiating)
			{
				this.annotationObject = (AnnotationObject)pb.Serialize("AnnotationObjectRegion", this.annotationObject, "AnnotationObject", default(ObjFlags));
				this.annotationObjectText = (AnnotationObject)pb.Serialize("AnnotationObjectText", this.annotationObjectText, "AnnotationObject", default(ObjFlags));

				// IsMaxDetailLevel has already been read above, which the rebinding needs to
				// decide whether this element becomes the annotations' UI object.
				if (!saving)
				{
					this.DetermineTextAnnotation();
					this.BindAnnotationObjects();
				}

				int size = 0;
				ValueArray values = null;

				// Values are stored as a count followed by one entry per index. Example: [1.5, 0,
				// 2] saves RegionDataObjSize 3 and RegionDataObj0 to RegionDataObj2. Loading a
				// count of 0 creates no array and leaves regionData as it was.
				if (saving)
				{
					if (this.regionData != null)
					{
						size = this.regionData.GetLength();
						values = this.regionData;
					}

					pb.Serialize("RegionDataObjSize", ref size, 0);
				}
				else
				{
					pb.Serialize("RegionDataObjSize", ref size, 0);

					if (size > 0)
					{
						this.regionData = new ValueArray(size);
						values = this.regionData;
					}
				}

				if (values != null)
				{
					double value = 0.0;

					for (int i = 0; i < size; i++)
					{
						if (saving)
						{
							value = values.GetValue(i);
						}

						pb.Serialize("RegionDataObj" + i, ref value, 0.0);

						if (!saving)
						{
							values.SetValue(i, value);
						}

						// Resets value so each index starts from the same 0.0 default in both
						// directions.
						value = 0.0;
					}
				}
			}

			pb.Serialize("ToolTip", ref this.toolTipFormat);
			pb.Serialize("UserLegendText", ref this.userLegendText);
			pb.Serialize("PointNumber", ref this.pointNumber, -1);

			this.attributesBase = (AttributesBase)pb.Serialize("AttributesBase", this.attributesBase, "AttributesBase", ObjFlags.NoCurrObj);

			pb.Serialize("WinnerSeries", ref this.winnerSeries, -1);
			pb.Serialize("TextColor", ref this.textColor);
			pb.Serialize("TextWithPathBool", ref this.svgTextWithPath, false);
			this.elementFont = (ViewMode)pb.Serialize("ElementFont", (System.Enum)this.elementFont,
																	  (System.Enum)ViewMode.Tertiary);
			pb.Serialize("ShowRegion", ref this.showRegion, true);
			pb.Serialize("RanRule", ref this.ruleRanYet, false);
			pb.Serialize("ZoomedTo", ref this.isZoomedTo, false);
			pb.Serialize("CollIndex", ref this.collectionIndex, -1);

			// The culture is stored by name and rebuilt with new CultureInfo on load; a missing
			// name loads as the invariant culture.
			string currentCulture;

			if (this.culture == null)
				currentCulture = null;
			else
				currentCulture = this.culture.Name;

			pb.Serialize("Culture", ref currentCulture);

			if (!saving)
			{
				if (currentCulture == null)
					this.culture = CultureInfo.InvariantCulture;
				else
					this.culture = new CultureInfo(currentCulture);
			}
		}

		#endregion
		/// <summary>
		/// Only at maximum detail level does this element become the annotation objects' external
		/// UI object; at other levels their existing binding is left unchanged.
		/// </summary>
		internal void BindAnnotationObjects()
		{
			this.ApplyAnnotationNeed(this.annotationObject);
			this.ApplyAnnotationNeed(this.annotationObjectText);
		}
		private void ApplyAnnotationNeed(AnnotationObject link)
		{
			if (link == null)
				return;

			if (!this.IsMaxDetailLevel)
				return;

			link.ExternalUIObject = this;
		}
		#region IUIObject Members

		/// <summary>
		/// Climbs the parent chain while the element's level is above the gallery's detail level
		/// and a parent exists, so tooltips describe the region visible at the current level.
		/// Example: with detail level 1, a level-2 element uses its level-1 parent. The tooltip
		/// expands the chart's tooltip format for that ancestor's series and point, or falls back
		/// to its name if unbound. Other ids return null.
		/// </summary>
		string IUIObject.GetString(UIString id)
		{
			string ret = null;
			MapElementCollection col = this.mapGallery.MapElementCollection;
			MapElement element = this;

			while (element.Level > this.mapGallery.DetailLevel && element.ParentIndex != -1)
			{
				element = col[element.ParentIndex];
			}

			switch (id)
			{
				case UIString.Tooltip:
					if (element.Point > -1 && element.WinnerSeries > -1)
					{
						Chart chart = this.mapGallery.Map.Chart;
						ret = chart.ExpandMacros(chart.ToolTipFormat, element.WinnerSeries, element.Point, true);
					}
					else
					{
						ret = element.Name;
					}
					break;
				case UIString.Tip:
					return this.mapGallery.GetElementKey(element);
			}
			return ret;
		}

		/// <summary>
		/// Returns -1 when there is no chart point. Otherwise it updates the commands at offsets
		/// from the gallery's FirstCommand, skipping any that are missing: 0 zoom, 1 drill down, 2
		/// cancel, 3 unchecked, 4 and 5 enabled by detail level. It returns the index for offset 6.
		/// </summary>
		int IUIObject.GetCommandMenu()
		{
			if (this.PointAttributes == null)
				return -1;

			int pos = -1;
			ICommandCollection commands = this.mapGallery.Map.Chart.Commands;
			// Menu labels use only the first line of multi-line text plus "...". Example:
			// "North\r\nRegion" gives the zoom_to string followed by "North...".
			if (this.DisplayText.Length > 0)
			{
				pos = this.DisplayText.IndexOf("\r\n");
			}
			int rIndex = commands.GetCommandIndexFromID(this.mapGallery.FirstCommand);
			Command command;
			if (rIndex >= 0 && (command = commands.GetCommandFromIndex(rIndex)) != null)
			{
				if (this.isZoomedTo)
				{
					command.Text = this.mapGallery.GetLocalizedString("zoom_out");
				}
				else if (pos == -1)
				{
					command.Text = this.mapGallery.GetLocalizedString("zoom_to") + this.DisplayText;
				}
				else
				{
					command.Text = this.mapGallery.GetLocalizedString("zoom_to") + this.DisplayText.Substring(0, pos) + "...";
				}
			}

			rIndex = commands.GetCommandIndexFromID(this.mapGallery.FirstCommand + 1);
			if (rIndex >= 0 && (command = commands.GetCommandFromIndex(rIndex)) != null)
			{
				// At maximum detail level, or when drill-down handlers are attached, the generic
				// label is shown, and the command is enabled only if a handler is attached.
				if (this.mapGallery.Map.DrillingDownAttached || this.mapGallery.Map.DrilledDownAttached || this.Level == this.mapGallery.MaxDetailLevel)
				{
					command.Enabled = this.mapGallery.Map.DrillingDownAttached || this.mapGallery.Map.DrilledDownAttached;
					command.Text = this.mapGallery.GetLocalizedString("drill_down");
				}
				else
				{
					if (pos != -1)
					{
						command.Text = this.mapGallery.GetLocalizedString("drill_down_to") + this.DisplayText.Substring(0, pos) + "...";
					}
					else
					{
						command.Text = this.mapGallery.GetLocalizedString("drill_down_to") + this.DisplayText;
					}
					command.Enabled = true;
				}
			}

			rIndex = commands.GetCommandIndexFromID(this.mapGallery.FirstCommand + 2);
			if (rIndex >= 0 && (command = commands.GetCommandFromIndex(rIndex)) != null)
			{
				command.Enabled = this.mapGallery.WithinDrillDown || this.mapGallery.Map.CancellingDrillDownAttached || this.mapGallery.Map.CancelledDrillDownAttached;
			}

			rIndex = commands.GetCommandIndexFromID(this.mapGallery.FirstCommand + 4);
			if (rIndex >= 0 && (command = commands.GetCommandFromIndex(rIndex)) != null)
			{
				command.Enabled = this.mapGallery.DetailLevel > 0;
			}

			rIndex = commands.GetCommandIndexFromID(this.mapGallery.FirstCommand + 5);
			if (rIndex >= 0 && (command = commands.GetCommandFromIndex(rIndex)) != null)
			{
				command.Enabled = this.mapGallery.DetailLevel < this.mapGallery.MaxDetailLevel;
			}

			rIndex = commands.GetCommandIndexFromID(this.mapGallery.FirstCommand + 3);
			if (rIndex >= 0 && (command = commands.GetCommandFromIndex(rIndex)) != null)
			{
				command.Checked = false;
			}

			// The command at this fixed index mirrors the point labels' visibility in its check
			// mark.
			command = commands.GetCommandFromIndex(26);
			if (command != null)
			{
				command.Checked = this.PointAttributes.PointLabels.Visible;
			}

			return commands.GetCommandIndexFromID(this.mapGallery.FirstCommand + 6);
		}


		/// <summary>
		/// Builds the chart's UI object for this series and point first, so anything not handled
		/// here can be forwarded. The three fixed ids act directly only when the element has
		/// exactly one value: they toggle label visibility or set the colour or label text colour
		/// of point 0 from palette entry nID2 when that entry is in range. Other ids are read as
		/// offsets from FirstCommand.
		/// </summary>
		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs cea, ref bool cancel)
		{
			bool b = false;
			IUIObject obj = ((IPaintDCHost)this.mapGallery.Map.Chart).BuildUIObject(new SeriesPointIndex(this.WinnerSeries, this.PointIndex));
			switch (cea.nID)
			{
				case 29466:
					if (this.RegionData.GetLength() == 1)
					{
						Chart chart = this.mapGallery.Map.Chart;
						chart.Points[0, this.PointIndex].PointLabels.Visible = !chart.Points[0, this.PointIndex].PointLabels.Visible;
					}
					else
					{
						obj.OnCommandEvent(sender, cea, ref cancel);
					}
					break;
				case 29468:
					if (this.RegionData.GetLength() == 1)
					{
						IContainerX container = this.mapGallery.Map.Chart;
						if (container != null)
						{
							System.Drawing.Color[] colors = container.GetPaletteColors();
							if (colors != null && colors.Length > cea.nID2)
							{
								this.mapGallery.Map.Chart.Points[0, this.PointIndex].Color = colors[cea.nID2];
							}
						}
					}
					else
					{
						obj.OnCommandEvent(sender, cea, ref cancel);
					}
					break;
				case 29469:
					if (this.RegionData.GetLength() == 1)
					{
						IContainerX container = this.mapGallery.Map.Chart;
						if (container != null)
						{
							System.Drawing.Color[] colors = container.GetPaletteColors();
							if (colors != null && colors.Length > cea.nID2)
							{
								this.mapGallery.Map.Chart.Points[0, this.PointIndex].PointLabels.TextColor = colors[cea.nID2];
							}
						}
					}
					else
					{
						obj.OnCommandEvent(sender, cea, ref cancel);
					}
					break;
				default:
					int id = cea.nID - this.mapGallery.FirstCommand;
					switch (id)
					{
						case 0:
							// Offset 0 toggles zoom: a zoomed element clears the drill-down,
							// otherwise it becomes the selection, and the flag flips either way
							// after the collection reset.
							if (this.isZoomedTo)
							{
								this.mapGallery.ClearDrillDown();
							}
							else
							{
								b = this.mapGallery.SetSelectedElement(this);
							}
							this.SetIsZoomedTo(!this.isZoomedTo);
							break;
						case 1:
							b = this.mapGallery.DrillDownTo(this);
							break;
						case 2:
							this.mapGallery.CancelDrillDown(this);
							break;
						case 4:
							this.mapGallery.ZoomOut();
							break;
						case 5:
							this.mapGallery.ZoomIn();
							break;
						default:
							obj.OnCommandEvent(sender, cea, ref cancel);
							break;
					}
					break;
			}

			// A repaint is requested only when selection or drill-down reported success.
			if (b)
			{
				this.mapGallery.RequestRepaint(RepaintElements);
			}
		}

		/// <summary>
		/// Hit testing reports map elements as legend hits with no context data.
		/// </summary>
		HitType IHitTestElement.HitType
		{
			get { return HitType.Legend; }
		}

		object IHitTestElement.ContextData
		{
			get { return null; }
		}


		/// <summary>
		/// Mouse tracking is never handled by the element itself.
		/// </summary>
		bool IUIObject.MouseTrack(int x, int y)
		{
			return false;
		}

		object IUIObject.GetValue(UIValue id)
		{
			// Hyperlink returns the boundary link and Color returns the boundary colour or
			// Color.Empty. TextColor comes from the chart point's labels, or Color.Empty when
			// there is no text object. Owner returns the map, and any other id returns null.
			switch (id)
			{
				case UIValue.Hyperlink:
					return this.AnnotationObject.Link;
				case UIValue.Color:
					if (this.AnnotationObject != null)
					{
						return this.AnnotationObject.Color;
					}
					else
					{
						return Color.Empty;
					}
				case UIValue.TextColor:
					if (this.TextInternal == null)
						return Color.Empty;
					return this.PointAttributes.PointLabels.TextColor;
				case UIValue.Owner:
					return this.mapGallery.Map;
			}
			return null;
		}

		#endregion

		#region IHighlightObject Members

		bool IHighlightObject.IsHighlight(Chart chart, object sender, HighlightEventArgs hea)
		{
			// The element takes part in highlighting when either its winner series or its point
			// index is set. The resolver uses the point only when the chart has series data and
			// passes -1 otherwise; a fully unbound element returns false.
			if (this.WinnerSeriesInternal != -1 || this.PointIndex != -1)
			{
				if (chart.Data.Series > 0)
				{
					hea.Resolver = new SeriesPointResolver(chart, this.WinnerSeriesInternal, this.PointIndex, false);
				}
				else
				{
					hea.Resolver = new SeriesPointResolver(chart, this.WinnerSeriesInternal, -1, false);
				}
				return true;
			}
			return false;
		}

		#endregion

	}	
}
