namespace DravoTec.WinForms.Maps {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Globalization;
	using System.Reflection;
	
	/// <summary>
	/// Defines an expandable object converter that describes objects through their parameterless constructor.
	/// </summary>
	public class InstanceDescriptorConverter : ExpandableObjectConverter {
		/// <summary>
		/// Returns whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		/// <param name="destinationType">A System.Type that represents the type you want to convert to. </param>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			// InstanceDescriptor support lets the designer emit code that creates the object with
			// its parameterless constructor.
			if (destinationType == typeof(InstanceDescriptor))
				return true;
			return base.CanConvertTo (context, destinationType);			
		}
		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context. </param>
		/// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"/> object. If null is passed, the current culture is assumed. </param>
		/// <param name="value">The <see cref="T:System.Object"/> to convert. </param>
		/// <param name="destinationType">The <see cref="T:System.Type"/> to convert the value parameter to.  </param>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(InstanceDescriptor)) {
				// Returns null when the type has no public parameterless constructor; the
				// descriptor is then built from null.
				ConstructorInfo constructor = value.GetType().GetConstructor(Type.EmptyTypes);
				// The false flag marks the description as incomplete, so the designer also
				// serializes the properties after construction.
				return new InstanceDescriptor(constructor, (ICollection)null, false);
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
