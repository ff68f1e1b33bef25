using System;
using System.ComponentModel;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// A read-only column of a data provider, with a name and a value type. GetValue reads through
	/// ReadValue, which providers override; this class itself stands for the item as a whole (the
	/// "this" column of a list of plain values).
	/// </summary>
	internal class TypedDescriptor : PropertyDescriptor
	{
		Type m_type;

		public TypedDescriptor(string name, Type type) : base(name, null)
		{
			m_type = type;
		}

		public override Type PropertyType
		{
			get { return m_type; }
		}

		public override Type ComponentType
		{
			get { return typeof(object); }
		}

		public override bool IsReadOnly
		{
			get { return true; }
		}

		public override object GetValue(object component)
		{
			return ReadValue(component);
		}

		/// <summary>
		/// The value of this column for a provider's current item.
		/// </summary>
		public virtual object ReadValue(object component)
		{
			return component;
		}

		public override void SetValue(object component, object value)
		{
			throw new NotSupportedException();
		}

		public override bool CanResetValue(object component)
		{
			return false;
		}

		public override void ResetValue(object component)
		{
		}

		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}
	}
}
