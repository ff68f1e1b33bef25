namespace DravoTec.WinForms.Maps {
	using System.ComponentModel;
	using System.Security.Permissions;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// Specifies the default attribute values for <see cref="MapElement"/> objects.
	/// To enhance performance, <see cref="MapElement"/> objects use the <see cref="PointAttributes"/>
	/// of the <see cref="Map"/> object by default. Setting any property of the <see cref="DefaultAttributes"/>
	/// class specifies <c>this</c> class instance for the <see cref="MapElement"/> instead.
	/// </summary>
	/// <remarks>
	/// <para>
	/// To save space, <c>DravoTec</c> uses the built-in default <see cref="PointAttributes"/> 
	/// for any <see cref="MapElement"/> object until you set one of the <see cref="DefaultAttributes"/>
	/// properties to another value than its system default.
	/// For this very first change, <c>DravoTec</c> will construct 
	/// a new <see cref="DefaultAttributes"/> object and <see cref="DefaultAttributes"/> will receive all the values
	/// from the <see cref="PointAttributes"/> of the <see cref="Ambient"/> object.
	/// It then changes since <see cref="MapElement"/> objects no longer use this attributes.
	/// </para>
	/// <para>
	/// Any further changes you make to the common <see cref="Ambient.PointAttributes"/>  object, or specific <see cref="Ambient.ExpansionAttributes"/>
	/// for <see cref="MapElement"/> objects will update the properties of <see cref="DefaultAttributes"/>.
	/// In both cases (storing the current <see cref="Ambient.PointAttributes"/> as your initial <see cref="DefaultAttributes"/>, 
	/// or specifying a different <see cref="ExpansionAttributes"/> for <see cref="MapElement"/> objects), <c>DravoTec</c> is aware that the <see cref="PointAttributes"/>
	/// for <see cref="MapElement"/> objects are set and will now use the <see cref="DefaultAttributes"/> object.
	/// </para>
	/// </remarks>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class DefaultAttributes : PointAttributes, IPersistable {
		/// <summary>
		/// Null when created through the public constructor; the attributes then work without a
		/// gallery and nothing is invalidated on change.
		/// </summary>
		MapGallery gallery;
		internal IAmbientDisplay ambientDisplay;
		internal bool isDirty;
		/// <summary>
		/// While greater than zero, attribute changes are applied without marking the object dirty
		/// or invalidating the gallery.
		/// </summary>
		internal int suspendCount;
		/// <summary>
		/// Initializes a new instance of the <see cref="DefaultAttributes"/> object.
		/// </summary>
		public DefaultAttributes() {
		}
		internal DefaultAttributes(MapGallery gallery) {
			this.gallery = gallery;
			InitAmbient();
		}
		/// <summary>
		/// Does nothing until both a gallery and its map exist, so it is safe to call from the
		/// constructor and again from the setter.
		/// </summary>
		void InitAmbient(){
			if (gallery == null)
				return; 
			if (gallery.Map == null)
				return;
			ambientDisplay = gallery.Map.Ambient;
			SetAmbient(gallery.Map.Ambient);
		}
		/// <summary>
		/// Sets the map gallery that supplies the ambient attributes.
		/// </summary>
		/// <value>The gallery.</value>
		internal MapGallery MapGallery {
			// Setting the gallery re-reads the ambient attributes from the new map, replacing
			// values copied earlier.
			set {
				gallery = value;
				InitAmbient();
			}
		}
		/// <summary>
		/// Sets the value of the specified attribute and marks the attributes as changed.
		/// </summary>
		protected internal override bool SetAttribute(DravoTec.WinForms.Internal.AttributeCode attributeCode, object attributeValue) {
			// Only user changes count: updates made while suspended leave isDirty and the element
			// attributes untouched.
			if (suspendCount == 0) {
				isDirty = true;
				if (gallery != null)
					gallery.MapElementCollection.ForceApplyDefaultAttributes = true;
			}
			// The value is stored even when the change is not counted as dirty.
			return base.SetAttribute(attributeCode, attributeValue);
		}
		internal void RefreshAmbient() {
			// Increment and decrement must stay paired, or every later change would be ignored as
			// not dirty.
			suspendCount++;
			_ = ambientDisplay;
			--suspendCount;
		}
		void IPersistable.Serialize(bool serialization, IPersistBase context) {
			SerializeAttributes(serialization, context);
			// Reading with a default of false means data that lacks the flag loads as unchanged.
			context.Serialize("IsDirty", ref isDirty, false);
		}
	}
}
