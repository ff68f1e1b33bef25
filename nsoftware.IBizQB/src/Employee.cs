using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using nsoftware.IBizQB;
using nsoftware.core;
using nsoftware.core.j2cs;
// *************************************************************************
// *                        EMPLOYEE CLASS                               *
// *************************************************************************
namespace nsoftware.IBizQB {
	/// <summary>
	///   The Employee component is used to operate on QuickBooks.Employees
	/// </summary>
	/// <remarks>
	///   The Employee component is used to operate on QuickBooks.Employees. In QuickBooks, employees represent any personnel of the company, and like most other list entities, it can be used by QuickBooks reports and transactions.
	/// </remarks>
	[LicenseProvider(typeof(EmployeeExtraValues))]
	[DefaultEvent("OnWarning")]
	public class Employee : System.ComponentModel.Component, ibq40dc {

		internal ibq40an obj;

		private global::System.ComponentModel.License lob = null;

//************************************************************************
//* Event Handler Definitions
//************************************************************************
		///<summary>Delegate for the Error event handler.</summary>
		public delegate void OnErrorHandler(object sender, EmployeeErrorEventArgs e);
		private OnErrorHandler errorHandler = null;
		///<summary>Delegate for the Status event handler.</summary>
		public delegate void OnStatusHandler(object sender, EmployeeStatusEventArgs e);
		private OnStatusHandler statusHandler = null;
		///<summary>Delegate for the Warning event handler.</summary>
		public delegate void OnWarningHandler(object sender, EmployeeWarningEventArgs e);
		private OnWarningHandler warningHandler = null;

		private Control invoker = null;

//************************************************************************
//* Indexer Definitions
//************************************************************************
		///<summary>Indexer for the EarningsRate[] property.</summary>
		public class EarningsRateIndexer {
			private ibq40an obj;

			/// <summary>
			/// Takes object rather than ibq40an so the public nested type does not expose the
			/// internal type in its signature; passing anything else throws InvalidCastException.
			/// </summary>
			internal EarningsRateIndexer(object obj) {
				this.obj = (ibq40an) obj;
			}

			/// <summary>
			///   Payroll property: Amount of earnings per pay period, associated with the corresponding EarningsWageID.
			///</summary>
			public int this[int index] {
				get {
			try {
				return obj.c((index));

            } catch (ibq40d8 e) {
				throw new IBizQBEmployeeException(e);
				}
					}
				set {
			try {
				obj.b((index), (value));

            } catch (ibq40d8 e) {
				throw new IBizQBEmployeeException(e);
				}
					}
				}
		}
		private EarningsRateIndexer _EarningsRate;

		/// <summary>
		///   Payroll property: Amount of earnings per pay period, associated with the corresponding EarningsWageID.
		///</summary>
		public EarningsRateIndexer EarningsRate {
			get { return _EarningsRate; }
			set { _EarningsRate = value; }
		}

		///<summary>Indexer for the EarningsRatePercent[] property.</summary>
		public class EarningsRatePercentIndexer {
			private ibq40an obj;

			internal EarningsRatePercentIndexer(object obj) {
				this.obj = (ibq40an) obj;
			}

			/// <summary>
			///   Payroll property: Percentage of the EarningsRate to be used, associated with the corresponding EarningsWageID.
			///</summary>
			public int this[int index] {
				get {
			try {
				return obj.a((index));

            } catch (ibq40d8 e) {
				throw new IBizQBEmployeeException(e);
				}
					}
				set {
			try {
				obj.a((index), (value));

            } catch (ibq40d8 e) {
				throw new IBizQBEmployeeException(e);
				}
					}
				}
		}
		private EarningsRatePercentIndexer _EarningsRatePercent;

		/// <summary>
		///   Payroll property: Percentage of the EarningsRate to be used, associated with the corresponding EarningsWageID.
		///</summary>
		public EarningsRatePercentIndexer EarningsRatePercent {
			get { return _EarningsRatePercent; }
			set { _EarningsRatePercent = value; }
		}

		///<summary>Indexer for the EarningsWageId[] property.</summary>
		public class EarningsWageIdIndexer {
			private ibq40an obj;

			internal EarningsWageIdIndexer(object obj) {
				this.obj = (ibq40an) obj;
			}

			/// <summary>
			///   Payroll property: Payroll wage category associated with the corresponding EarningsRate.
			///</summary>
			public string this[int index] {
				get {
			try {
				// String values pass through ibq40n.a in both directions to convert between .NET
				// strings and obj's string type.
				return ibq40n.a(obj.b((index)));

            } catch (ibq40d8 e) {
				throw new IBizQBEmployeeException(e);
				}
					}
				set {
			try {
				obj.a((index), ibq40n.a(value));

            } catch (ibq40d8 e) {
				throw new IBizQBEmployeeException(e);
				}
					}
				}
		}
		private EarningsWageIdIndexer _EarningsWageId;

		/// <summary>
		///   Payroll property: Payroll wage category associated with the corresponding EarningsRate.
		///</summary>
		public EarningsWageIdIndexer EarningsWageId {
			get { return _EarningsWageId; }
			set { _EarningsWageId = value; }
		}

		///<summary>Indexer for the EarningsWageName[] property.</summary>
		public class EarningsWageNameIndexer {
			private ibq40an obj;

			internal EarningsWageNameIndexer(object obj) {
				this.obj = (ibq40an) obj;
			}

			/// <summary>
			///   Payroll property: Payroll wage category associated with the corresponding EarningsRate.
			///</summary>
			public string this[int index] {
				get {
			try {
				return ibq40n.a(obj.j((index)));

            } catch (ibq40d8 e) {
				throw new IBizQBEmployeeException(e);
				}
					}
				set {
			try {
				obj.b((index), ibq40n.a(value));

            } catch (ibq40d8 e) {
				throw new IBizQBEmployeeException(e);
				}
					}
				}
		}
		private EarningsWageNameIndexer _EarningsWageName;

		/// <summary>
		///   Payroll property: Payroll wage category associated with the corresponding EarningsRate.
		///</summary>
		public EarningsWageNameIndexer EarningsWageName {
			get { return _EarningsWageName; }
			set { _EarningsWageName = value; }
		}

//************************************************************************
//*  Constructors and destructors
//************************************************************************
private static object GetHttpContextBase()
{
	object context = System.Web.HttpContext.Current;
	return context;
}
/// <summary>
/// Returns null outside ASP.NET or when System.Web cannot be used, so callers treat null as desktop
/// use.
/// </summary>
private static object GetHttpContext()
{
	try{
		return GetHttpContextBase();
	}catch{
		return null;
	}
}
/// <summary>
/// Compares the caller's address with the first address the machine name resolves to, then with the
/// 127.0.0.x loopback prefix; any exception, such as a failed lookup or an empty address list,
/// yields false.
/// </summary>
private static bool FromLocalHostBase()
{
	// returns true only for a web request coming from the local machine
	object contextObj = GetHttpContext();
	if (contextObj != null)
	{
		try {
			System.Web.HttpContext context = (System.Web.HttpContext) contextObj;
			// Only AddressList[0] is checked, so a request arriving on another local interface or
			// over IPv6 loopback is not matched here.
			string localHostAddr = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
			if ( context.Request.UserHostAddress.Equals(localHostAddr) )
				return true;

			if (context.Request.UserHostAddress.StartsWith("127.0.0."))
				return true;
		}
		catch (System.Exception)
		{
		}
	}
	return false;
}
/// <summary>
/// A second catch around FromLocalHostBase guarantees a lookup failure never escapes the
/// constructor.
/// </summary>
private static bool FromLocalHost()
{
	bool retVal = false;
	try{
		retVal = FromLocalHostBase();
	}catch{
	}
	return retVal;
}
		public Employee() : this(null, null)
		{
		}
		public Employee(global::System.ComponentModel.IContainer container) : this(container, null)
		{
		}
		public Employee(string initstr) : this(null, initstr)
		{
		}
                public Employee(global::System.ComponentModel.IContainer container, string initstr)
		{
			string initString = initstr;
			if (container != null)
				container.Add(this);

			// Any ibq40d8 raised while building or defaulting obj is swallowed, so the constructor
			// still proceeds to the licence checks even if some defaults were not applied.
			try {
// obj receives this instance twice, once as owner and once as the event sink that the ibq40ap
// callbacks below serve.
obj = new ibq40an(this, this);

				// The indexers wrap the same obj, so they must be created after it and share its
				// state rather than holding copies.
				EarningsRate = new EarningsRateIndexer(obj);
				EarningsRatePercent = new EarningsRatePercentIndexer(obj);
				EarningsWageId = new EarningsWageIdIndexer(obj);
				EarningsWageName = new EarningsWageNameIndexer(obj);
				// These calls push every property default into obj, matching the DefaultValue
				// attributes: empty strings, zero enums and counts, IsActive true, both reset
				// flags false.
				obj.d(ibq40n.a(""));
				obj.e(ibq40n.a(""));
				obj.x(ibq40n.a(""));
				obj.d(0);
				obj.q(ibq40n.a(""));
				obj.j(ibq40n.a(""));
				obj.i(0);
				obj.f(0);
				obj.n(ibq40n.a(""));
				// IsActive is the only boolean defaulted to true, in line with its
				// DefaultValue(true).
				obj.c(true);
				obj.a(ibq40n.a(""));
				obj.h(0);
				obj.w(ibq40n.a(""));
				obj.y(ibq40n.a(""));
				obj.g(ibq40n.a(""));
				obj.da(ibq40n.a(""));
				obj.au(ibq40n.a(""));
				obj.an(0);
				obj.i(ibq40n.a(""));
				obj.f(ibq40n.a(""));
				obj.u(ibq40n.a(""));
				obj.g(0);
				obj.o(ibq40n.a(""));
				obj.t(ibq40n.a(""));
				obj.a(false);
				obj.h(ibq40n.a(""));
				obj.v(ibq40n.a(""));
				obj.e(0);
				obj.r(ibq40n.a(""));
				obj.k(ibq40n.a(""));
				obj.k(0);
				obj.l(ibq40n.a(""));
				obj.s(ibq40n.a(""));
				obj.b(false);
				obj.m(ibq40n.a(""));

} catch (ibq40d8 e) {

			}

// An init string bypasses LicenseManager entirely and is handed to ibq40df with this component's
// id 37; only a null init string reaches the localhost and LicenseManager checks below.
if (initString != null) {
	ibq40df.a(37, typeof(Employee), initString); } else {
			// A web request from the local machine returns before any licence validation, so lob
			// stays null and MyDispose has nothing to release.
			if (FromLocalHost())
				return;

			// Only a live HttpContext in runtime usage mode takes the swapped-context path;
			// design-time use and desktop use fall through to the plain Validate call.
			if ((GetHttpContext() != null) && (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)) { 
			// LicenseManager.CurrentContext is process-wide, so the swap is serialised on the
			// LicenseManager type to keep concurrent constructions from seeing each other's
			// context.
			lock(typeof(LicenseManager)) {
				// swap the license context during instantiation to prevent a localhost license error in web apps
				global::System.ComponentModel.LicenseContext licenseContext = LicenseManager.CurrentContext;
				try {
					// The replacement context must be installed before LockContext, because
					// locking freezes whatever context is current at that moment.
					LicenseManager.CurrentContext = new ibq40co();
					LicenseManager.LockContext(licenseManagerLock);
					// The returned licence is not kept on this path, so lob remains null for
					// web-hosted instances.
					LicenseManager.Validate(typeof(Employee), this);
				} catch (Exception e) {
					// A failed validation is not rethrown; the count starts at zero and is passed
					// by reference to ibq40df for the same component id 37.
					int lc = 0;
					ibq40df.a(37, typeof(Employee), ref lc);
				} finally {
					// Unlock must come before restoring the context, since LicenseManager refuses
					// to change CurrentContext while it is locked under a different object.
					LicenseManager.UnlockContext(licenseManagerLock);
					LicenseManager.CurrentContext = licenseContext;
				}
			}
			} else { 
			// The licence object is held in lob so MyDispose can release it; Validate throws
			// LicenseException here if no licence is granted.
			lob = LicenseManager.Validate(typeof(Employee), this);
			}
		}
		}
		/// <summary>
		/// lob is cleared after disposal so a second Dispose call does not release the licence
		/// twice; obj itself is disposed on every call.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
			  lob.Dispose();
			  lob = null;
			}
			this.obj.Dispose();
		}
		/// <summary>
		/// base.Dispose runs in finally so container removal and the Disposed event still happen if
		/// MyDispose throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}

		// about dialog
		[ParenthesizePropertyName(true)]
		[EditorAttribute(typeof(AboutEmployeeTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string About {
			get { return "";}
			set { }
		}

		/// <summary>Fired when information is available about errors during data delivery.</summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// Synchronized accessors lock this instance, the same object the event dispatch waits
			// on, so subscribing cannot interleave with a marshalled dispatch loop.
			[MethodImpl(MethodImplOptions.Synchronized)]add { errorHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]remove { errorHandler -= value; }
		}

		/// <summary>Fired to indicate changes in the client's status.</summary>
		[Description("Shows the progress of the QuickBooks connection.")]
		public event OnStatusHandler OnStatus {
			[MethodImpl(MethodImplOptions.Synchronized)]add { statusHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]remove { statusHandler -= value; }
		}

		/// <summary>Fired when a warning occurs.</summary>
		[Description("Fired when a warning occurs.")]
		public event OnWarningHandler OnWarning {
			[MethodImpl(MethodImplOptions.Synchronized)]add { warningHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]remove { warningHandler -= value; }
		}


		// used to synchronize event calls using a control at design-time (by setting this property to the control)
		[Browsable(true)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public Control InvokeThrough {
			get { return invoker; }
			set { invoker = value; }
		}

		/// <summary>
		/// Error callback from obj. With no subscriber the error is dropped silently; otherwise the
		/// arguments are converted to .NET strings before dispatch.
		/// </summary>
		void ibq40ap.b(int errorCode, ibq40n description) {
			if (errorHandler != null) {
				EmployeeErrorEventArgs eventObj = new EmployeeErrorEventArgs();
				eventObj._ErrorCode = errorCode;
				eventObj._Description = ibq40n.a(description);
		try{
			// When InvokeThrough is set and the caller is off the control's thread, the handler is
			// marshalled to the UI thread and this thread polls every 10 ms until it completes, so
			// the event stays synchronous for obj.
			if (invoker != null && invoker.InvokeRequired) {
				IAsyncResult ar = invoker.BeginInvoke(errorHandler, new object[] { this, eventObj });
				Object obj = this;
				// Monitor.Wait requires holding the lock on the same object; the local obj here is
				// this component and shadows the field.
				lock (obj) {
					while (!ar.IsCompleted) { Monitor.Wait(obj,10); }
				}
				// EndInvoke rethrows any exception the handler raised on the UI thread, so it
				// reaches the catch below just as a direct call would.
				invoker.EndInvoke(ar);
			} else
				errorHandler(this, eventObj);
		} catch (Exception e) {
			// A handler exception is wrapped as ibq40d8 and rethrown only when obj.cz() is false;
			// when it is true the exception is discarded.
			ibq40d8 ex = new ibq40d8(e);
			// Here obj is the field again, since the local declared inside the try is out of
			// scope.
			if (!obj.cz())
				throw ex;
		}
			}
		}

		/// <summary>
		/// Status callback; same marshalling and exception rules as the error callback, with only a
		/// message and no code.
		/// </summary>
		void ibq40ap.a(ibq40n message) {
			if (statusHandler != null) {
				EmployeeStatusEventArgs eventObj = new EmployeeStatusEventArgs();
				eventObj._Message = ibq40n.a(message);
		try{
			if (invoker != null && invoker.InvokeRequired) {
				IAsyncResult ar = invoker.BeginInvoke(statusHandler, new object[] { this, eventObj });
				Object obj = this;
				lock (obj) {
					while (!ar.IsCompleted) { Monitor.Wait(obj,10); }
				}
				invoker.EndInvoke(ar);
			} else
				statusHandler(this, eventObj);
		} catch (Exception e) {
			ibq40d8 ex = new ibq40d8(e);
			if (!obj.cz())
				throw ex;
		}
			}
		}

		/// <summary>
		/// Warning callback; same marshalling and exception rules as the error callback.
		/// </summary>
		void ibq40ap.a(int code, ibq40n description) {
			if (warningHandler != null) {
				EmployeeWarningEventArgs eventObj = new EmployeeWarningEventArgs();
				eventObj._Code = code;
				eventObj._Description = ibq40n.a(description);
		try{
			if (invoker != null && invoker.InvokeRequired) {
				IAsyncResult ar = invoker.BeginInvoke(warningHandler, new object[] { this, eventObj });
				Object obj = this;
				lock (obj) {
					while (!ar.IsCompleted) { Monitor.Wait(obj,10); }
				}
				invoker.EndInvoke(ar);
			} else
				warningHandler(this, eventObj);
		} catch (Exception e) {
			ibq40d8 ex = new ibq40d8(e);
			if (!obj.cz())
				throw ex;
		}
			}
		}

//************************************************************************
//*  Public Properties
//************************************************************************
		/// <summary>
		///   Account number for this entity.
		/// </summary>
		[Description("Account number for this entity.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string AccountNumber {
			get {
			    return ibq40n.a(obj.n());
			}
			set {
			try {
			    obj.d(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Address of employee.
		/// </summary>
		[Description("Address of employee.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Address {
			get {
			    return ibq40n.a(obj.l());
			}
			set {
			try {
			    obj.e(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Alternate phone number of entity.
		/// </summary>
		[Description("Alternate phone number of entity.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string AltPhone {
			get {
			    return ibq40n.a(obj.h());
			}
			set {
			try {
			    obj.x(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: Number of Earnings elements.
		/// </summary>
		[Description("Payroll property: Number of Earnings elements.")]
		[Category("Employee")]
		[DefaultValue(0)]
		[Browsable(true)]
		public int EarningsCount {
			get {
			    return obj.a();
			}
			// Setting the count is what sizes the Earnings arrays that the four indexers address.
			set {
			try {
			    obj.d(value);

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Email address of entity.
		/// </summary>
		[Description("Email address of entity.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Email {
			get {
			    return ibq40n.a(obj.k());
			}
			set {
			try {
			    obj.q(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Employee's name.
		/// </summary>
		[Description("Employee's name.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string EmployeeName {
			get {
			    return ibq40n.a(obj.c());
			}
			set {
			try {
			    obj.j(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Type of employee.
		/// </summary>
		[Description("Type of employee.")]
		[Category("Employee")]
		[DefaultValue(0)]
		[Browsable(true)]
		public EmployeeEmployeeTypes EmployeeType {
			get {
			// The raw int from obj is cast without validation, so an unknown value yields an
			// undefined enum member rather than an error.
			return (EmployeeEmployeeTypes) obj.d();
			}
			set {
			try {
			    obj.i((int)value);

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Gender of Employee .
		/// </summary>
		[Description("Gender of Employee .")]
		[Category("Employee")]
		[DefaultValue(0)]
		[Browsable(true)]
		public EmployeeGenders Gender {
			get {
			return (EmployeeGenders) obj.u();
			}
			set {
			try {
			    obj.f((int)value);

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Date employee was hired.
		/// </summary>
		[Description("Date employee was hired.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string HiredDate {
			get {
			    return ibq40n.a(obj.x());
			}
			set {
			try {
			    obj.n(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   An alphanumerical identifier generated by the server.
		/// </summary>
		[Description("An alphanumerical identifier generated by the server.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(false)]
		public string RefId {
			// Read-only: the identifier is filled from the server response and cannot be set here.
			get {
			    return ibq40n.a(obj.af());
			}
		}

		/// <summary>
		///   Whether or not entity is active.
		/// </summary>
		[Description("Whether or not entity is active.")]
		[Category("Employee")]
		[DefaultValue(true)]
		[Browsable(true)]
		public bool IsActive {
			get {
			    return obj.p();
			}
			set {
			try {
			    obj.c(value);

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Notes for this transaction.
		/// </summary>
		[Description("Notes for this transaction.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Notes {
			get {
			    return ibq40n.a(obj.g());
			}
			set {
			try {
			    obj.a(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: Indicates how often employees are paid.
		/// </summary>
		[Description("Payroll property: Indicates how often employees are paid.")]
		[Category("Employee")]
		[DefaultValue(0)]
		[Browsable(true)]
		public EmployeePayPeriods PayPeriod {
			get {
			return (EmployeePayPeriods) obj.t();
			}
			set {
			try {
			    obj.h((int)value);

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: class of the employee payroll info.
		/// </summary>
		[Description("Payroll property: class of the employee payroll info.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string PayrollClassId {
			get {
			    return ibq40n.a(obj.v());
			}
			set {
			try {
			    obj.w(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: class of the employee payroll info.
		/// </summary>
		[Description("Payroll property: class of the employee payroll info.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string PayrollClassName {
			get {
			    return ibq40n.a(obj.s());
			}
			set {
			try {
			    obj.y(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Phone number of entity.
		/// </summary>
		[Description("Phone number of entity.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Phone {
			get {
			    return ibq40n.a(obj.ac());
			}
			set {
			try {
			    obj.g(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Request aggregate for an Add.
		/// </summary>
		[Description("Request aggregate for an Add.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string QBAddRequestAggregate {
			// Read-only and hidden from designer serialisation because it is built from the
			// current property values, not stored.
			get {
			    return ibq40n.a(obj.az());
			}
		}

		/// <summary>
		///   The last XML response aggregate received from QuickBooks.
		/// </summary>
		[Description("The last XML response aggregate received from QuickBooks.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string QBResponseAggregate {
			// Unlike the request aggregates this one is settable, so a saved response can be
			// loaded back into the component.
			get {
			    return ibq40n.a(obj.a6());
			}
			set {
			try {
			    obj.da(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   An aggregate consisting of various QuickBooks connection properties.
		/// </summary>
		[Description("An aggregate consisting of various QuickBooks connection properties.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string QBConnectionString {
			get {
			    return ibq40n.a(obj.b0());
			}
			set {
			try {
			    obj.au(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   The file currently open in QuickBooks.
		/// </summary>
		[Description("The file currently open in QuickBooks.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(false)]
		public string QBOpenCompanyFile {
			get {
			    return ibq40n.a(obj.bl());
			}
		}

		/// <summary>
		///   The mode of connection to QuickBooks.
		/// </summary>
		[Description("The mode of connection to QuickBooks.")]
		[Category("Employee")]
		[DefaultValue(0)]
		[Browsable(true)]
		public EmployeeQBConnectionModes QBConnectionMode {
			get {
			return (EmployeeQBConnectionModes) obj.bn();
			}
			set {
			try {
			    obj.an((int)value);

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   The Id of the next message to be sent to QuickBooks.
		/// </summary>
		[Description("The Id of the next message to be sent to QuickBooks.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(false)]
		public string QBRequestId {
			get {
			    return ibq40n.a(obj.bg());
			}
			set {
			try {
			    obj.at(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   The version of QBXML used in the outgoing message.
		/// </summary>
		[Description("The version of QBXML used in the outgoing message.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Employee")]
		[DefaultValue("1.1")]
		[Browsable(false)]
		public string QBXMLVersion {
			get {
			    return ibq40n.a(obj.bx());
			}
			set {
			try {
			    obj.aj(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Request aggregate for an Update.
		/// </summary>
		[Description("Request aggregate for an Update.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string QBUpdateRequestAggregate {
			get {
			    return ibq40n.a(obj.a3());
			}
		}

		/// <summary>
		///   Date employee was released.
		/// </summary>
		[Description("Date employee was released.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string ReleasedDate {
			get {
			    return ibq40n.a(obj.aa());
			}
			set {
			try {
			    obj.i(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: Date sick time is accrued from
		/// </summary>
		[Description("Payroll property: Date sick time is accrued from")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string SickAccrualStartDate {
			get {
			    return ibq40n.a(obj.j());
			}
			set {
			try {
			    obj.f(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: The maximum amount of sick time which can be accrued.
		/// </summary>
		[Description("Payroll property: The maximum amount of sick time which can be accrued.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string SickMaximumTime {
			get {
			    return ibq40n.a(obj.w());
			}
			set {
			try {
			    obj.u(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: How an employee accrues sick time.
		/// </summary>
		[Description("Payroll property: How an employee accrues sick time.")]
		[Category("Employee")]
		[DefaultValue(0)]
		[Browsable(true)]
		public EmployeeSickTimeAccrualPeriods SickTimeAccrualPeriod {
			get {
			return (EmployeeSickTimeAccrualPeriods) obj.r();
			}
			set {
			try {
			    obj.g((int)value);

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: Sick time employee will accrue per period.
		/// </summary>
		[Description("Payroll property: Sick time employee will accrue per period.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string SickTimeAccrued {
			get {
			    return ibq40n.a(obj.i());
			}
			set {
			try {
			    obj.o(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: Sick time availible for this employee.
		/// </summary>
		[Description("Payroll property: Sick time availible for this employee.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string SickTimeAvailable {
			get {
			    return ibq40n.a(obj.z());
			}
			set {
			try {
			    obj.t(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: Indicates whether sick time resets or carries over each year.
		/// </summary>
		[Description("Payroll property: Indicates whether sick time resets or carries over each year.")]
		[Category("Employee")]
		[DefaultValue(false)]
		[Browsable(true)]
		public bool SickTimeResetsEachYear {
			get {
			    return obj.e();
			}
			set {
			try {
			    obj.a(value);

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: Sick time employee has used.
		/// </summary>
		[Description("Payroll property: Sick time employee has used.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string SickTimeUsed {
			get {
			    return ibq40n.a(obj.y());
			}
			set {
			try {
			    obj.h(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Social security number.
		/// </summary>
		[Description("Social security number.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string SSN {
			get {
			    return ibq40n.a(obj.am());
			}
			set {
			try {
			    obj.v(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: Indicates whether time data is used to create paychecks for this employee.
		/// </summary>
		[Description("Payroll property: Indicates whether time data is used to create paychecks for this employee.")]
		[Category("Employee")]
		[DefaultValue(0)]
		[Browsable(true)]
		public EmployeeUseTimeDataToCreatePaychecks UseTimeDataToCreatePaychecks {
			get {
			return (EmployeeUseTimeDataToCreatePaychecks) obj.f();
			}
			set {
			try {
			    obj.e((int)value);

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: Date vacation time is accrued from
		/// </summary>
		[Description("Payroll property: Date vacation time is accrued from")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string VacationAccrualStartDate {
			get {
			    return ibq40n.a(obj.aj());
			}
			set {
			try {
			    obj.r(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: The maximum amount of vacation time which can be accrued.
		/// </summary>
		[Description("Payroll property: The maximum amount of vacation time which can be accrued.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string VacationMaximumTime {
			get {
			    return ibq40n.a(obj.al());
			}
			set {
			try {
			    obj.k(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: How an employee acrrues vacation time.
		/// </summary>
		[Description("Payroll property: How an employee acrrues vacation time.")]
		[Category("Employee")]
		[DefaultValue(0)]
		[Browsable(true)]
		public EmployeeVacationTimeAccrualPeriods VacationTimeAccrualPeriod {
			get {
			return (EmployeeVacationTimeAccrualPeriods) obj.q();
			}
			set {
			try {
			    obj.k((int)value);

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: Vacation time employee will accrue per period.
		/// </summary>
		[Description("Payroll property: Vacation time employee will accrue per period.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string VacationTimeAccrued {
			get {
			    return ibq40n.a(obj.o());
			}
			set {
			try {
			    obj.l(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: Vacation time availible for this employee.
		/// </summary>
		[Description("Payroll property: Vacation time availible for this employee.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string VacationTimeAvailable {
			get {
			    return ibq40n.a(obj.m());
			}
			set {
			try {
			    obj.s(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: Indicates whether vacation time resets or carries over each year.
		/// </summary>
		[Description("Payroll property: Indicates whether vacation time resets or carries over each year.")]
		[Category("Employee")]
		[DefaultValue(false)]
		[Browsable(true)]
		public bool VacationTimeResetsEachYear {
			get {
			    return obj.b();
			}
			set {
			try {
			    obj.b(value);

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

		/// <summary>
		///   Payroll property: Vacation time employee has used.
		/// </summary>
		[Description("Payroll property: Vacation time employee has used.")]
		[Category("Employee")]
		[DefaultValue("")]
		[Browsable(true)]
		public string VacationTimeUsed {
			get {
			    return ibq40n.a(obj.an());
			}
			set {
			try {
			    obj.m(ibq40n.a(value));

            } catch (ibq40d8 e) {
			    throw new IBizQBEmployeeException(e);
			}
			}
		}

//************************************************************************
//*  Public Methods
//************************************************************************
		/// <summary>
		///   Passes any setting within the Config method.
		/// </summary>
		public string Config(string configurationString) {
			try {
			return ibq40n.a(obj.bj(ibq40n.a(configurationString)));

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///   Commits an Add operation to QuickBooks through the QuickBooks Integration Application.
		/// </summary>
		public void Add() {
			try {
		    obj.ah();

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///   Commits a Delete operation to QuickBooks through the QuickBooks Integration Application.
		/// </summary>
		public void Delete() {
			try {
		    obj.a7();

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///   Commits a Get operation to QuickBooks through the QuickBooks Integration Application.
		/// </summary>
		public void Get(string id) {
			try {
		    obj.b(ibq40n.a(id));

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///   Resets the class to its initial state.
		/// </summary>
		public void Reset() {
			// Resets obj only; event subscriptions, InvokeThrough and the held licence are
			// untouched.
			try {
		    obj.c9();

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///   Opens a connection to QuickBooks based on the currently defined QBConnectionMode.
		/// </summary>
		public void OpenQBConnection() {
			try {
		    obj.bz();

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///   Closes any open connection to QuickBooks.
		/// </summary>
		public void CloseQBConnection() {
			try {
		    obj.b2();

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///   Imports a XML to this transaction, raising appropriate events for each aggregate (e.g. lineitems) contained.
		/// </summary>
		public void AXMImport(string XMLData) {
			try {
		    obj.am(ibq40n.a(XMLData));

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///   Generates an XML aggregate from this transaction, firing appropriate events for each aggregate contained.
		/// </summary>
		public string AXMExport() {
			try {
			return ibq40n.a(obj.ad());

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///   Commits web-connector II Export operation with a ATOMSvcServer.
		/// </summary>
		public void WebExport() {
			try {
		    obj.a4();

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///   Check the status of a request issued to QuickBooks.
		/// </summary>
		public string CheckRequestStatus(string requestId) {
			try {
			return ibq40n.a(obj.ar(ibq40n.a(requestId)));

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///   Gets the value of the custom fields available on this QuickBooks entity.
		/// </summary>
		public string GetCustomField(string fieldName) {
			try {
			return ibq40n.a(obj.al(ibq40n.a(fieldName)));

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///   Sets the value of the custom fields available on this QuickBooks entity.
		/// </summary>
		public void SetCustomField(string fieldName, string fieldValue) {
			try {
		    obj.b(ibq40n.a(fieldName), ibq40n.a(fieldValue));

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///    Resets the Employee class and performs a query to select a single item from the Employee List by its full name. The results will be available in the appropriate properties on the class. If the list item is not found, the data fields will be blank. Note: ListId can be used to locate an item by its Id.
		/// </summary>
		public void GetByName(string fullName) {
			// Any ibq40d8 from obj is rethrown as IBizQBEmployeeException, the only exception type
			// callers of these methods see from obj.
			try {
		    obj.c(ibq40n.a(fullName));

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		///   Commits an Update operation to QuickBooks through the QuickBooks Integration Application.
		/// </summary>
		public void Update() {
			try {
		    obj.ai();

            } catch (ibq40d8 e) {
			throw new IBizQBEmployeeException(e);
			}
		}

		/// <summary>
		/// Static so every Employee instance in the process locks the LicenseManager context with
		/// the same key; a per-instance key would let UnlockContext fail across instances.
		/// </summary>
		private static readonly Object licenseManagerLock = new object();
}}
