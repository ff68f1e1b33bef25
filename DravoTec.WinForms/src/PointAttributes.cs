/*
 * Keeps per-point chart display settings sparsely in a hashtable keyed by AttributeCode, and falls
 * back to chart-wide global attributes from the ambient for any key that is not stored. Property
 * setters go through SetAttribute, which stores the value, ORs the code's MultiFlag into the
 * global multiMask and asks for a repaint. When no ambient is attached yet, the flag is parked
 * under DelayedMultiMask instead. Getters go through GetAttribute, and with fallback requested
 * they reach ResolveAttributeValue for computed defaults such as index-based series colors. After
 * loading, SetAmbient merges the parked mask, rebinds the Link and turns saved axis indices into
 * axis objects.
 */
using System;

using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Defines view-related attributes of a Point class.
	/// </summary>
	public class PointAttributes : MarshalByRefObject, 
		IPersistable, IRequiresAmbient, IDisposable, IUIObject
	{
		/// <summary>
		/// Null while nothing is stored; RemoveAttribute sets it back to null when its last entry
		/// goes, so every reader checks for null first. The DelayedMultiMask entry also lives here
		/// and counts as an entry.
		/// </summary>
		Hashtable				m_attributes;
		IAmbient				m_ambient;
		/// <summary>
		/// Series and point indices of the owning point: -1 from the public constructor. Used for
		/// fallback resolution, hit testing and the UI name.
		/// </summary>
		int						m_series;
		int						m_point;
		PointLabelAttributes	m_pointLabelAttributes;
		BorderAttributes		m_borderAttributes;
		LineAttributes			m_lineAttributes;

		/// <summary>
		/// Indexed by the integer value of an AttributeCode, giving the type that
		/// SerializeAttribute uses to choose how that value is written and read. Codes whose value
		/// is not below the array length are skipped during serialization.
		/// </summary>
		static Type[] attributesTypes = new Type[]
		{
			typeof(BarShape), typeof(MarkerShape), typeof(short), typeof(Image), typeof(short), typeof(short),
			typeof(DashStyle), typeof(short), typeof(DashStyle), typeof(Color), typeof(StringAlignment), typeof(short),
			typeof(FillMode), typeof(BorderEffect), typeof(Color), typeof(Color), typeof(Link), typeof(short),
			typeof(Stacked), typeof(AxisY), typeof(AxisX), typeof(Gallery), typeof(short), typeof(bool),
			typeof(bool), typeof(bool), typeof(short), typeof(Color), typeof(Color), typeof(Color),
			typeof(short), typeof(Font), typeof(object), typeof(string), typeof(LineCap), typeof(LineCap),
			typeof(bool), typeof(Font), typeof(StringAlignment), typeof(Point), typeof(string), typeof(bool),
			typeof(bool)
		};

		/// <summary>
		/// Its -1 value is passed as the third argument when an enum attribute is serialized.
		/// </summary>
		enum NullAttribute : int
		{
			Unset = -1,
		}

		#region Public properties

		/// <summary>
		/// Gets the BorderAttributes associated with this data point.
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BorderAttributes Border
		{
			get 
			{
				// Created on first access with this instance passed to its constructor, so later
				// reads return the same object.
				if ( m_borderAttributes == null )
					m_borderAttributes = new BorderAttributes(this);

				return m_borderAttributes; 
			}
		}

		

		/// <summary>
		/// Gets or sets the way a data point is drawn in regard to the axes. 
		/// </summary>
		[NotifyParentProperty(true)]
		public BarShape BarShape
		{
			get 
			{
				// Fallback is requested, so an unset shape resolves through ResolveAttributeValue,
				// normally to the global attributes' value.
				return (BarShape) GetAttribute(AttributeCode.BarShape, true);
			}
			set 
			{
				SetAttribute(AttributeCode.BarShape, value);
				RequestRepaint(RepaintFlags.NeedsRecalcRedraw);
			}
		}

		/// <summary>
		/// Gets or sets the Color of the specified data point.
		/// </summary>
		[NotifyParentProperty(true)]
		public virtual Color Color
		{
			get 
			{
				return (Color) GetAttribute(AttributeCode.Color, true);
			}
			set 
			{
				// An empty color is stored as null, which removes the entry so the getter falls
				// back again; assigning Color.Empty restores the default series color.
				SetAttribute(AttributeCode.Color, value.IsEmpty ? null : (object) value);

				RequestRepaint(RepaintFlags.NeedsRecalcRedraw | RepaintFlags.NeedsRecalcIfLegend);
			}
		}

		/// <summary>
		/// Gets or sets an alternate Color for the specified point (Stacked Bars).
		/// </summary>
		[NotifyParentProperty(true)]
		public Color AlternateColor
		{
			get 
			{
				return (Color) GetAttribute(AttributeCode.AlternateColor, true);
			}
			set 
			{
				SetAttribute(AttributeCode.AlternateColor, value.IsEmpty ? null : (object) value);

				RequestRepaint(RepaintFlags.NeedsRecalcRedraw | RepaintFlags.NeedsRecalcIfLegend);
			}
		}

		/// <summary>
		/// Gets or sets the Hatch pattern used to fill the specified data point.
		/// </summary>
		[NotifyParentProperty(true)]
		public HatchStyle Pattern
		{
			get 
			{
				// The value is boxed as a short, both when set and when resolved from the globals,
				// so it is unboxed to short before the cast; unboxing it straight to HatchStyle
				// would throw.
				return (HatchStyle) (short) GetAttribute(AttributeCode.Pattern, true);
			}
			set 
			{
				SetAttribute(AttributeCode.Pattern, (short) (int) value);

				RequestRepaint(RepaintFlags.NeedsRecalcRedraw | RepaintFlags.NeedsRecalcIfLegend);
			}
		}
		
		/// <summary>
		/// Gets or sets the FillMode of the specified point. 
		/// </summary>
		[NotifyParentProperty(true)]
		public FillMode FillMode
		{
			get 
			{
				return (FillMode) GetAttribute(AttributeCode.FillMode, true);
			}
			set 
			{
				SetAttribute(AttributeCode.FillMode, value);
				RequestRepaint(RepaintFlags.NeedsRecalcRedraw | RepaintFlags.NeedsRecalcIfLegend);
			}
		}
		
		/// <summary>
		/// Gets the Link associated with this data point.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Link Link
		{
			get 
			{
				// Read without fallback. If nothing is stored, a Link is built from the global
				// link (or created fresh) and stored, so later reads return that same instance.
				// Storing it also sets its multi flag and requests a repaint.
				Link link = (Link) GetAttribute(AttributeCode.Link, false);

				if ( link == null )
				{
					link = GetAttributeOwnedByUIObject(this, FallBackAttributes != null ? 
						FallBackAttributes.link : null);

					SetAttribute(AttributeCode.Link, link);
				}

				return link;
			}
		}
		
		/// <summary>
		/// Gets or sets the MarkerShape of this point. 
		/// </summary>
		[NotifyParentProperty(true)]
		public MarkerShape MarkerShape
		{
			get 
			{
				return (MarkerShape) GetAttribute(AttributeCode.MarkerShape, true);
			}
			set 
			{
				SetAttribute(AttributeCode.MarkerShape, value);
				RequestRepaint(RepaintFlags.NeedsRecalcRedraw | RepaintFlags.NeedsRecalcIfLegend);
			}
		}

		/// <summary>
		/// Gets or sets the marker size.
		/// </summary>
		[NotifyParentProperty(true)]
		public short MarkerSize
		{
			get 
			{
				return (short) GetAttribute(AttributeCode.MarkerSize, true);
			}
			set 
			{
				SetAttribute(AttributeCode.MarkerSize, value);
				RequestRepaint(RepaintFlags.NeedsRecalcRedraw);
			}
		}
		
		/// <summary>
		/// Gets or sets the duplicate marker volume.
		/// </summary>
		[NotifyParentProperty(true)]
		public short Volume
		{
			get 
			{
				return (short) GetAttribute(AttributeCode.Volume, true);
			}
			set 
			{
				// Clamped to 0..100 before storing: 150 becomes 100 and -5 becomes 0.
				value = (short) Math.Max((short) 0, Math.Min(value, (short) 100));

				SetAttribute(AttributeCode.Volume, value);
				RequestRepaint(RepaintFlags.NeedsRecalcRedraw);
			}
		}

		/// <summary>
		/// Sets or gets a picture to be associated with the specified point.
		/// The type of picture used will be determined by the data point Elements: are they shapes, 
		/// pies or bars.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Image Picture
		{
			get 
			{
				return (Image) GetAttribute(AttributeCode.Picture, true);
			}
			set 
			{
				PaintUtils.DoNothing(GetAttribute(AttributeCode.Picture, false));
				SetAttribute(AttributeCode.Picture, value);
				RequestRepaint(RepaintFlags.NeedsRecalcRedraw | RepaintFlags.NeedsRecalcIfLegend);
			}
		}
		
		/// <summary>
		/// Gets or sets the PointLabelAttributes object that defines the appearance of
		/// a data point label.
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PointLabelAttributes PointLabels
		{
			get 
			{
				if ( m_pointLabelAttributes == null )
					m_pointLabelAttributes = new PointLabelAttributes(this);

				return m_pointLabelAttributes; 
			}
		}

		/// <summary>
		/// Gets or sets the Pie separation amount for the specified point.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public short SeparateSlice
		{
			get 
			{
				return (short) GetAttribute(AttributeCode.SeparateSlice, true);
			}
			set 
			{
				SetAttribute(AttributeCode.SeparateSlice, value);
				RequestRepaint(RepaintFlags.NeedsRecalcRedraw);
			}
		}

		/// <summary>
		/// Gets the Line associated with this data point.
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LineAttributes Line
		{
			get 
			{
				if ( m_lineAttributes == null )
					m_lineAttributes = new LineAttributes(this);

				return m_lineAttributes; 
			}
		}

		[NotifyParentProperty(true)]
		public string Text
		{
			get 
			{
				return (string) GetAttribute(AttributeCode.Text, false);
			}
			set 
			{
				// Null is turned into an empty string, so assigning null keeps an entry instead of
				// removing it. The getter has no fallback, so it returns null only when no text
				// was ever stored.
				if ( value == null )
					value = String.Empty;

				SetAttribute(AttributeCode.Text, value);
				RequestRepaint(RepaintFlags.ForceDataPrep | RepaintFlags.AutoResize);
			}
		}

		/// <summary>
		/// Gets or sets application defined data.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Tag
		{
			get 
			{
				return GetAttribute(AttributeCode.Tag, true);
			}
			set 
			{
				SetAttribute(AttributeCode.Tag, value);
				RequestRepaint(RepaintFlags.NeedsRecalcRedraw);
			}
		}

		#endregion

		#region Internal Properties

		/// <summary>
		/// Internal property! :-)
		/// </summary>
		protected internal int Series
		{
			set { m_series = value; }
			get { return m_series; }
		}

		internal int Point
		{
			set { m_point = value; }
			get { return m_point; }
		}

		/// <summary>
		/// Does nothing while no ambient is attached, so setters called before attachment only
		/// change the stored values.
		/// </summary>
		internal void RequestRepaint(RepaintFlags rf)
		{
			if ( m_ambient != null )
				m_ambient.Repaint(rf);
		}

		#endregion

		#region Internal and protected members

		/// <summary>
		/// Used as the divisor for the default pattern in ResolveAttributeValue.
		/// </summary>
		internal const int AttributeCount = 53;

		/// <summary>
		/// Computes the value used when a point stores none. FallBackAttributes is dereferenced
		/// without a null check, so this needs an attached ambient. Colors are chosen by point
		/// index in per-bar layouts and by series index otherwise.
		/// </summary>
		internal Object ResolveAttributeValue(AttributeCode index, int seriesIx, int pointIx, IUIObject owner)
		{
			object value = null;
			Color  color;
			HatchStyle pattern;

			switch ( index )
			{
				case AttributeCode.Color: 
					color = FallBackAttributes.color;

					if ( !color.IsEmpty )
						value = color;
					else
						value = Ambient.GetDefaultSeriesColor(IsPerBarLayout() ? pointIx : seriesIx);
					break;
		
				case AttributeCode.AlternateColor: 
					color = FallBackAttributes.alternateColor;

					if ( !color.IsEmpty )
						value = color;
					else
					{
						int seriesBasedIx = IsPerBarLayout() ? pointIx : seriesIx;

						color = Ambient.GetDefaultSeriesColor(seriesBasedIx);
						// With no global alternate color, the default series color is run through
						// GetBorderColor with the Opposite effect to derive one.
						value = PaintUtils.GetBorderColor(BorderEffect.Opposite, color);
					}
					break;

				case AttributeCode.Border_Color:
					color = FallBackAttributes.border.color;

					if ( !color.IsEmpty )
						value = color;
					else
						value = ((IAmbientDisplay) Ambient).GetElementColor(ElementColor.PointLabelsPieBorder);
					break;

				case AttributeCode.MarkerFont: 
					value = FallBackAttributes.markerFont;

					if ( value == null )
						value = ((IAmbientDisplay) Ambient).AmbientFont;
					break;
			
				case AttributeCode.Pattern: 
					pattern = FallBackAttributes.pattern;

					// A negative global pattern counts as unset, and the series index modulo
					// AttributeCount is used instead: series 55 gets pattern 2.
					if ( (int) pattern >= 0 )
						value = (short) pattern;
					else
						value = (short) (seriesIx % AttributeCount);
					break;

				case AttributeCode.PointLabels_TextColor:
					value = FallBackAttributes.pointLabels.textColor.IsEmpty ? ((IAmbientDisplay) Ambient).GetElementColor(ElementColor.PointLabelsPieText) : FallBackAttributes.pointLabels.textColor;
					break;

				case AttributeCode.PointLabels_Font:
					value = FallBackAttributes.pointLabels.font;

					if ( value == null )
						value = ((IAmbientDisplay) Ambient).AmbientFont;
					break;

				case AttributeCode.Link:
				{
					// The requesting owner is passed on so the returned link is bound to that
					// object.
					value = GetAttributeOwnedByUIObject(owner, FallBackAttributes.link);
				}
					break;
	
				default:
					value = FallBackAttributes.GetAttribute(index);
					break;
			}

			return value;
		}

		/// <summary>
		/// Per-bar when the gallery type has the OneSeries property or the EachBar flag is set.
		/// ResolveAttributeValue then indexes default colors by point.
		/// </summary>
		internal bool IsPerBarLayout()
		{
			bool bRes = (FallBackAttributes.typeProp & GalleryProp.OneSeries) != 0 || (FallBackAttributes.flags & AttributesFlags.EachBar) != 0;

			return bRes;
		}

        /// <summary>
        /// Internal method used to get a unique instance of a Link class. 
        /// </summary>
        Link GetAttributeOwnedByUIObject(IUIObject owner, Link linkAttr)
        {
            // With a template link, the template is asked for a link bound to the owner. Otherwise
            // a new Link is made, whose third argument is false when there is no ambient.
            if (linkAttr != null)
            {
                return linkAttr.GetLinkHost(owner, (ILinkHost) Ambient);
            }
            else
            {
                return new Link(owner, (ILinkHost) Ambient, Ambient != null ? Ambient.HasEvent : false);
            }
        }

		/// <summary>
		/// Applies the PointAttributes to an AttributesBase object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool Apply(AttributesBase attributes)
		{
			// Copies every stored entry into the target, marks this instance as its source and ORs
			// each code's multi flag into its mask. Returns false when nothing is stored.
			bool applied = false;

			if ( m_attributes != null )
			{
				applied = false;

				attributes.source = this;
				IDictionaryEnumerator enumerator = m_attributes.GetEnumerator();

				while(enumerator.MoveNext())
				{
					DictionaryEntry entry = (DictionaryEntry) enumerator.Current;

					AttributeCode code = (AttributeCode) entry.Key;
					Object val = entry.Value;

					attributes.SetAttribute(code, val);

					attributes.multiMask |= AttributesBase.AttributeCodeToMultiFlag(code);

					applied = true;
				}
			}
			else
				return false;

			return applied;
		}

		void IPersistable.Serialize(bool saving, IPersistBase persistence)
		{
			SerializeAttributes(saving, persistence);
		}

		/// <summary>
		/// ORs the multi flag of every stored code into the global mask. Nothing happens without an
		/// ambient or without stored entries.
		/// </summary>
		internal void AccumulateMultiFlags()
		{
			if ( FallBackAttributes == null || m_attributes == null )
				return;

			foreach(AttributeCode code in m_attributes.Keys)
			{
			    MultiFlag flag = AttributesBase.AttributeCodeToMultiFlag(code);
                        
                FallBackAttributes.multiMask |= flag;
			}
		}

		/// <summary>
		/// Method used to serialize the attributes. 
		/// </summary>
		protected void SerializeAttributes(bool saving, IPersistBase persistence)
		{
			AttributeCode code = 0;
			Object value = null;
			int count = 0;

			// Named mode writes each entry under its code name with '_' replaced by '.', e.g.
			// Border_Color becomes "Border.Color". Positional mode writes a count followed by
			// code/value pairs.
			bool definedName = (persistence.Flags & PersFlags.DefinedName) != 0;
			string serialName = null;
			System.Globalization.CultureInfo culture = persistence.Culture;

			if ( saving )
			{
				if ( !definedName )
				{
					if ( m_attributes != null )
						count = m_attributes.Count;

					// The count is written before the null check, so an empty point still writes 0
					// and the loader reads back zero pairs.
					persistence.Serialize(null, ref count, 0);
				}

				if ( m_attributes == null )
					return;

				IDictionaryEnumerator enumerator = m_attributes.GetEnumerator();

				try
				{
					while (enumerator.MoveNext())
					{
						DictionaryEntry entry = (DictionaryEntry) enumerator.Current;

						code = (AttributeCode) entry.Key;
						value = entry.Value;

						if ( definedName )
						{
							serialName = code.ToString();
							serialName = serialName.Replace('_', '.');
						}
						else
							persistence.Serialize(null, (Enum) code, (Enum) null);

						// The code has already been written, but its value is skipped. The loader
						// makes the same check after reading a code, so both sides stay in step.
						if ( (int) code >= attributesTypes.Length )
							continue;

						SerializeAttribute(saving, persistence, serialName, ref value, attributesTypes[(int) code], code);
					}
				}
				finally 
				{
					// IDictionaryEnumerator is not IDisposable itself, so the cast checks whether
					// this enumerator needs disposing.
					IDisposable enumDisposable = enumerator as IDisposable;
					if(enumDisposable != null) enumDisposable.Dispose();
				}

				return;
			}

			// Loading replaces whatever is stored rather than merging into it.
			if ( m_attributes == null )
				m_attributes = new Hashtable();
			else
				m_attributes.Clear();

			count = 0;

			// Named mode has no count in the stream, so it tries every code that attributesTypes
			// covers; positional mode reads the count written when saving.
			if ( definedName )
				count = attributesTypes.Length;
			else
				persistence.Serialize(null, ref count, 0);

			AttributeCode attr = AttributeCode.BarShape;

			// attr and ix advance together, so entry ix of attributesTypes supplies the type for
			// code attr.
			for (int ix=0; ix<count; ix++, attr=(AttributeCode) ((int) attr+1))
			{
				code = AttributeCode.BarShape;
				value = null;

				if ( definedName )
				{
					code = attr;
					serialName = attr.ToString();
					serialName = serialName.Replace('_', '.');

					// A false result skips this code, leaving it as cleared above. A null value
					// removes the entry; anything else goes through SetAttribute, which also
					// updates the multi flags and requests a repaint.
					if ( !SerializeAttribute(saving, persistence, serialName, ref value, attributesTypes[ix], code) )
						continue;

					if ( value == null )
						RemoveAttribute(code);
					else
						SetAttribute(code, value);
				}
				else
				{
					code = (AttributeCode) persistence.Serialize(null, (Enum) code, (Enum) null);

					if ( (int) code >= attributesTypes.Length )
						continue;

					SerializeAttribute(saving, persistence, null, ref value, attributesTypes[(int) code], code);

					// Positional loading writes straight into the table, so no multi flag is set
					// and no repaint is requested here. GetAttribute treats a stored null like a
					// missing entry.
					m_attributes[code] = value;
				}
			}
		}

		/// <summary>
		/// Dispatches on the declared type. On load each local starts from a fixed default, and a
		/// true result means value now holds what was read. For short and bool, the third argument
		/// passed is always different from the current value: one more, or the negation.
		/// </summary>
		bool SerializeAttribute(bool saving, IPersistBase persistence, string serialName, 
			ref object value, Type valueType, AttributeCode attr)
		{
			short	nInt16;
			bool 	bBoolean;
			Color 	cColor;
			string 	sText;
			Image   pImage;
			Font 	fFont;
			Point	ptPoint;
			Enum	eEnum;
			bool	result;

			if ( valueType == typeof(short) ) 
			{
				nInt16 = saving ? (short) value : (short) 0;
				result = persistence.Serialize(serialName, ref nInt16, (short) (nInt16 + 1));

				if ( result )
					value = nInt16;
			}
			else if ( valueType == typeof(bool) ) 
			{
				bBoolean = saving ? (bool) value : false;
				result = persistence.Serialize(serialName, ref bBoolean, !bBoolean);

				if ( result )
					value = bBoolean;
			}
			else if ( valueType == typeof(Color) )
			{
				cColor = saving ? (Color) value : Color.Black;
				result = persistence.Serialize(serialName, ref cColor);

				if ( result )
					value = cColor;
			}
			else if ( valueType == typeof(string) )
			{
				sText = saving ? (string) value : null;
				result = persistence.Serialize(serialName, ref sText);

				if ( result )
					value = sText;
			}
			else if ( valueType == typeof(Image) )
			{
				pImage = saving ? (Image) value : null;
				result = persistence.Serialize(serialName, ref pImage);

				if ( result )
					value = pImage;
			}
			else if ( valueType == typeof(Font) )
			{
                fFont = saving ? (Font) value : null;
                result = persistence.Serialize(serialName, ref fFont);

				if ( result )
					value = fFont;
			}
			else if ( valueType == typeof(Point) )
			{
				ptPoint = saving ? (Point) value : System.Drawing.Point.Empty;
				result = persistence.Serialize(serialName, ref ptPoint);

				if ( result )
					value = ptPoint;
			}
			else if ( valueType.IsEnum )
			{
				if ( saving )
					eEnum = (Enum) value;
				else
					eEnum = (Enum) Enum.Parse(valueType, Enum.GetNames(valueType)[0]);

				// On load the enum starts at the type's first named member. The result is true
				// only when the returned object is non-null and is not the same boxed instance
				// that was passed in.
				value = persistence.Serialize(serialName, eEnum, (Enum) NullAttribute.Unset);

				result = value != null && (object) eEnum != value;
			}
			else if ( valueType == typeof(object) )
			{
				// Values of declared type object are saved as their ToString text and come back as
				// strings, so an int 5 reloads as "5".
				sText = saving ? value.ToString() : null;
				result = persistence.Serialize(serialName, ref sText);

				if ( result )
					value = sText;
			}
			else if ( (persistence.Flags & PersFlags.DefinedName) == 0 )
			{
				// In positional mode, any remaining type is handed to object serialization without
				// a name.
				value = persistence.Serialize(serialName, value, null, ObjFlags.NoName);
				result = true;
			}
			else if ( valueType.IsSubclassOf(typeof(Axis)) )
			{
				// Axis values in named mode are saved as the axis index plus, for a Y axis, its
				// pane index under "Pane". On load they become a SeriesPointIndex(pane, axis) that
				// SetAmbient later resolves: Y axis 1 in pane 2 becomes Panes[2].Axes[1].
				int ix = 0;
				int iy = 0;

				if ( saving )
				{
					Axis axis = (Axis) value;

					ix = axis.Index;

					if ( axis is AxisY )
						iy = ((AxisY) axis).Pane.Index;
				}

				persistence.Serialize(serialName, ref ix, 0);
				persistence.Serialize("Pane", ref iy, 0);

				if ( !saving )
					value = new SeriesPointIndex(iy, ix);

				result = true;
			}
			else
			{
				value = persistence.Serialize(serialName, value, null, ObjFlags.None);
				result = true;
			}

			return result;
		}

		#endregion

		/// <summary>
		/// Internal property! :-)
		/// </summary>
		protected internal IAmbient Ambient
		{
			get 
			{
				return m_ambient;
			}
		}

		#region Framework Members 

		/// <summary>
		/// The internal constructor below leaves both indices at 0, while this one sets them to -1.
		/// Neither path has an ambient until SetAmbient runs, unless one is passed in.
		/// </summary>
		public PointAttributes()
		{
			m_series = m_point = -1;
		}

		internal PointAttributes(IAmbient ambient)
		{
			m_ambient = ambient;
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			SetAmbient(ambient);
		}

		/// <summary>
		/// Stores the ambient, then works through the stored entries in order. The parked multi
		/// mask is merged into the new global attributes and removed, the stored link is rebound to
		/// this object and the new host, and saved axis indices are replaced by axis objects. The
		/// ambient is cast to Chart for those lookups.
		/// </summary>
		protected void SetAmbient(IAmbient ambient)
		{
			m_ambient = ambient;

			if ( m_attributes != null )
			{
				object multiMask;

				if ( null != (multiMask = m_attributes[AttributeCode.DelayedMultiMask]) )
				{
					// Uses the new ambient's globals, so a null ambient here would fail when a
					// mask is parked.
					FallBackAttributes.multiMask |= (MultiFlag) multiMask;
				
					m_attributes.Remove(AttributeCode.DelayedMultiMask);
				}

				// link must be reinitialized to current ambient and delayed multi mask set

				Link link;

				if ( null != (link = (Link) GetAttribute(AttributeCode.Link, false)) )
				{
					link.Init(this, (ILinkHost) ambient);
				}

				SeriesPointIndex index;

				if ( null != (index = GetAttribute(AttributeCode.AxisY, false) as SeriesPointIndex) )
				{
					// The stored index pair holds the pane in series and the axis in point.
					// Storing the axis through SetAttribute also flags it and requests a repaint.
					SetAttribute(AttributeCode.AxisY, ((Chart) m_ambient).Panes[index.series].Axes[index.point]);
				}

				if ( null != (index = GetAttribute(AttributeCode.AxisX, false) as SeriesPointIndex) )
				{
					SetAttribute(AttributeCode.AxisX, ((Chart) m_ambient).AxesX[index.point]);
				}
			}
		}

		/// <summary>
		/// Null while no ambient is attached; SetAttribute relies on this to decide whether to park
		/// multi flags.
		/// </summary>
		internal AttributesBase FallBackAttributes
		{
			get 
			{
				if ( m_ambient == null )
					return null;
				else			
					return m_ambient.GlobalAttributes;
			}
		}

		/// <summary>
		/// Method called for disposing resources associated with this attribute.
		/// </summary>
		protected virtual void Dispose()
		{
			if ( m_attributes != null )
			{
				foreach(DictionaryEntry entry in m_attributes)
				{
					PaintUtils.DoNothing(entry.Value);
				}
			}
		}

		

		#endregion

		void IDisposable.Dispose()
		{
			Dispose();
		}

		#region Hit testing

		/// <summary>
		/// Reports this element as a series point, and its context as a new SeriesPointIndex built
		/// on each read.
		/// </summary>
		HitType IHitTestElement.HitType
		{
			get
			{
				return DravoTec.WinForms.HitType.SeriesPoint;
			}
		}

		object IHitTestElement.ContextData
		{
			get
			{
				return new SeriesPointIndex(m_series, this.m_point);
			}
		}
		#endregion

		#region IUIObject
		object IUIObject.GetValue(UIValue arg)
		{
			switch ( arg )
			{
				case UIValue.PointIndex:
					return this.m_point;

				case UIValue.SeriesIndex:
					return this.m_series;

				case UIValue.Link:
					return this.Link;
			}

			return null;
		}

		string IUIObject.GetString(UIString arg)
		{
			switch ( arg )
			{
				case UIString.Name:
					// Gives a name such as "P,2,5" for point 5 of series 2.
					return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", 'P', m_series, this.m_point);
			}

			return null;
		}

		bool IUIObject.MouseTrack(int x, int y)
		{
			return false;
		}

		int IUIObject.GetCommandMenu()
		{
			return -1;
		}
		
		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs ce, ref bool handled)
		{
		}
		#endregion

		#region protected new members for internal access

		/// <summary>
		/// Null removes the code, so an unset value and an explicit null look the same. Otherwise
		/// the value is stored and its multi flag goes into the global mask, or is ORed into the
		/// DelayedMultiMask entry when there is no ambient. Two sets before attachment therefore
		/// leave the OR of both flags parked. Always returns true.
		/// </summary>
		protected internal virtual bool SetAttribute(AttributeCode attributeCode, Object attributeValue)
		{
			if ( attributeValue == null )
			{
				RemoveAttribute(attributeCode);

				return true;
			}

			if ( m_attributes == null )
			{
				m_attributes = new Hashtable();
			}

			m_attributes[attributeCode] = attributeValue;

			MultiFlag multi = AttributesBase.AttributeCodeToMultiFlag(attributeCode);

			if ( FallBackAttributes != null )
				FallBackAttributes.multiMask |= multi;
			else
            {
			    object multiMask = m_attributes[AttributeCode.DelayedMultiMask];

				if ( multiMask != null )
					multi |= (MultiFlag) multiMask;
			
				m_attributes[AttributeCode.DelayedMultiMask] = multi;
			}

			RequestRepaint(RepaintFlags.AttributeChanged);

			return true;
		}

		/// <summary>
		/// Falls back only when the stored value is null and fallback is requested. Resolving goes
		/// through ResolveAttributeValue, which needs an ambient.
		/// </summary>
		protected internal virtual object GetAttribute(AttributeCode attributeCode, bool fallback)
		{
			Object attributeValue = null;

			if ( m_attributes != null )
				attributeValue = m_attributes[attributeCode];

			if ( (attributeValue == null) && fallback )
				return ResolveAttributeValue(attributeCode, m_series, m_point, this);
			else
				return attributeValue;
		}

		/// <summary>
		/// Returns true when there was no table or the table just became empty and was dropped;
		/// returns false while entries remain.
		/// </summary>
		protected internal virtual bool RemoveAttribute(AttributeCode attributeCode)
		{
			if ( m_attributes == null )
				return true;

			m_attributes.Remove(attributeCode);

			if ( m_attributes.Count == 0 )
			{
				m_attributes = null;

				return true;
			}
			else
				return false;
		}

		#endregion

		/// <summary>
		/// The designer writes a property only when a value is stored explicitly, never for
		/// fallback values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerializeBarShape()
		{
			return ( m_attributes != null && GetAttribute(AttributeCode.BarShape, false) != null );
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerializeMarkerShape()
		{
			return ( m_attributes != null && GetAttribute(AttributeCode.MarkerShape, false) != null );
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerializeMarkerSize()
		{
			return ( m_attributes != null && GetAttribute(AttributeCode.MarkerSize, false) != null );
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerializePattern()
		{
			return ( m_attributes != null && GetAttribute(AttributeCode.Pattern, false) != null );
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerializeFillMode()
		{
			return ( m_attributes != null && GetAttribute(AttributeCode.FillMode, false) != null );
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerializeVolume()
		{
			return ( m_attributes != null && GetAttribute(AttributeCode.Volume, false) != null );
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerializeAlternateColor()
		{
			return ( m_attributes != null && GetAttribute(AttributeCode.AlternateColor, false) != null );
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerializeColor()
		{
			return ( m_attributes != null && GetAttribute(AttributeCode.Color, false) != null );
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerializeText()
		{
			return ( m_attributes != null && GetAttribute(AttributeCode.Text, false) != null );
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool HasLink()
		{
			return ( m_attributes != null && GetAttribute(AttributeCode.Link, false) != null );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool HasAttributes()
		{
			// The parked DelayedMultiMask entry also counts here.
			return m_attributes != null && m_attributes.Count > 0;
		}
	}
}
