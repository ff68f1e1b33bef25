using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Adornments
{
	/// <summary>
	/// Writes an ImageBorder in designer code as new ImageBorder(type); its Color follows as a
	/// property.
	/// </summary>
	internal sealed class ImageBorderConverter : InstanceDescriptorConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			ImageBorder border = value as ImageBorder;
			if (destinationType == typeof(InstanceDescriptor) && border != null)
				return new InstanceDescriptor(typeof(ImageBorder).GetConstructor(new Type[] { typeof(ImageBorderType) }), new object[] { border.Type }, false);
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Writes a SimpleBorder in designer code as new SimpleBorder(type, color), with an empty
	/// color when it follows the ambient one; InternalOpposite follows as a property.
	/// </summary>
	internal sealed class SimpleBorderTypeConverter : InstanceDescriptorConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			SimpleBorder border = value as SimpleBorder;
			if (destinationType == typeof(InstanceDescriptor) && border != null)
			{
				Color color = border.ShouldSerializeColor() ? border.Color : Color.Empty;
				return new InstanceDescriptor(typeof(SimpleBorder).GetConstructor(new Type[] { typeof(SimpleBorderType), typeof(Color) }), new object[] { border.Type, color }, false);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
