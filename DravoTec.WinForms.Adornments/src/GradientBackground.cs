using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Adornments {
	/// <summary>
	/// Represents an object that fills an area with a gradient.
	/// </summary>
	[TypeConverter(typeof(InstanceDescriptorConverter))]
	public class GradientBackground : MarshalByRefObject, IAdornment, IPersistable, IBackgroundAdornment {
				/// <summary>
		/// Creates a new instance of the GradientBackground class.
		/// </summary>
		public GradientBackground() : this(GradientType.Vertical) {}
		
		/// <summary>
		/// Creates a new instance of the GradientBackground class.
		/// </summary>
		public GradientBackground(GradientType type) {
			m_colorsCollection	= new ColorCollection();
			m_type				= type;
			m_angle				= 45;
			m_iEffectArea		= 20;
		}

		//override toString
		/// <summary>Provides a user-friendly description of this instance.</summary>
		/// <returns>A System.String containing a user-friendly description.</returns>
		public override string ToString() {
			return "Gradient";
		}

		#region ---- internal data ----
		// colors
		private ColorCollection 	m_colorsCollection;
		private FloatCollection 	m_positionCollection;
		private FloatCollection		m_factorCollection;
		private Rectangle			m_rectangle;

		private const int			c_defEffefctArea			= 20;
		private const float			c_defAngle					= 45;

		private IAdornmentHost		m_host;

		private GradientType		m_type;
		private float				m_angle;
		private int					m_iEffectArea;
		#endregion

		#region IPersistable Members
		void IPersistable.Serialize(bool versionLoaded, IPersistBase ser) {
			// Each key is read or written in one pass. On load, the returned values replace the
			// fields. When no stored entry exists, the collections may come back as null, which
			// makes Draw use its defaults; a missing color collection is replaced by an empty one.
			m_type					= (GradientType)ser.Serialize("Type",			m_type,				GradientType.Vertical);
			ser.Serialize("Angle",			ref m_angle,			c_defAngle);
			ser.Serialize("EffectArea",		ref m_iEffectArea,		c_defEffefctArea);
			m_colorsCollection		= (ColorCollection)ser.Serialize("Colors",		m_colorsCollection,	null, ObjFlags.Dynamic|ObjFlags.SafeDynamic);
			if (m_colorsCollection == null) {
				m_colorsCollection = new ColorCollection();
				m_colorsCollection.host = m_host;
			}
			m_positionCollection	= (FloatCollection)ser.Serialize("Position",	m_positionCollection,null, ObjFlags.Dynamic|ObjFlags.SafeDynamic);
			m_factorCollection	    = (FloatCollection)ser.Serialize("Factor",		m_factorCollection,	null, ObjFlags.Dynamic|ObjFlags.SafeDynamic);
		}

		#endregion

		#region Custom drawing
		/// <summary>
		/// Draws an object in the specified rectangle.
		/// </summary>
		/// <param name="g">Graphics drawing surface.</param>
		/// <param name="r">Object which needs to be drawn.</param>
		/// <param name="clrExternal">Default or ambient color used parent to draw the object.</param>
		public void Draw(Graphics g, Rectangle r, Color clrExternal) {
			GraphicsEx gx		= new GraphicsEx(g);
			AdornmentInfo ai	= new AdornmentInfo();

			ai.clrExternal	= clrExternal;
			PaintInfo pi	= new PaintInfo();

			pi.adornment = this;
			pi.gx	= gx;

			((IAdornment)this).Draw(AdornmentItem.Container, gx, ref r, ref ai, ref pi);
			// Detaches the wrapper from the caller's Graphics, which stays owned by the caller.
			gx.Graphics = null;
		}

		AdornmentFlags IAdornment.Draw(AdornmentItem item, IGraphicsEx ig, ref Rectangle rect, ref AdornmentInfo ai, ref PaintInfo pi) {
			Rectangle rBounds;

			// A non-empty rectangle comes from the last RecalcLayout; an empty one means no layout
			// has run yet, so the gradient spans the rectangle being painted.
			if (m_rectangle.IsEmpty) { 
				rBounds = rect; 
			} else {
				rBounds = m_rectangle;
				// When not converting to a bitmap, the stored layout rectangle is moved into the
				// caller's coordinates by subtracting the paint origin plus the adornment offset.
				// When converting without printing, the paint rectangle is used instead.
				if ((pi.paintBar & PaintBar.ConvertingToBitmap) == 0) {
					rBounds.X -=  rect.X + ai.ptOffset.X;
					rBounds.Y -=  rect.Y + ai.ptOffset.Y;
				} else if ((pi.paintBar & PaintBar.Printing) == 0) {
					rBounds = rect;
				}
			}

			// A gradient brush cannot be built over a zero-width or zero-height rectangle, so
			// nothing is painted and the call still reports Built.
			if (rBounds.Width == 0 || rBounds.Height == 0) {
				return AdornmentFlags.Built;
			}

			Brush br			= null;
			LinearGradientBrush linearBrush = null;
			Blend blend = null;
			ColorBlend cb = null;

			// More than two colors become a multi-stop ColorBlend. Two or fewer use ColorFrom and
			// ColorTo, optionally shaped by a Blend.
			if (m_colorsCollection.Count > 2) {
				Color[] clr = new Color[m_colorsCollection.Count];
				m_colorsCollection.CopyTo(clr, 0);

				float[] pos;
				// Stored positions are used only when there is exactly one per color. Otherwise
				// the stops are spread evenly.
				if (m_positionCollection != null && m_positionCollection.Count == clr.Length) {
					pos = new float[m_positionCollection.Count];
					m_positionCollection.CopyTo(pos, 0);
				} else {
					pos = new float[clr.Length];
					// With four colors the step is 1/3, giving 0, 0.333, 0.667 and 1.
					float step = 1f / (pos.Length - 1);
					for (int i=0; i< pos.Length; i++) {
						pos[i] = step * i;
					}
					// The last stop is forced to exactly 1, since float steps may fall short of it
					// and GDI+ needs the blend to end at 1.
					pos[pos.Length - 1] = 1;
				}

				cb = new ColorBlend(clr.Length);
				cb.Colors = clr;
				cb.Positions = pos;
			} else {
				float[] positions = null;
				float[] factors = null;

				if (m_positionCollection != null) {
					positions = new float[m_positionCollection.Count];
					m_positionCollection.CopyTo(positions, 0);
				} else if (this.EffectArea != 100) {
					positions = new float[3];
					positions[1] = ((float)this.EffectArea)/100;
					positions[2] = 1;
				}

				if (this.m_factorCollection != null) {
					factors = new float[this.m_factorCollection.Count];
					m_factorCollection.CopyTo(factors, 0);
				} else if (this.EffectArea != 100) {
					factors = new float[3];
					factors[1] = 1;
					factors[2] = 1;
				}

				// A Blend is applied only when factors and positions pair up one to one.
				// Mismatched stored collections fall back to an unshaped two-color gradient.
				if (factors != null && positions != null && factors.Length == positions.Length) {
					blend = new Blend(positions.Length);
					blend.Factors = factors;
					blend.Positions = positions;
				}
			}

			Color ciStart	= ColorFrom;
			Color ciEnd		= ColorTo;
			bool fPath		= false;

			LinearGradientMode gmMode;
			switch (this.Type) {
				case GradientType.Horizontal:
				case GradientType.Vertical:
				case GradientType.BackwardDiagonal:
				case GradientType.ForwardDiagonal:
					// The outer case groups the four fixed directions so they share one brush
					// setup. This inner switch maps each one onto the GDI+ mode.
					switch (this.Type){
						case GradientType.Horizontal:
							gmMode  = LinearGradientMode.Horizontal;
							break;
						case GradientType.Vertical:
							gmMode  = LinearGradientMode.Vertical;
							break;
						case GradientType.BackwardDiagonal:
							gmMode  = LinearGradientMode.BackwardDiagonal;
							break;
						case GradientType.ForwardDiagonal:
							gmMode  = LinearGradientMode.ForwardDiagonal;
							break;
						default:
							gmMode  = LinearGradientMode.Horizontal;
							break;
					}

					linearBrush = new LinearGradientBrush(rBounds, ciStart, ciEnd, gmMode);
					// Blend and InterpolationColors are never set together. Only one of blend and cb
					// can be non-null, depending on the color count.
					if (blend != null) {
						linearBrush.Blend = blend;
					} else if (cb != null) {
						linearBrush.InterpolationColors = cb;
					}

					br = linearBrush;
					break;

				case GradientType.Angled:
					// The final true makes the angle scale with the rectangle, so a 45 degree
					// gradient runs corner to corner on non-square areas.
					linearBrush = new LinearGradientBrush(rBounds, ciStart, ciEnd, m_angle, true);
					if (blend != null) {
						linearBrush.Blend = blend;
					} else if (cb != null) {
						linearBrush.InterpolationColors = cb;
					}

					br = linearBrush;
					break;

				// The radial fill fades from ColorFrom at the ellipse rim to ColorTo at its
				// center.
				case GradientType.Radial : {
					GraphicsPath path = new GraphicsPath();
					path.AddEllipse(rBounds);

					PathGradientBrush lg = new PathGradientBrush(path);
					if (blend != null) {
						lg.Blend = blend;
					} else if (cb != null) {
						lg.InterpolationColors = cb;
					}

					br	= lg;
					lg.SurroundColors = new Color[] {ciStart};
					lg.CenterColor = ciEnd;
					// The brush keeps its own copy of the path outline, so the path can be
					// released here.
					path.Dispose();
					fPath		= true;
					break;
				}
			}

			if (br == null) {
				return AdornmentFlags.Built;
			}

			// The ellipse leaves the corners of the rectangle uncovered, so they are first filled
			// with the rim color to blend in.
			if (fPath) {
				SolidBrush sb	= new SolidBrush(ciStart);
				ig.FillRectangle(sb, rect);
				sb.Dispose();
			}

			ig.FillRectangle(br, rect);
			br.Dispose();
			return AdornmentFlags.Built;
		}

		void IAdornment.RecalcLayout(AdornmentItem item, ref Rectangle rDesired, ref Rectangle rect, int pix) {
			// Remembers the layout rectangle so Draw can place the gradient relative to it.
			m_rectangle = rect;
		}

		void IAdornment.GetInternalOffset(IAdornment host, DockArea da, out int offsetH, out int offsetW) {
			offsetH = 0;
			offsetW = 0;
		}

		AdornmentFlags IAdornment.Flags {
			get {
				// no flags at all
				return 0;
			}
		}

		#endregion

		#region IAdornment Members

		IAdornmentHost IAdornment.Host {
			get {
				return m_host;
			}
			set {
				m_host = value;
				// The color collection keeps the host too.
				m_colorsCollection.host = value;
			}
		}

		Color IAdornment.Color {
			get { return m_colorsCollection.ColorFrom;		}
			set { m_colorsCollection.ColorTo = value;		}
		}

		#endregion

		#region Properties
		/// <summary>
		/// Don't persist
		/// Gets or sets the name of the assembly containing the type that implements this adornment.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string AssemblyName {
			get {
				return this.GetType().Assembly.GetName().Name;
			}
			set {}
		}

		/// <summary>
		/// Gets or sets the starting color of this gradient.
		/// </summary>
		[NotifyParentProperty(true)]
		[EldevexDescription("GradientBackground.ColorFrom"),]		
		public Color ColorFrom {
			get {
				// An unset start color falls back to the frame's ambient background color when a
				// host with an ambient frame exists. The empty value stays stored, so later
				// ambient changes still apply.
				if (m_colorsCollection.ColorFrom.IsEmpty) {
					if (m_host != null) {
						if (m_host.FrameAmbient != null) {
							return ((IAmbientDisplay)m_host.FrameAmbient).GetElementColor(ElementColor.Background);
						}
					}
				}
				return m_colorsCollection.ColorFrom;
			}

			set {
				m_colorsCollection.ColorFrom = value;
				if(m_host != null){
					m_host.OnAdornmentDirty(false, false);
				}
			}
		}

		/// <summary>
		/// Gets or sets the ending color of this gradient.
		/// </summary>
		[NotifyParentProperty(true)]
		[EldevexDescription("GradientBackground.ColorTo"),]
		public Color ColorTo {
			get {
				// An unset end color falls back to the ambient ForeBase color in the same way.
				if (m_colorsCollection.ColorTo.IsEmpty) {
					if (m_host != null) {
						if (m_host.FrameAmbient != null) {
							return ((IAmbientDisplay)m_host.FrameAmbient).GetElementColor(ElementColor.ForeBase);
						}
					}
				}
				return m_colorsCollection.ColorTo;
			}

			set {
				m_colorsCollection.ColorTo = value;
				if(m_host != null){
					m_host.OnAdornmentDirty(false, false);
				}
			}
		}

		/// <summary>
		/// Gets the colors defined for this gradient.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ColorCollection Colors {
			get {
				return m_colorsCollection;
			}
		}

		/// <summary>
		/// Gets the positions defined for this gradient.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public FloatCollection Position {
			get {
				// Created on first access, so an untouched gradient serializes and draws with no
				// stored positions.
				if (m_positionCollection == null) {
                    m_positionCollection = new FloatCollection();
				}
				return m_positionCollection;
			}
		}

		/// <summary>
		/// Gets the factors defined for this gradient.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public FloatCollection Factor {
			get {
				if (m_factorCollection == null) {
                    m_factorCollection = new FloatCollection();
				}
				return m_factorCollection;
			}
		}

		/// <summary>
		/// Gets or sets the direction of the gradient, measured in degrees clockwise from the concrete value.
		/// </summary>
		[DefaultValue(c_defAngle)]
		[NotifyParentProperty(true)]
		[EldevexDescription("GradientBackground.Angle"),]
		public float Angle {
			get { return m_angle; }
			set {
				m_angle = value;
				if(m_host != null){
					m_host.OnAdornmentDirty(false, false);
				}
			}
		}

		/// <summary>
		/// Gets or sets GradientType describing direction and type of gradient.
		/// </summary>
		[DefaultValue(GradientType.Vertical)]
		[NotifyParentProperty(true)]
		[EldevexDescription("GradientBackground.Type"),]
		public GradientType Type {
			get { return m_type; }
			set {
				m_type = value;
				if(m_host != null){
					m_host.OnAdornmentDirty(false, false);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value representing the curvature of the light or dark area in gradient.
		/// </summary>
		[DefaultValue(c_defEffefctArea)]
		[NotifyParentProperty(true)]
		[EldevexDescription("GradientBackground.Type"),]
		public int EffectArea {
			get { return m_iEffectArea; }
			set {
				// Clamped to 0 through 100, since it is turned into a fraction of the gradient
				// length in Draw.
				m_iEffectArea = Math.Min(value, 100);
				m_iEffectArea = Math.Max(m_iEffectArea, 0);
				if(m_host != null){
					m_host.OnAdornmentDirty(false, false);
				}
			}
		}

		/// <summary>
		/// Tells if ColorFrom property must be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeColorFrom() {
			if (m_colorsCollection.Count == 0) return false;
			// Index 0 holds ColorFrom. An empty entry means the ambient color is in use and is not
			// written out.
			return !m_colorsCollection[0].IsEmpty;
		}

		/// <summary>
		/// Resets ColorFrom property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColorFrom() {
			if (m_colorsCollection.Count == 0) return;
			m_colorsCollection[0] = Color.Empty;
		}

		/// <summary>
		/// Tells if ColorTo property must be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeColorTo() {
			int	c = m_colorsCollection.Count;
			// ColorTo lives in the last slot only when there are at least two colors. With one
			// color, that slot is ColorFrom.
			if (c <= 1) return false;
			return !m_colorsCollection[c - 1].IsEmpty;
		}

		/// <summary>
		/// Resets ColorTo property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColorTo() {
			int	c = m_colorsCollection.Count;
			if (c <= 1) return;
			m_colorsCollection[c - 1] = Color.Empty;
		}

		/// <summary>
		/// Tells if AssemblyName property must be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAssemblyName() {
			return false;
		}
		#endregion

		#region Nested types

		// collection of colors
		/// <summary>
		/// Represents a collection of Colors.
		/// </summary>
		public class ColorCollection : System.Collections.ICollection {

			internal IAdornmentHost host;
			/// <summary>
			/// Creates a new instance of ColorCollection class.
			/// </summary>
			public ColorCollection() {
				items	= new ArrayList();
			}

			internal System.Drawing.Color[] Array {
				get { return (System.Drawing.Color[])items.ToArray(typeof(System.Drawing.Color));}
			}

			/// <summary>
			/// Get or set Color at the specified index.
			/// </summary>
			public Color this[int n] {
				get {
					// Reading past the end returns Color.Empty without growing the list.
					if(n < items.Count)
						return (Color)items[n];
					return Color.Empty;
				}
				set{
					// Writing past the end pads the gap with Color.Empty, so setting index 3 on an
					// empty list gives three empty colors and then the value.
					int count = items.Count;
					if(count <= n)
					{
						while(count <= n)
						{
							items.Add(Color.Empty);
							count++;
						}
					}
					items[n] = value;
				}
			}

			internal Color ColorFrom {
				get {
					if (items.Count > 0) return (Color)items[0];
					return Color.Empty;
				}
				set {
					// With an empty list, the value is appended and becomes index 0.
					if (items.Count > 0) {
						items[0] = value;
					} else {
						items.Add(value);
					}
				}
			}

			internal Color ColorTo {
				get {
					if (items.Count > 1) return (Color)items[items.Count - 1];
					return Color.Empty;
				}
				set {
					if (items.Count > 1) {
						items[items.Count - 1] = value;
					} else
						if (items.Count == 0) {
							items.Add(Color.Empty);
							items.Add(value);
						} else {
							items.Add(value);
						}
				}
			}

			/// <summary>
			/// Removes all items from the collection.
			/// </summary>
			public void	Clear()	{
				items.Clear();
			}

			/// <summary>
			/// Adds the specified Color to this collection.
			/// </summary>
			/// <param name="color"></param>
			public void Add(Color color) {
				items.Add(color);
			}
			#region ICollection Members

			void ICollection.CopyTo(System.Array array, int index) {
				items.CopyTo(array, index);
			}

			/// <summary>
			/// Gets the number of colors in the collection.
			/// </summary>
			public int Count {
				get {
					return items.Count; 
				}
			}
			bool ICollection.IsSynchronized {
				get {
					return items.IsSynchronized; 
				}
			}
			object ICollection.SyncRoot {
				get {
					return items.SyncRoot; 
				}
			}
			#endregion

			#region IEnumerable Members

			IEnumerator IEnumerable.GetEnumerator() {
				return items.GetEnumerator();
			}

			#endregion

				#region Other CollectionBase methods

			/// <summary>
			/// Copies the elements of the collection to an array, starting at a specified index.
			/// </summary>
			/// <param name="array">Array to which copy items.</param>
			/// <param name="index">The zero-based index in array at which copying begins.</param>
			public void CopyTo(Color[] array, int index) {
				items.CopyTo(array, index);
			}
				#endregion

			// instance variables
			internal ArrayList items; 	
		}



		// collection of floats
		/// <summary>
		/// Represents a collection of floats
		/// </summary>
		public class FloatCollection: System.Collections.ICollection {
			/// <summary>
			/// Creates a new instance of FloatCollection class.
			/// </summary>
			public FloatCollection() {
				items	= new ArrayList();
			}

			/// <summary>
			/// Get or set value at specified index.
			/// </summary>
			public float this[int n] {
				get {
					// Reading past the end returns 0 without growing the list.
					if(n < items.Count)
						return (float)items[n];
					return 0;
				}
				set{
					int count = items.Count;
					if(count <= n)
					{
						while(count <= n)
						{
							// Padding uses 0f so the list only ever holds floats, which the
							// unboxing cast in the getter requires.
							items.Add(0f);
							count++;
						}
					}
					items[n] = value;
				}
			}

			/// <summary>
			/// Removes all items from the collection.
			/// </summary>
			public void	Clear()	{
				items.Clear();
			}

			/// <summary>
			/// Adds specified float to this collection.
			/// </summary>
			public void Add(float f) {
				items.Add(f);
			}
			#region ICollection Members

			void ICollection.CopyTo(Array array, int index) {
                items.CopyTo(array, index);
			}

			/// <summary>
			/// Gets the number of values in the collection.
			/// </summary>
			public int Count {
				get {return items.Count; }
			}
			bool ICollection.IsSynchronized {
				get {	return items.IsSynchronized; }
			}
			object ICollection.SyncRoot {
				get {	return items.SyncRoot; }
			}
			#endregion

			#region IEnumerable Members

			IEnumerator IEnumerable.GetEnumerator() {
				return items.GetEnumerator();
			}

			#endregion

			#region Other CollectionBase methods

			/// <summary>
			/// Copies the elements of the collection to an array, starting at a specified index.
			/// </summary>
			/// <param name="array">Array to which copy items.</param>
			/// <param name="index">The zero-based index in array at which copying begins.</param>
			public void CopyTo(float[] array, int index) {
                items.CopyTo(array, index);
			}
			#endregion


			internal ArrayList items;
		}

		#endregion

		#region IDisposable Members

		void IDisposable.Dispose() {
		}

		#endregion
	}
}
