/*
 * Resolves a component license for a type. GetLicense reads a signed key text through an
 * ILicenseProvider, and ParseLicenseText splits that text at its first CRLF and checks the
 * signature with RsaSigner against key XML taken from the static ResourceSet. At run time a key
 * saved in the LicenseContext is accepted at once. Failing a key, the call stack is searched for a
 * signed calling assembly whose token can select its own key. SetResources must run before any
 * check, since the key XML comes only from those resources.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Text;
using Microsoft.Win32;

namespace DravoTec.WinForms.Internal
{
	internal struct LicenseHelper
	{
		static ResourceSet resources;
		internal static bool AlternateLicenseEnabled;

		#region licenses
		/// <summary>
		/// Returns the token as lowercase hex, two digits per byte, so bytes 0x0A,0xFF give "0aff";
		/// a null assembly or a null token array gives null.
		/// </summary>
		internal static string GetPublicKeyToken(Assembly assembly)
		{
			if (assembly == null)
				return null;

			try
			{
				AssemblyName assemblyName = assembly.GetName();
				byte[] key = assemblyName.GetPublicKeyToken();
				if (key == null)
					return null;
				StringBuilder builder = new StringBuilder(key.Length);
				for (int i = 0; i < key.Length; i++)
					builder.Append(key[i].ToString("x2", CultureInfo.InvariantCulture));
				return builder.ToString();
			}
			catch (System.Security.SecurityException)
			{
				string name = assembly.FullName;
				int num = name.IndexOf("PublicKeyToken=");
				if (num == -1)
					return null;
				num += "PublicKeyToken=".Length;	// 15
				int finish = name.IndexOf(',', num);
				if (finish == -1)					// End of string
					finish = name.Length;
				return name.Substring(num, finish - num);
			}
		}


		/// <summary>
		/// Finds the first constructor of type on the stack and skips the frames that follow it
		/// from the same assembly. It then scans outer frames: with no expectedToken it returns the
		/// first token it finds, or null at the first unsigned frame, and otherwise it returns only
		/// a token equal to expectedToken.
		/// </summary>
		internal static string GetCallingLicenseKey(Type type, string expectedToken)
		{
			StackTrace stackTrace = new StackTrace();
			Int32 i = 0;

			// find the constructor of the licensed type
			for (; ; ++i)
			{
				if (i >= stackTrace.FrameCount)
					return null;
				MethodBase methodBase = stackTrace.GetFrame(i).GetMethod();
				if (methodBase.DeclaringType.Equals(type) && methodBase.IsConstructor)
					break;
			}
			Assembly ownAssembly = stackTrace.GetFrame(i).GetMethod().DeclaringType.Assembly;
			++i;

			// skip the frames of the licensed assembly
			while ((i < stackTrace.FrameCount) && (stackTrace.GetFrame(i).GetMethod().DeclaringType.Assembly == ownAssembly))
				++i;

			for (; i < stackTrace.FrameCount; ++i)
			{
				Assembly assembly = stackTrace.GetFrame(i).GetMethod().DeclaringType.Assembly;
				string token = GetPublicKeyToken(assembly);
				if (token == null)
				{
					if (expectedToken == null)
						return null;
				}
				else if ((expectedToken == null) || (expectedToken == token))
					return token;
			}
			return null;
		}


		public static ChartLicense GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions, LicenseProvider aLicenseProvider)
		{
			bool modeDesign = true;
			bool modeRuntime = false;
			System.ComponentModel.LicenseUsageMode usageMode = LicenseUsageMode.Runtime;

			if (context != null)
				usageMode = context.UsageMode;
			modeDesign = usageMode == LicenseUsageMode.Designtime;

			// key
			string key = null, key2;
			string callerToken = null;
			LicenseFlags error;
			ChartLicense license;

			if (!modeDesign)
			{
				// at run time the key is saved in the license context
				if ((context != null) && (Assembly.GetEntryAssembly() != null))
					key = context.GetSavedLicenseKey(type, null);

				if (key != null)
					return new ChartLicense(type, key, false, 0);

				// This stays false in design mode, so the caller lookup below runs only at run
				// time.
				modeRuntime = usageMode == LicenseUsageMode.Runtime;
			}

			error = 0;
			ILicenseProvider userKeyProvider = aLicenseProvider as ILicenseProvider;

			key = ReadLicenseKey(type, userKeyProvider, out key2, ref error, null);
			if ((key == null) && modeRuntime)
			{
				// a signed calling assembly may hold a key of its own
				callerToken = GetCallingLicenseKey(type, null);
				if (callerToken != null)
					key = ReadLicenseKey(type, userKeyProvider, out key2, ref error, callerToken);
			}

			if (key != null)
			{
				license = new ChartLicense(type, key, true, 0);

				if (callerToken != null)
				{
					// A key read for a caller must name that caller in its Extra text. The license
					// then gains flag y and loses its key, and it returns before the context save
					// below.
					if ((((ILicense)license).Extra == null) || (((ILicense)license).Extra.IndexOf("caller=" + callerToken) == -1))
						return null;

					license.SetActiveFlags(license.GetActiveFlags() | LicenseFlags.y);
					license.ClearKey();
					return license;
				}

				// A key read without a caller is refused if it is bound to some caller.
				if ((((ILicense)license).Extra != null) && (((ILicense)license).Extra.IndexOf("caller=") != -1))
					return null;

				// At run time a license carrying flag t also needs the caller lookup with this
				// expected token to succeed, or it is dropped.
				if ((usageMode == LicenseUsageMode.Runtime) && ((license.GetActiveFlags() & LicenseFlags.t) != 0) &&
					(GetCallingLicenseKey(type, "") == null))
					license = null;

				if ((context != null) && (usageMode == LicenseUsageMode.Designtime))
					context.SetSavedLicenseKey(type, key);

				if (license != null)
					return license;
			}

			// bail out
			if (!allowExceptions)
				return null;

			string modeText;
			if (usageMode == LicenseUsageMode.Designtime)
				modeText = "Design Time";
			else
				modeText = "Run Time";
			throw new global::System.ComponentModel.LicenseException(type, instance, "Couldn't get " + modeText + " license for '" + type.FullName + "'");
		}

		#endregion



		public static void SetResources(ResourceSet value)
		{
			resources = value;
		}


		public static object GetResourceObject(string name)
		{
			if (resources == null)
				return null;

			return resources.GetObject(name);
		}

		/// <summary>
		/// With exactly one ProductNameAttribute the name is namespace, attribute name and resource
		/// joined by dots. Otherwise it is the type's full name plus the resource, so type A.B and
		/// "License.xml" give "A.B.License.xml". A null type uses resourceName as is.
		/// </summary>
		public static string GetQualifiedName(Type type, string resourceName)
		{
			object[] customAttributes;
			string name;
			if (type == null)
			{
				name = resourceName;
			}
			else
			{
				customAttributes = type.GetCustomAttributes(typeof(ProductNameAttribute), true);
				if (customAttributes == null || customAttributes.Length != 1)
					name = type.FullName + "." + resourceName;
				else
				{
					ProductNameAttribute attribute = (ProductNameAttribute)customAttributes[0];
					name = type.Namespace + "." + attribute.GetName() + "." + resourceName;
				}
			}
			return (string)GetResourceObject(name);
		}

		private static int VerifyLicense(string licenseKeys, Type type, string licenseText, string signature, ref LicenseFlags err)
		{
			string xmlKeys = GetQualifiedName(type, licenseKeys);

			// A fresh signer is made per check and disposed after it; its 0, 1 or 2 result passes
			// through unchanged.
			RsaSigner sigValidator = new RsaSigner(xmlKeys, 0);
			int result = sigValidator.VerifySignature(licenseText, signature, ref err);
			sigValidator.Dispose();

			return result;
		}

		/// <summary>
		/// Returns the whole keysText only when the signature verifies, and null otherwise. A
		/// missing CRLF sets flag af.
		/// </summary>
		internal static string ParseLicenseText(Type type, string keysText, out string licenseText, out bool force, ref LicenseFlags error)
		{
			string signature;
			force = false;
			int index = keysText.IndexOf("\r\n");
			if (index == -1)
			{
				error = LicenseFlags.af;
				licenseText = null;
				return null;
			}
			licenseText = keysText.Substring(0, index);
			signature = keysText.Substring(index + 2);

			string licenseKeys;
			if (AlternateLicenseEnabled)
				licenseKeys = "LicenseJava.xml";
			else
				licenseKeys = "License.xml";

			int err = VerifyLicense(licenseKeys, type, licenseText, signature, ref error);
			// A result of 2 means the signature did not match, so the check is repeated against a
			// second key set looked up by resource name alone.
			if (err == 2)
			{
				error = 0;
				force = true;
				err = VerifyLicense("SysaVo.AlternateLicense.xml", null, licenseText, signature, ref error);
			}

			if (err != 0)
				// not licensed on this machine using the supported key type
				return null;

			return keysText;
		}

		/// <summary>
		/// The out platformID receives the part before the CRLF, and the return is the full key
		/// text or null.
		/// </summary>
		internal static string ReadLicenseKey(Type type, ILicenseProvider userKeyProvider, out string platformID, ref LicenseFlags error, string ticket)
		{
			string keyText = userKeyProvider.GetLicenseKey(type, ticket, ref error);
			if (keyText == null)
			{
				platformID = null;
				return null;
			}

			bool force;
			string signature = ParseLicenseText(type, keyText, out platformID, out force, ref error);
			return signature;
		}
	}
}
