/*
 * Reads persisted settings from a registry subkey opened under a parent key. Named values serve as
 * both element values and attributes, subkey names are the child elements, and entering a child
 * swaps the current key until ReleaseObject restores it.
 */
using Microsoft.Win32;
using System.Collections;

namespace DravoTec.WinForms
{
	internal sealed class RegistryPersistReader : PersistBase
	{
		private RegistryKey key;

		public RegistryPersistReader (RegistryKey parent, string subKeyName)
		{
			// OpenSubKey returns null for a missing subkey, and Start2 then returns false instead
			// of reading.
			this.key = parent.OpenSubKey(subKeyName);
		}

		protected override object FindElement (string name)
		{
			return name;
		}

		protected override string LookupValue (string name)
		{
			// Any value kind is returned through ToString, so a DWORD of 5 reads as "5"; a missing
			// value gives null.
			object value = this.key.GetValue(name);
			if (value != null)
			{
				return value.ToString();
			}
			return null;
		}

		protected override object ConvertObject (object item)
		{
			RegistryKey previous;
			// Makes the named subkey current and returns the parent, which ReleaseObject later
			// restores after closing the child, so these calls must nest like a stack; a missing
			// subkey returns null and leaves the key unchanged.
			RegistryKey subKey = this.key.OpenSubKey((string)item);
			if (subKey == null)
			{
				return null;
			}
			else
			{
				previous = this.key;
				this.key = subKey;
				return previous;
			}
		}

		protected override void ReleaseObject (object previous)
		{
			this.key.Close();
			this.key = (RegistryKey)previous;
		}

		protected override string GetItemKey (object item)
		{
			return (string)item;
		}

		protected override string ReadAttribute (string name)
		{
			return this.LookupValue(name);
		}

		protected override IEnumerable EnumerateChildren ()
		{
			return this.key.GetSubKeyNames();
		}

		protected override void ReleaseItem (object item)
		{
			RegistryKey itemKey = item as RegistryKey;
			if (itemKey != null)
			{
				itemKey.Close();
			}
		}

		public override void ReleaseElements ()
		{
			base.ReleaseElements();
			this.key.Close();
		}

		public override bool Start2 (object obj, string name, Internal.PersFlags persFlags)
		{
			if (this.key == null)
			{
				return false;
			}
			else
			{
				return base.Start(obj, name, persFlags);
			}
		}
	}
}
