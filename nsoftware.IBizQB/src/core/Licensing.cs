using System;
using System.ComponentModel;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// The licence checks of the components. No licence key store exists here and no key format is
	/// known, so no key is valid: every check refuses.
	/// </summary>
	public static class LicenseValidator {
		const int NoLicense = 1;
		const int InvalidLicense = 2;

		/// <summary>Checks a runtime licence string given to a component's constructor.</summary>
		public static void CheckInitString(int productCode, Type type, string initString) {
			CheckRuntimeLicense(productCode, type, new ComponentLicense(LicenseKeyDecoder.Decode(JString.Wrap(initString + (char) 0))));
		}

		/// <summary>Reads the licence key installed for the product: there is none, so null.</summary>
		public static string ReadLicenseKey(int productCode, Type type, ref int errorCode) {
			errorCode = NoLicense;
			return null;
		}

		/// <summary>Throws LicenseException unless the licence holds a decoded key.</summary>
		public static void CheckRuntimeLicense(int productCode, Type type, ComponentLicense license) {
			if (license == null) throw new LicenseException(type, null, GetErrorText(NoLicense));
			if (license.Key == null) throw new LicenseException(type, null, GetErrorText(InvalidLicense));
		}

		/// <summary>
		/// The about text describes the licence installed; none is installed, so it is null and
		/// errorCode says why.
		/// </summary>
		public static string ReadAboutText(int productCode, Type type, ref int errorCode, ref string licenseKey, bool option) {
			errorCode = NoLicense;
			return null;
		}

		public static string GetErrorText(int errorCode) {
			if (errorCode == NoLicense) return "No licence is installed for this component.";
			if (errorCode == InvalidLicense) return "The licence given for this component is not valid.";
			return "Licence error " + errorCode + ".";
		}
	}

	/// <summary>The name the Customer, Employee, Item, Vendor and Salesreceipt files use for LicenseValidator.</summary>
	public static class ibq40df {
		public static void a(int productCode, Type type, string initString) {
			LicenseValidator.CheckInitString(productCode, type, initString);
		}

		public static string a(int productCode, Type type, ref int errorCode) {
			return LicenseValidator.ReadLicenseKey(productCode, type, ref errorCode);
		}
	}

	/// <summary>The name the Objsearch file uses for LicenseValidator.</summary>
	public static class LicenseHelper {
		public static void Validate(int productCode, Type type, string initString) {
			LicenseValidator.CheckInitString(productCode, type, initString);
		}

		public static string Validate(int productCode, Type type, ref int errorCode) {
			return LicenseValidator.ReadLicenseKey(productCode, type, ref errorCode);
		}
	}

	/// <summary>Decodes licence keys: no key format is known here, so it decodes nothing.</summary>
	public static class LicenseKeyDecoder {
		public static JString Decode(JString key) {
			return null;
		}
	}

	/// <summary>A component licence: the decoded key, or null when no key was decoded.</summary>
	public class ComponentLicense : License {
		readonly JString key;

		public ComponentLicense(JString key) {
			this.key = key;
		}

		public JString Key {
			get { return key; }
		}

		public override string LicenseKey {
			get { return JString.Unwrap(key); }
		}

		public override void Dispose() {}
	}

	/// <summary>
	/// The runtime licence context a component swaps in during a web request: it holds no saved
	/// keys, so the licence provider reads the key itself.
	/// </summary>
	public class ComponentLicenseContext : LicenseContext {}

	/// <summary>The name the Customer, Employee, Item, Vendor and Salesreceipt files use for ComponentLicenseContext.</summary>
	public class ibq40co : ComponentLicenseContext {}

	/// <summary>The name the Objsearch file uses for ComponentLicenseContext.</summary>
	public class RuntimeLicenseContext : ComponentLicenseContext {}
}
