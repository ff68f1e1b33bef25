/*
 * Holds the label links that map a region's SVG text to data text and an optional display text,
 * and raises a repaint on the owning gallery whenever the dirty flag is set. Links come from
 * direct adds or from an XML file loaded when the file path is assigned, and BuildXml writes a
 * starting file from visible regions. Lookups either scan linearly (FindLink, FindDataText) or
 * sort the list and binary search it (ResolveDataText), keyed by SVG or data text according to
 * m_svgTextSort. A sorted flag is set after each sort and cleared by adds, inserts and key
 * changes, so the next binary search sorts again first.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	public sealed class LabelLinkCollection : CollectionBase, IList, IMapView, IPersistable
	{
		private bool m_dirty = false;
		private string m_labelLinkFile;
		private CultureInfo m_culture = CultureInfo.InvariantCulture;
		private MapGallery m_dataArea;
		/// <summary>
		/// True only right after SortLinks; every add, insert or key switch sets it false so
		/// BinarySearchIndex sorts before searching.
		/// </summary>
		private bool m_needsSort;
		private bool m_svgTextSort = true;
		/// <summary>
		/// Becomes true once any added link reports DiffDisplayText, and stays true until set
		/// through IMapView.Enabled.
		/// </summary>
		private bool m_diffDisplayText = false;

		/// <summary>
		/// default Constructor
		/// </summary>
		public LabelLinkCollection() : base()
		{
			
		}

		/// <summary>
		/// Constructor for LabelLinkCollection
		/// </summary>
		internal LabelLinkCollection(MapGallery m)				
		{
			m_dataArea = m;
		}

		/// <summary>
		/// Map gallery that owns the collection
		/// </summary>
		public MapGallery MapGallery
		{
			get
			{
				return m_dataArea;
			}
			set
			{
				m_dataArea = value;
			}
		}

		public CultureInfo Culture
		{
			get
			{
				return m_culture;
			}

			set
			{
				if(value == null) 
				{
					m_culture = CultureInfo.InvariantCulture;
				}
				else 
				{
					m_culture = value;						
				}
			}
		}

		internal bool IsDirty
		{
			get
			{
				return m_dirty;
			}
			set
			{
				m_dirty = value;
				if(m_dataArea != null) 
				{
					m_dataArea.RequestRepaint(RepaintFlags.LabelLinkMemChanged);
				}
			}
		}

		/// <summary>
		/// Reading or writing past the end first pads the list with empty links, e.g. this[3] on an
		/// empty list adds four links.
		/// </summary>
		public LabelLink this[int i]
		{
			get
			{
				this.EnsureSize(i);
				return (LabelLink) this.InnerList[i];
			}
			set
			{
				this.EnsureSize(i);
				this.List[i] = value;
				value.owner = this;
				if(m_diffDisplayText == false) 
				{
					m_diffDisplayText = value.DiffDisplayText;
				}
				
			}
		}

		/// <summary>
		/// Adds links until Count is minSize + 1; does nothing when Count already exceeds minSize.
		/// </summary>
		private void EnsureSize(int minSize)
		{
			int arraySize = this.Count;
			for(int i = arraySize; i <= minSize; i ++)
			{
				LabelLink newPoint = new LabelLink(m_culture);
				newPoint.owner = this;
				this.List.Add(newPoint);
			}
		}

		#region IList Members

		int System.Collections.IList.Add(object value)
		{
			IsDirty = true;
			m_needsSort = false;
			return InnerList.Add(value);
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			this.InnerList.Insert(index, value);
			m_needsSort = false;
		}

		#endregion

		#region API Declaration
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void AddRange(LabelLink[] items)
		{
			// Each added link is notified with this collection after the range is appended.
			this.InnerList.AddRange(items);
			IsDirty = true;
			m_needsSort = false;
			foreach(LabelLink item in items)
			{
				if(m_diffDisplayText == false) 
				{
					m_diffDisplayText = item.DiffDisplayText;
				}
				((IMapViewListener)item).NotifyViewChanged(this);
			}
		}

		/// <summary>
		/// Adds a label link to the collection
		/// </summary>
		/// <param name="labelLink"></param>
		public void Add(LabelLink labelLink)
		{
			this.AddRange(new LabelLink [] {labelLink});
		}

		internal void SortLinks()
		{
			this.InnerList.Sort(new LabelLink(this.Culture));
			m_needsSort = true;
		}
		
		/// <summary>
		/// Returns ArrayList.BinarySearch's result, a negative number when no link matches. The
		/// probe carries the key in SvgText or DataText depending on m_svgTextSort.
		/// </summary>
		internal int BinarySearchIndex(string dataObj)
		{
			LabelLink searchObj;
			if(m_needsSort == false)
				SortLinks();
			searchObj = new LabelLink(this.Culture);
			if(!m_svgTextSort)
				searchObj.DataText = dataObj;
			else
				searchObj.SvgText = dataObj;
			((IMapViewListener)searchObj).NotifyViewChanged(this);
			LabelLink comparer = new LabelLink(this.Culture);
			((IMapViewListener)comparer).NotifyViewChanged(this);
			return this.InnerList.BinarySearch(searchObj, comparer);
		}

		/// <summary>
		/// In SVG mode this maps SVG text to DataText; otherwise it maps data text to DisplayText.
		/// An unmatched key or a null DisplayText returns the input unchanged.
		/// </summary>
		internal string ResolveDataText(string dataObj)
		{
			int index = this.BinarySearchIndex(dataObj);
			if(index < 0)
				return dataObj;
			else
			{
				if(m_svgTextSort)
					return this[index].DataText;
				if(this[index].DisplayText != null)
					return this[index].DisplayText;
				else
					return dataObj;
			}

		}
		#endregion

		#region IMapView Members

		bool IMapView.ApplyParent
		{
			get
			{
				return m_svgTextSort;
			}
			// Changing the key field means the existing order may not fit the next search, so the
			// sorted flag is cleared.
			set
			{
				m_svgTextSort = value;
				m_needsSort = false;
			}
		}

		bool IMapView.Enabled
		{
			get
			{
				return m_diffDisplayText;
			}
			set
			{
				m_diffDisplayText = value;
			}
		}

		void IMapView.Refresh()
		{
			IsDirty = true;
		}

		/// <summary>
		/// The same calls read or write the four fields, depending on storing. When loading, links
		/// with no owner are then notified of this collection.
		/// </summary>
		void DravoTec.WinForms.Internal.IPersistable.Serialize(bool storing, IPersistBase storageFormat)
		{
			storageFormat.Serialize("IsDirty", ref m_dirty, false);
			storageFormat.Serialize("SvgTextSort", ref m_svgTextSort, false);
			storageFormat.Serialize("DiffDisplayText", ref m_diffDisplayText, false);
			storageFormat.Serialize("LabelLinkFile", ref m_labelLinkFile);
			if(storing)
				return;

			foreach(LabelLink labelLink in this)
			{
				if(labelLink.owner == null)
				{
					((IMapViewListener)labelLink).NotifyViewChanged(this);
				}
			}
		}

		internal void SetLinkFilePath(string labelLinkFile)
		{
			m_labelLinkFile = labelLinkFile;
		}
		internal string LabelLinkFile
		{
			get
			{
				return m_labelLinkFile;
			}
			// Loads links at once unless the gallery's map is in design mode; a null path only
			// clears the stored value. Loaded links are appended, not replacing existing ones.
			set
			{
				m_labelLinkFile = value;
				if((m_dataArea == null || !m_dataArea.Map.IsDesignMode) && (value != null))
					DeSerializeLabelLinks();		
			}
		}

		private void DeSerializeLabelLinks()
		{
			string labelLinkFilePath;

			if(string.IsNullOrEmpty(m_labelLinkFile))
				return;
			labelLinkFilePath = m_labelLinkFile;

			bool bExists = false;
			bExists = System.IO.File.Exists(labelLinkFilePath);
			// A path that does not exist as given is combined with the startup path and checked
			// again; if both fail a FileNotFoundException is thrown.
			if (!bExists)
			{
				// Not found as given, try again relative to the startup path
				labelLinkFilePath =  MapGallery.CombineWithStartupPath(labelLinkFilePath);
				bExists = System.IO.File.Exists(labelLinkFilePath);
			}
			if (!bExists)
				throw new FileNotFoundException("LabelLink File " + m_labelLinkFile + " Not Found.");

			try
			{
				XmlDocument xmlDocument = new XmlDocument();
				// With no resolver, external references in the file are not fetched.
				xmlDocument.XmlResolver = null;
				XmlElement parentElement;
				xmlDocument.Load(labelLinkFilePath);
				parentElement = xmlDocument.DocumentElement;
				if(parentElement != null && parentElement.HasChildNodes)  //ParentElement
				{
					
					// Element names are matched case-insensitively by upper-casing with the
					// collection's culture.
					if( parentElement.Name.ToUpper(m_culture) == "LABELLINKS")
					{
						foreach (XmlNode xmlNode in parentElement.ChildNodes)
						{
							if( xmlNode.Name.ToUpper(m_culture) == "LABELLINK")
							{
								ReadLinkNode(xmlNode);
							}
						}
					}
				}
			}
			catch(XmlException) //Probably incorrect Format or Read Failure
			{
				// A malformed file ends loading quietly; links read before the error stay in the
				// collection.
				return ;
			}
		}

		
		/// <summary>
		/// Later duplicate child elements overwrite earlier ones. A link is added only if an
		/// SvgText element was present, so DataText may still be null.
		/// </summary>
		internal void ReadLinkNode(XmlNode xmlLabelLinkRoot)
		{
			if(xmlLabelLinkRoot == null)
				return;

			string dataText = null;
			string svgText = null;
			string displayText = null;
			bool hasSvgText = false;
			foreach(XmlNode xmlNode in xmlLabelLinkRoot.ChildNodes)
			{
				string xmlNodeName = xmlNode.Name.ToUpper(m_culture);

				if(xmlNodeName == "DATATEXT")
				{
					dataText = xmlNode.InnerText;
					continue;
				}
				if(xmlNodeName == "SVGTEXT")
				{
					svgText = xmlNode.InnerText;
					// Turns the literal two-character escape pairs into a real carriage return and
					// line feed.
					if(svgText.IndexOf("\\r\\n") >= 0)
						svgText = svgText.Replace("\\r\\n","\r\n");
					hasSvgText = true;
					continue;
				}
				if(xmlNodeName == "DISPLAYTEXT")
				{
					// An empty DisplayText element leaves displayText null, so ResolveDataText
					// falls back to the key.
					if(xmlNode.InnerText.Length == 0)
						continue;
					displayText = xmlNode.InnerText;
					continue;
				}
			}
			if(hasSvgText)
			{
				this.Add(new LabelLink(dataText,svgText,displayText, m_culture));
			}	
		}

		// Creates a label link document from the visible map regions
		internal static XmlDocument BuildXml(VisibleMapRegions vmr)
		{
			XmlDocument xmlDoc = new XmlDocument();

			XmlElement rootElement = xmlDoc.CreateElement("LabelLinks");

			xmlDoc.AppendChild(rootElement);
			// Each region gives DataText and SvgText both set to its SVG text, plus an empty
			// DisplayText that ReadLinkNode reads back as null.
			foreach(MapRegion mr in vmr) 
			{
				XmlElement labelLink = xmlDoc.CreateElement("LabelLink");
				XmlElement dataText = xmlDoc.CreateElement("DataText");
				dataText.InnerText = mr.SvgText;
				XmlElement svgText = xmlDoc.CreateElement("SvgText");					
				svgText.InnerText = mr.SvgText;
				XmlElement displayText = xmlDoc.CreateElement("DisplayText");
				labelLink.AppendChild(dataText);
				labelLink.AppendChild(svgText);
				labelLink.AppendChild(displayText);
				rootElement.AppendChild(labelLink);
			}
			return xmlDoc;
		}
		/// <summary>
		/// Linear scan using ordinal string equality; returns the first match, or null if none
		/// matches or the search type is unknown.
		/// </summary>
		internal LabelLink FindLink(string key, LabelLinkSearchTypes searchType)
		{
			foreach(LabelLink ll in this)
			{
				switch(searchType)
				{
					case LabelLinkSearchTypes.FromData:
					{
						if(ll.DataText == key)
						{
							return ll;
						}
						break;
					}
					case LabelLinkSearchTypes.FromSvg:
						if(ll.SvgText == key)
						{
							return ll;
						}
						break;
					case LabelLinkSearchTypes.FromDisplay:
						if(ll.DisplayText == key)
						{
							return ll;
						}
						break;
				}
			}
			return null;
		}

		internal string FindDataText(string key, LabelLinkSearchTypes searchType)
		{
			switch(searchType)
			{
				case LabelLinkSearchTypes.FromSvg:
				case LabelLinkSearchTypes.FromDisplay:
				{
					LabelLink ll = FindLink(key, searchType);
					if(ll != null)
						return ll.DataText;
					else
						return key;
				}
				// FromData keys are already data text, so they are returned unchanged.
				default:
					return key;
			}
		}


		#endregion
		#region Typed Members

		public bool Contains(LabelLink labelObj)
		{
			return List.Contains(labelObj);
		}

		public void CopyTo(LabelLink[] array, int index)
		{
			List.CopyTo(array, index);
		}

		public int IndexOf(LabelLink labelObj)
		{
			return List.IndexOf(labelObj);
		}

		public void Insert(int index, LabelLink labelObj)
		{
			List.Insert(index, labelObj);
		}

		public void Remove(LabelLink labelObj)
		{
			List.Remove(labelObj);
		}

		#endregion
	}
}
