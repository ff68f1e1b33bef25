using System;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.ComponentModel;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// The license provider that is based on Registry licenses.
	/// </summary>
	public sealed class RegistryLicenseProvider : LicenseProvider, ILicenseProvider
	{
		/// <summary>
		/// Shared by every caller of this provider, so one load serves all later GetLicense calls
		/// until a reload below replaces it.
		/// </summary>
		internal static ChartLicense CachedLicense;

		/// <summary>
		/// Gets the license for the instance of the component specified by the given license
		/// context.
		/// </summary>
		/// <param name="context">Describes restrictions on the validity of the component's
		/// license.</param>
		/// <param name="type">The Type of the instance for which the license was generated.</param>
		/// <param name="instance">The instance of the component for which this method generates
		/// a license.</param>
		/// <param name="allowExceptions">true if this method throws an exception when the component
		/// does not have a valid license; false otherwise.</param>
		/// <returns>A License that represents the license for the specified instance of the
		/// component, if it is valid; otherwise, null.</returns>
		public override License GetLicense(LicenseContext context, Type type, object instance,
			bool allowExceptions)
		{
			// Reloads when nothing is cached yet, or when the license asks to be refreshed and the
			// control is in design mode; otherwise the cached license is reused.
			if (CachedLicense == null ||
				((CachedLicense.GetActiveFlags() & LicenseFlags.RefreshAtDesignTime) != 0 &&
				 context.UsageMode == LicenseUsageMode.Designtime))
				CachedLicense = LicenseHelper.GetLicense(context, type, instance, allowExceptions, this);
			else
			{
				// At design time the cached key is stored in the context again on every call, not
				// only when the license is first loaded.
				if (context != null && context.UsageMode == LicenseUsageMode.Designtime)
					context.SetSavedLicenseKey(type, CachedLicense.LicenseKey);
				else
					if ((CachedLicense.GetActiveFlags() & LicenseFlags.NotLicensed) != 0)
				{
					// The cached license is flagged Warned first and then replaced by an activated
					// copy.
					CachedLicense.SetActiveFlags(CachedLicense.GetActiveFlags() | LicenseFlags.Warned);
					CachedLicense = CachedLicense.GetActivatedCopy(true, false);
				}
			}

			// Runs on every call, whether the license was just loaded or taken from the cache.
			CachedLicense.InitializeCaller(type);

			return CachedLicense;
		}

		/// <summary>
		/// Read the license key from the file
		/// </summary>
		/// <param name="Path">Path of the key file</param>
		/// <returns>The license key</returns>
		/// <remarks>
		/// Lines up to the first empty line are skipped; the key is made of the following
		/// lines up to the next empty line or the end of the file.
		/// </remarks>
		private string GetLicenseFromFile(string Path)
		{
			// A missing file gives null rather than an exception.
			if (!File.Exists(Path))
				return null;

			StreamReader sr = null;
			string line = null;
			try
			{
				sr = File.OpenText(Path);
				do
				{
					// With no empty line in the file, ReadLine returns null and the length check
					// throws. The empty catch then leaves line null, so the method returns null.
					line = sr.ReadLine();
				}
				while (line.Length != 0);

				StringBuilder licenseKey = new StringBuilder();
				// If the file ends right after the empty line, null is appended, which adds
				// nothing.
				licenseKey.Append(sr.ReadLine());

				string nextLine;
				while ((nextLine = sr.ReadLine()) != null && nextLine.Length != 0)
				{
					// Key lines are joined with Environment.NewLine, not with the line breaks
					// found in the file.
					licenseKey.Append(Environment.NewLine);
					licenseKey.Append(nextLine);
				}

				line = licenseKey.ToString();
			}
			catch
			{
			}
			finally
			{
				if(sr != null)
					sr.Close();
			}

			// An empty key is treated like a missing one.
			if (PaintUtils.IsNullOrEmptyString(line))
				return null;
			return line;
		}

		string ILicenseProvider.GetLicenseKey(Type type, string version, ref LicenseFlags LimitationData)
		{
			string name = LicenseHelper.GetQualifiedName(type, "License.txt");
			// Gives a path such as Licenses\<name>\<version> under HKEY_CLASSES_ROOT. The version
			// level is added only when a version is given.
			string license = @"Licenses\" + name;
			RegistryKey licensesKey = null;

			if (version != null)
				license = license + @"\" + version;

			try
			{
				licensesKey = Registry.ClassesRoot.OpenSubKey(license);
			}
			catch (System.Security.SecurityException)
			{
				LimitationData = LicenseFlags.NoRegistryPermission;
				return null;
			}
			catch (Exception)
			{
				LimitationData = LicenseFlags.CannotAccessRegistry;
				return null;
			}

			// OpenSubKey returns null when the key does not exist, meaning the product has no
			// license entry.
			if (licensesKey == null)
			{
				LimitationData = LicenseFlags.NotLicensed;
				return null;
			}

			try
			{
				// Reads the key's unnamed default value. A value that is not a string makes the
				// cast throw and ends in CannotReadRegistry.
				string registryLicense = (string)licensesKey.GetValue(null);
				licensesKey.Close();
				// The key exists but holds no default value.
				if (registryLicense == null)
					LimitationData = LicenseFlags.NotSerialized;
				return registryLicense;
			}
			catch
			{
				LimitationData = LicenseFlags.CannotReadRegistry;
				return null;
			}
		}
	}
}
