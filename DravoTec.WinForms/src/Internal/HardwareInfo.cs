/*
 * Builds a machine identifier from WMI queries and checks it against the identifier held by a
 * license. BuildHardwareId runs RunQuery four times in a fixed order: network adapters, computer
 * system, operating system, then the system drive's volume. Each value is followed by '?'. The
 * operating-system query's callback supplies the Windows directory, which names the drive for the
 * final query. MatchesWildcard splits both identifiers on '?' and matches the adapter list as
 * alternatives before comparing the remaining items in order.
 */
using System;
using System.Management;
using System.Text;

namespace DravoTec.WinForms.Internal
{
	internal struct HardwareInfo
	{
		/// <summary>
		/// Called for each result row before it is read; it can set IsVirtual to skip the row or
		/// store WindowsDirectory.
		/// </summary>
		private delegate void RecordCallback(HardwareInfo.HardwareRecord record);
		private enum QueryOptions
		{
			Serial = 0,
			MacAddress = 1,
			Manufacturer = 2
		}

		/// <summary>
		/// A single instance is reused for every row of one query, so fields set by one row remain
		/// for the next.
		/// </summary>
		private class HardwareRecord : EventArgs
		{
			internal object WindowsDirectory;
			internal ManagementObject Instance;
			internal bool IsVirtual;
		}

		/// <summary>
		/// Always appends a trailing '?', even when reading or trimming fails, so each property
		/// contributes exactly one item to the identifier.
		/// </summary>
		private static void AppendProperty(ManagementObject source, string propertyName, StringBuilder builder, HardwareInfo.QueryOptions options)
		{
			try
			{
				string s = (string) source[propertyName];
				if ((options & QueryOptions.Manufacturer) != 0)
				{
					s = s.Trim();
				}
				builder.Append(s);
			}
			catch
			{
			}
			builder.Append("?");
		}

		/// <summary>
		/// Returns the WindowsDirectory left on the shared record after the rows run, or null when
		/// no callback is given.
		/// </summary>
		private static object RunQuery(string query, string propertyName, string secondPropertyName, StringBuilder builder, HardwareInfo.QueryOptions options, HardwareInfo.RecordCallback callback)
		{
			ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\cimv2", query);
			HardwareInfo.HardwareRecord e = null;
			if (callback != null)
			{
				e = new HardwareInfo.HardwareRecord();
			}
			foreach (ManagementObject obj in searcher.Get())
			{
				if (callback != null)
				{
					e.Instance = obj;
					callback(e);
					if (e.IsVirtual)
					{
						continue;
					}
				}
				HardwareInfo.AppendProperty(obj, propertyName, builder, options);
				if (secondPropertyName != null)
				{
					HardwareInfo.AppendProperty(obj, secondPropertyName, builder, options);
				}
				// Without MacAddress, only the first row that is not skipped is used.
				if ((options & QueryOptions.MacAddress) == 0)
				{
					break;
				}
			}
			// The extra '?' yields an empty item that MatchesWildcard treats as the end of the
			// adapter list; two adapters A and B give "A?B??".
			if ((options & QueryOptions.MacAddress) != 0)
			{
				builder.Append("?");
			}
			searcher.Dispose();
			if (callback == null)
			{
				return null;
			}
			return e.WindowsDirectory;
		}

		private static void CheckVirtualAdapter(HardwareInfo.HardwareRecord record)
		{
			try
			{
				string s2 = (string) record.Instance["Manufacturer"];
				string vs = (string) record.Instance["MACAddress"];
				// Adapters with an empty manufacturer or MAC address, or a manufacturer starting
				// with the listed prefix, are left out of the identifier.
				record.IsVirtual = ((s2 == null) || (s2.Length == 0)) || (((vs == null) || (vs.Length == 0)) || s2.StartsWith("VMware"));
			}
			catch
			{
				// Any failure while reading the row marks it virtual, so it is skipped.
				record.IsVirtual = true;
			}
		}

		private static void ReadWindowsDirectory(HardwareInfo.HardwareRecord record)
		{
			try
			{
				record.WindowsDirectory = (string) record.Instance["WindowsDirectory"];
			}
			catch
			{
			}
		}

		internal static string GetEditionName()
		{
			return "Web";
		}

		internal static string BuildHardwareId()
		{
			StringBuilder builder = new StringBuilder();
			try
			{
				string supposedLetter = null;
				RunQuery("select MACAddress,Manufacturer from win32_networkadapter where Manufacturer<>'Microsoft'", "MACAddress", null, builder, QueryOptions.MacAddress, new HardwareInfo.RecordCallback(HardwareInfo.CheckVirtualAdapter));
				RunQuery("select Manufacturer,Model from win32_computersystem", "Manufacturer", "Model", builder, QueryOptions.Manufacturer, null);
				supposedLetter = (string) HardwareInfo.RunQuery("select WindowsDirectory,SerialNumber,InstallDate from win32_operatingsystem", "SerialNumber", "InstallDate", builder, QueryOptions.Serial, new HardwareInfo.RecordCallback(HardwareInfo.ReadWindowsDirectory));
				if (supposedLetter != null)
				{
					// Only the first two characters are used; a directory of "C:\Windows" gives
					// Name='C:'.
					string query = string.Format(System.Globalization.CultureInfo.CurrentCulture, "select VolumeSerialNumber from win32_logicaldisk where DriveType=3 and Name='{0}{1}'", supposedLetter[0], supposedLetter[1]);
					HardwareInfo.RunQuery(query, "VolumeSerialNumber", null, builder, QueryOptions.Serial, null);
				}
			}
			catch
			{
				// MatchesWildcard then passes unless the license sets HardwareRequired.
				return null;
			}
			return builder.ToString();
		}

		/// <summary>
		/// Checks the machine identifier against the one held by the license.
		/// The part before the first empty item is a list of alternatives of which one
		/// must match; the remaining items are compared one by one.
		/// </summary>
		/// <param name="flags">The flags of the license to be checked.</param>
		/// <param name="licenseId">The '?' delimited identifier held by the license</param>
		/// <param name="limitation">Receives the position of the first mismatch if the check fails</param>
		internal static bool MatchesWildcard(LicenseFlags flags, string licenseId, ref LicenseFlags limitation)
		{
			string xs;
			if ((flags & LicenseFlags.Web) == 0)
			{
				xs = BuildHardwareId();
			}
			else
			{
				xs = HardwareInfo.GetEditionName();
			}
			if (xs == null)
			{
				return (flags & LicenseFlags.HardwareRequired) == 0;
			}
			if (xs == licenseId)
			{
				return true;
			}

			string[] vidArray = licenseId.Split(new char[] { '?' });
			string[] vidArray2 = xs.Split(new char[] { '?' });

			// Drops the empty last item produced by the trailing '?'; "A?B??M?" splits into five
			// items, giving count 4.
			int count = vidArray.Length - 1;
			if (vidArray[count].Length != 0)
			{
				count++;
			}
			int count2 = vidArray2.Length - 1;
			if (vidArray2[count2].Length != 0)
			{
				count2++;
			}

			// Stays 0 when there is no empty item, which skips the alternatives loop, and the
			// ordered comparison starts at item 1.
			int separator = 0;
			for (int index = 0; index < count; index++)
			{
				if (vidArray[index].Length == 0)
				{
					separator = index;
					break;
				}
			}
			int separator2 = 0;
			for (int index = 0; index < count2; index++)
			{
				if (vidArray2[index].Length == 0)
				{
					separator2 = index;
					break;
				}
			}

			for (int index = 0; index < separator; index++)
			{
				string compareStr = vidArray[index];
				for (int index2 = 0; index2 < separator2; index2++)
				{
					if (compareStr == vidArray2[index2])
					{
						return true;
					}
				}
			}

			// Positions are 1-based and go into bits 20 and up of limitation; a mismatch at the
			// third item adds 3 << 20.
			int position = 1;
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
			int i = separator + 1;
			int j = separator2 + 1;
			// Stops at the shorter list, so extra trailing items on either side do not cause a
			// failure.
			while (i < count && j < count2)
			{
				if (string.Compare(vidArray[i], vidArray2[j], true, culture) != 0)
				{
					limitation = (LicenseFlags) (((int) limitation) | (position << 20));
					return false;
				}
				i++;
				j++;
				position++;
			}
			return true;
		}

	}
}
