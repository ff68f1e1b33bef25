namespace nsoftware.core.j2cs {
	/// <summary>
	/// The string wrapper the engines hand to and take from the components. It only carries a
	/// .NET string; Wrap/Unwrap and both Convert overloads convert between the two.
	/// </summary>
	public class JString {
		readonly string value;

		protected JString(string value) {
			this.value = value;
		}

		public static JString Wrap(string s) {
			return s == null ? null : new JString(s);
		}

		public static string Unwrap(JString s) {
			return s == null ? null : s.value;
		}

		public static JString Convert(string s) {
			return Wrap(s);
		}

		public static string Convert(JString s) {
			return Unwrap(s);
		}

		public override string ToString() {
			return value;
		}
	}

	/// <summary>The name the Customer, Employee, Item, Vendor and Salesreceipt files use for JString.</summary>
	public class ibq40n : JString {
		ibq40n(string value) : base(value) {}

		public static ibq40n a(string s) {
			return s == null ? null : new ibq40n(s);
		}

		public static string a(JString s) {
			return Unwrap(s);
		}
	}
}
