/*
 * Carries a requested type and a main assembly to an event handler, which can hand back a created
 * instance through the settable Object property, left null until a handler sets it.
 */
using System;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Reflection;

namespace DravoTec.WinForms.Internal
{
	public class CreateSerializedObjectEventArgs : EventArgs
	{
		private Type _type;
		private Assembly _assembly;
		private object _object;
		public CreateSerializedObjectEventArgs(Type type, Assembly mainAssembly)
		{
			_type = type;
			_assembly = mainAssembly;
		}

		public Type Type { get { return _type; } }
		public Assembly MainAssembly { get { return _assembly; } }
		public object Object
		{
			get { return _object; }
			set { _object = value; }
		}
	}
}
