using System;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	public abstract partial class Axis
	{
		/// <summary>
		/// An axis reports its text colour; it carries no link or other value.
		/// </summary>
		object IUIObject.GetValue(UIValue value)
		{
			switch (value)
			{
				case UIValue.ForeColor:
				case UIValue.TextColor:
					return TextColor;
			}
			return null;
		}
	}
}
