/*
 * Wraps an inner ibq40e1 object, kept in obj, as a designer-friendly Component with vendor
 * properties, events and methods. Each property and method forwards to one obj member, converts
 * strings through j2cs.ibq40n.a in both directions and rewraps ibq40d8 failures as
 * IBizQBVendorException. The constructor builds obj with this component for both arguments and
 * seeds the writable fields. It then runs a licensing step chosen by whether a key string was
 * passed and whether a web request is in progress. The explicit ibq40ap methods raise the three
 * public events, optionally marshalled onto the thread of the InvokeThrough control, and disposal
 * releases the license before the inner object.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Drawing.Design;
using System.Web;
using nsoftware.core;
using j2cs = nsoftware.core.j2cs;

namespace nsoftware.IBizQB {
    /// <summary>
    /// LicenseProvider makes the LicenseManager.Validate calls in the constructor consult
    /// VendorExtraValues for this type, and DefaultEvent names OnWarning as the event a designer
    /// wires by default.
    /// </summary>
    [DefaultEvent("OnWarning")]
    [LicenseProvider(typeof(VendorExtraValues))]
    public class Vendor : System.ComponentModel.Component, nsoftware.core.ibq40cv {
        #region Declaration of variables
		
        /// <summary>
        /// Created once in the constructor and used by every property, method and the exception
        /// filter in the event raisers, so all state lives here rather than in Vendor fields.
        /// </summary>
        internal nsoftware.core.ibq40e1 obj;
        /// <summary>
        /// Set only by the last licensing branch of the constructor; the key, local-host and
        /// web-request paths leave it null, which MyDispose tolerates.
        /// </summary>
        private System.ComponentModel.License lob;
        /// <summary>
        /// Static, so one key is shared by every Vendor; LockContext and UnlockContext must be
        /// given this same object for the unlock to succeed.
        /// </summary>
        private static readonly object licenseManagerLock = new object();

        /// <summary>
        /// Each handler type pairs the sender with its own event-args class, which the raisers fill
        /// through underscore-prefixed fields.
        /// </summary>
        public delegate void OnErrorHandler(object sender, VendorErrorEventArgs e);
        public delegate void OnStatusHandler(object sender, VendorStatusEventArgs e);
        public delegate void OnWarningHandler(object sender, VendorWarningEventArgs e);
        /// <summary>
        /// Null until something subscribes; the raisers test for null and build no event args when
        /// nobody listens.
        /// </summary>
        private OnErrorHandler errorHandler;
        private OnStatusHandler statusHandler;
        private OnWarningHandler warningHandler;
        /// <summary>
        /// Exposed as InvokeThrough; null means handlers run on whatever thread raises the event.
        /// </summary>
        private System.Windows.Forms.Control invoker;
#endregion

        #region Methods accessible by the parent
        /// <summary>
        /// Reading HttpContext.Current sits in its own method so any failure is raised inside
        /// GetHttpContext's try, which turns it into null.
        /// </summary>
        private static object GetHttpContextBase() {
            object ctx = HttpContext.Current;
            return ctx;
        }

        /// <summary>
        /// Returns null both when no request is in progress and when reading the context throws,
        /// and callers treat null as not being in a web request.
        /// </summary>
        private static object GetHttpContext() {
            try {
                return GetHttpContextBase();
            }
            catch {
                return null;
            }
        }

        private static bool FromLocalHostBase() {
            object tmp = GetHttpContext();
            if (tmp != null) {
                try {
                    HttpContext ctx = (HttpContext)tmp;
                    // Only AddressList[0] is compared, so on a machine with several addresses a
                    // request from any other one of them does not count as local.
                    String localip = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
                    if ((ctx.Request.UserHostAddress.Equals(localip)) || 
                    (ctx.Request.UserHostAddress.StartsWith("127.0.0."))) return true;
                } catch (Exception e) {
                }
            }
            return false;
        }

        // This seperation is needed because a .NET framework problem may cause
        // this code to abort when there's no HttpContext.
        private static bool FromLocalHost() {
            try {
                return FromLocalHostBase();
            }
            catch {
            }
            return false;
        }

        /// <summary>
        /// The three shorter constructors forward to the four-argument one with null for whatever
        /// they omit, so licensing goes through the host and LicenseManager checks unless a key
        /// string is given.
        /// </summary>
        public Vendor() : this(null, null){
        }

        public Vendor(System.ComponentModel.IContainer container) : this(container, null){
        }

        public Vendor(string initstr) : this(null, initstr){
        }

        public Vendor(System.ComponentModel.IContainer container, string initstr){
            String compkey = initstr;

            // Joining the container before anything else means the container's own disposal will
            // later call Dispose on this component, even if setup below fails.
            if (container != null) {
                container.Add(this);
            }
            try {
                // obj receives this component for both of its arguments, and this component
                // implements the ibq40ap interface whose explicit methods raise the public events.
                obj = new nsoftware.core.ibq40e1(this, this);
                // Each call below uses the same obj member as the matching property setter, with
                // that property's DefaultValue: e for AccountNumber, a(0) for CreditLimit,
                // a(false) for EligibleFor1099, b(true) for IsActive, an(0) for QBConnectionMode,
                // and so on through j for VendorTypeName. Of the writable properties, only
                // QBRequestId (at) and QBXMLVersion (aj) are not seeded here.
                obj.e(j2cs.ibq40n.a(""));
                obj.f(j2cs.ibq40n.a(""));
                obj.h(j2cs.ibq40n.a(""));
                obj.t(j2cs.ibq40n.a(""));
                obj.l(j2cs.ibq40n.a(""));
                obj.m(j2cs.ibq40n.a(""));
                obj.a(0);
                obj.a(false);
                obj.q(j2cs.ibq40n.a(""));
                obj.s(j2cs.ibq40n.a(""));
                obj.b(true);
                obj.i(j2cs.ibq40n.a(""));
                obj.d(j2cs.ibq40n.a(""));
                obj.o(j2cs.ibq40n.a(""));
                obj.da(j2cs.ibq40n.a(""));
                obj.au(j2cs.ibq40n.a(""));
                obj.an(0);
                obj.g(j2cs.ibq40n.a(""));
                obj.r(j2cs.ibq40n.a(""));
                obj.k(j2cs.ibq40n.a(""));
                obj.a(j2cs.ibq40n.a(""));
                obj.n(j2cs.ibq40n.a(""));
                obj.j(j2cs.ibq40n.a(""));
            }
            catch (ibq40d8 e) {
            }
            // An explicit key will always override all default mechanisms.
            if (compkey != null) {
                // With a key string this call is the entire licensing step, and no host or
                // LicenseManager check follows.
                ibq40df.a(40, typeof(Vendor), compkey);
            }
            else if (FromLocalHost()) {
            }
            else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
                // Holding this lock while swapping LicenseManager.CurrentContext keeps two
                // constructors on different threads from interleaving their swap and restore of
                // the shared context.
                lock(typeof(System.ComponentModel.LicenseManager)) {
                    LicenseContext oldContext = System.ComponentModel.LicenseManager.CurrentContext;
                    try {
                        // Validation runs against an ibq40co context instead of the ambient one,
                        // and LockContext then stops other code from replacing CurrentContext
                        // until the matching UnlockContext.
                        System.ComponentModel.LicenseManager.CurrentContext = new nsoftware.core.ibq40co();
                        System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
                        // The License returned here is not stored, so lob stays null on this path
                        // too.
                        System.ComponentModel.LicenseManager.Validate(typeof(Vendor), this);
                    }
                    catch (System.Exception e) {
                        int k = 0;
                        ibq40df.a(40, typeof(Vendor), ref k); // make sure this component doesn't work
                    }
                    finally {
                        // The finally block unlocks before restoring, in that order, because
                        // CurrentContext cannot be reassigned while locked, and it runs whether
                        // validation passed or threw.
                        System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
                        System.ComponentModel.LicenseManager.CurrentContext = oldContext;
                    }
                }
            }
            else lob = System.ComponentModel.LicenseManager.Validate(typeof(Vendor), this);
        }

        /// <summary>
        /// Disposes the license before the inner object and nulls lob, so a repeated call skips the
        /// license but still reaches obj.Dispose.
        /// </summary>
        private void MyDispose(){
            if (lob != null) {
                lob.Dispose();
                lob = null;
            }
            obj.Dispose();
        }

        /// <summary>
        /// The finally block makes base.Dispose(disposing) run even if MyDispose throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                MyDispose();
            }
            finally {
                base.Dispose(disposing);
            }
        }

		/// <summary>
		/// The getter always yields an empty string and the setter discards its value, so the
		/// property's only effect is in the designer, which shows its name in parentheses and opens
		/// AboutVendorTypeEditor.
		/// </summary>
		[ParenthesizePropertyName(true)]
        [Editor(typeof(AboutVendorTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String About {
            get {
                string s = "";
                return s;
            }
            set {
            }
        }
#endregion

        #region Events
        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError
        {
            // Synchronized accessors lock this instance, so concurrent subscribe and unsubscribe
            // calls cannot lose a handler in the Combine or Remove read-modify-write; OnStatus and
            // OnWarning below follow the same pattern.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { errorHandler = (OnErrorHandler) Delegate.Combine(errorHandler, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { errorHandler = (OnErrorHandler) Delegate.Remove(errorHandler, value); }
        }
        [Description("Shows the progress of the QuickBooks connection.")]
        public event OnStatusHandler OnStatus
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { statusHandler = (OnStatusHandler) Delegate.Combine(statusHandler, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { statusHandler = (OnStatusHandler) Delegate.Remove(statusHandler, value); }
        }
        /// <summary>
        /// The event named by DefaultEvent on the class, and the one a designer double-click
        /// subscribes.
        /// </summary>
        [Description("Fired when a warning occurs.")]
        public event OnWarningHandler OnWarning
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { warningHandler = (OnWarningHandler) Delegate.Combine(warningHandler, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { warningHandler = (OnWarningHandler) Delegate.Remove(warningHandler, value); }
        }

        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [Browsable(true)]
        public System.Windows.Forms.Control InvokeThrough {
            get {
                return invoker;
            }
            set {
                invoker = value;
            }
        }
        #endregion

        #region Event firing methods
        /// <summary>
        /// Raises OnError with the numeric code and the description converted to a string, building
        /// event args only when a handler is attached.
        /// </summary>
        void nsoftware.core.ibq40ap.b(int errorCode, j2cs.ibq40n description)
        {
            if (errorHandler != null) {
                VendorErrorEventArgs ee = new VendorErrorEventArgs();
                ee._ErrorCode = errorCode;
                ee._Description = j2cs.ibq40n.a(description);
                try {
                    // InvokeRequired is true only when the raising thread is not the control's
                    // creating thread, and only then is the handler marshalled.
                    if (invoker != null && invoker.InvokeRequired) {
                        IAsyncResult ar = invoker.BeginInvoke(errorHandler, new object[] {this, ee});
                        object q = this;
                        // The raising thread polls for completion in waits of at most 10 ms.
                        // Monitor.Wait releases the lock on this during each wait, so a handler
                        // running on the control thread can still use the event accessors, which
                        // lock the same object.
                        lock (q) while (!ar.IsCompleted) {
                            System.Threading.Monitor.Wait(q, 10);
                        }
                        // EndInvoke rethrows any exception the handler threw on the control
                        // thread, which sends it to the catch below just like a direct call would.
                        invoker.EndInvoke(ar);
                    }
                    else {
                        errorHandler(this, ee);
                    }
                }
                catch (Exception e) {
                    ibq40d8 ex = new ibq40d8(e);
                    // Every handler exception, marshalled or direct, is wrapped in ibq40d8. When
                    // obj.cz() returns true it is dropped and the raiser returns normally;
                    // otherwise it is thrown to whoever raised the event through the interface.
                    if (obj.cz()) {
                        return;
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Raises OnStatus with only a message string; marshalling and exception handling match the
        /// error raiser.
        /// </summary>
        void nsoftware.core.ibq40ap.a(j2cs.ibq40n message)
        {
            if (statusHandler != null) {
                VendorStatusEventArgs ee = new VendorStatusEventArgs();
                ee._Message = j2cs.ibq40n.a(message);
                try {
                    if (invoker != null && invoker.InvokeRequired) {
                        IAsyncResult ar = invoker.BeginInvoke(statusHandler, new object[] {this, ee});
                        object q = this;
                        lock (q) while (!ar.IsCompleted) {
                            System.Threading.Monitor.Wait(q, 10);
                        }
                        invoker.EndInvoke(ar);
                    }
                    else {
                        statusHandler(this, ee);
                    }
                }
                catch (Exception e) {
                    ibq40d8 ex = new ibq40d8(e);
                    if (obj.cz()) {
                        return;
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Shares the name ibq40ap.a with the status raiser and is told apart only by its leading
        /// int parameter, which becomes the warning's Code.
        /// </summary>
        void nsoftware.core.ibq40ap.a(int code, j2cs.ibq40n description)
        {
            if (warningHandler != null) {
                VendorWarningEventArgs ee = new VendorWarningEventArgs();
                ee._Code = code;
                ee._Description = j2cs.ibq40n.a(description);
                try {
                    if (invoker != null && invoker.InvokeRequired) {
                        IAsyncResult ar = invoker.BeginInvoke(warningHandler, new object[] {this, ee});
                        object q = this;
                        lock (q) while (!ar.IsCompleted) {
                            System.Threading.Monitor.Wait(q, 10);
                        }
                        invoker.EndInvoke(ar);
                    }
                    else {
                        // Without an InvokeThrough control, or when already on its thread, the
                        // handler runs synchronously before this method returns.
                        warningHandler(this, ee);
                    }
                }
                catch (Exception e) {
                    ibq40d8 ex = new ibq40d8(e);
                    if (obj.cz()) {
                        return;
                    }
                    throw ex;
                }
            }
        }
        #endregion

        #region Public properties

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Account number for this entity.")]
        public string AccountNumber {
            get {
                return j2cs.ibq40n.a(this.obj.r());
            }
            set {
                try {
                    this.obj.e(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Address of vendor.")]
        public string Address {
            get {
                return j2cs.ibq40n.a(this.obj.l());
            }
            set {
                try {
                    this.obj.f(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Alternate contact person for entity.")]
        public string AltContactName {
            get {
                return j2cs.ibq40n.a(this.obj.a());
            }
            set {
                try {
                    this.obj.h(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Alternate phone number of entity.")]
        public string AltPhone {
            get {
                return j2cs.ibq40n.a(this.obj.g());
            }
            set {
                try {
                    this.obj.t(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue(0)]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Balance with this vendor.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Balance {
            get {
                return this.obj.m();
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Company name of customer or vendor.")]
        public string CompanyName {
            get {
                return j2cs.ibq40n.a(this.obj.q());
            }
            set {
                try {
                    this.obj.l(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Contact person for a customer or vendor.")]
        public string ContactName {
            get {
                return j2cs.ibq40n.a(this.obj.f());
            }
            set {
                try {
                    this.obj.m(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue(0)]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Credit limit for this entity.")]
        public int CreditLimit {
            get {
                return this.obj.j();
            }
            set {
                try {
                    this.obj.a(value);
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue(false)]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Whether vendor is eligible for 1099 tracking.")]
        public bool EligibleFor1099 {
            get {
                return this.obj.c();
            }
            set {
                try {
                    this.obj.a(value);
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Email address of entity.")]
        public string Email {
            get {
                return j2cs.ibq40n.a(this.obj.k());
            }
            set {
                try {
                    this.obj.q(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Fax number of entity.")]
        public string Fax {
            get {
                return j2cs.ibq40n.a(this.obj.t());
            }
            set {
                try {
                    this.obj.s(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(false)]
        [Description("An alphanumerical identifier generated by the server.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RefId {
            get {
                return j2cs.ibq40n.a(this.obj.v());
            }
        }

        [DefaultValue(true)]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Whether or not entity is active.")]
        public bool IsActive {
            get {
                return this.obj.s();
            }
            set {
                try {
                    this.obj.b(value);
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Name to write on checks to this vendor.")]
        public string NameOnCheck {
            get {
                return j2cs.ibq40n.a(this.obj.i());
            }
            set {
                try {
                    this.obj.i(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Notes for this transaction.")]
        public string Notes {
            get {
                return j2cs.ibq40n.a(this.obj.e());
            }
            set {
                try {
                    this.obj.d(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Phone number of entity.")]
        public string Phone {
            get {
                return j2cs.ibq40n.a(this.obj.u());
            }
            set {
                try {
                    this.obj.o(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Request aggregate for an Add.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string QBAddRequestAggregate {
            get {
                return j2cs.ibq40n.a(this.obj.az());
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("The last XML response aggregate received from QuickBooks.")]
        public string QBResponseAggregate {
            get {
                return j2cs.ibq40n.a(this.obj.a6());
            }
            set {
                try {
                    this.obj.da(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("An aggregate consisting of various QuickBooks connection properties.")]
        public string QBConnectionString {
            get {
                return j2cs.ibq40n.a(this.obj.b0());
            }
            set {
                try {
                    this.obj.au(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(false)]
        [Description("The file currently open in QuickBooks.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string QBOpenCompanyFile {
            get {
                return j2cs.ibq40n.a(this.obj.bl());
            }
        }

        [DefaultValue(0)]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("The mode of connection to QuickBooks.")]
        public VendorQBConnectionModes QBConnectionMode {
            get {
                return (VendorQBConnectionModes)this.obj.bn();
            }
            set {
                try {
                    this.obj.an((int)value);
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(false)]
        [Description("The Id of the next message to be sent to QuickBooks.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string QBRequestId {
            get {
                return j2cs.ibq40n.a(this.obj.bg());
            }
            set {
                try {
                    this.obj.at(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        /// <summary>
        /// The DefaultValue attribute says 1.1, but the constructor never calls aj, so the value
        /// read before any assignment is whatever obj.bx returns.
        /// </summary>
        [DefaultValue("1.1")]
        [Category("Vendor")]
        [Browsable(false)]
        [Description("The version of QBXML used in the outgoing message.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string QBXMLVersion {
            get {
                return j2cs.ibq40n.a(this.obj.bx());
            }
            set {
                try {
                    this.obj.aj(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Request aggregate for an Update.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string QBUpdateRequestAggregate {
            get {
                return j2cs.ibq40n.a(this.obj.a3());
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("String that indentifies a vendor to the IRS.")]
        public string TaxIdentity {
            get {
                return j2cs.ibq40n.a(this.obj.b());
            }
            set {
                try {
                    this.obj.g(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Reference to terms of payment.")]
        public string TermsName {
            get {
                return j2cs.ibq40n.a(this.obj.n());
            }
            set {
                try {
                    this.obj.r(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Reference to terms of payment.")]
        public string TermsId {
            get {
                return j2cs.ibq40n.a(this.obj.h());
            }
            set {
                try {
                    this.obj.k(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Vendor's name.")]
        public string VendorName {
            get {
                return j2cs.ibq40n.a(this.obj.d());
            }
            set {
                try {
                    this.obj.a(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Reference to the type of vendor.")]
        public string VendorTypeId {
            get {
                return j2cs.ibq40n.a(this.obj.p());
            }
            set {
                try {
                    this.obj.n(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }

        [DefaultValue("")]
        [Category("Vendor")]
        [Browsable(true)]
        [Description("Reference to the type of vendor.")]
        public string VendorTypeName {
            get {
                return j2cs.ibq40n.a(this.obj.o());
            }
            set {
                try {
                    this.obj.j(j2cs.ibq40n.a(value));
                }
                catch (ibq40d8 e) {
                    throw new IBizQBVendorException(e);
                }
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Converts the string for obj.bj and converts its result back; an ibq40d8 becomes
        /// IBizQBVendorException.
        /// </summary>
        public string Config(string configurationString) {
            try {
                return j2cs.ibq40n.a(this.obj.bj(j2cs.ibq40n.a(configurationString)));
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        /// <summary>
        /// Calls obj.ah with no arguments. Like the other methods below, it converts only ibq40d8
        /// into IBizQBVendorException, and any other exception type propagates as is.
        /// </summary>
        public void Add() {
            try {
                this.obj.ah();
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        public void Delete() {
            try {
                this.obj.a7();
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        /// <summary>
        /// Get(string) and SetCustomField(string, string) both call members named b on obj, the
        /// argument count choosing the overload, and neither is the bool b that IsActive's setter
        /// uses.
        /// </summary>
        public void Get(string id) {
            try {
                this.obj.b(j2cs.ibq40n.a(id));
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        public void Reset() {
            try {
                this.obj.c9();
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        /// <summary>
        /// OpenQBConnection and CloseQBConnection forward to bz and b2; nothing in this class
        /// checks that they are called in pairs or in a particular order.
        /// </summary>
        public void OpenQBConnection() {
            try {
                this.obj.bz();
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        public void CloseQBConnection() {
            try {
                this.obj.b2();
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        /// <summary>
        /// The XML text is converted with j2cs.ibq40n.a before obj.am receives it, and no other
        /// check happens here.
        /// </summary>
        public void AXMImport(string XMLData) {
            try {
                this.obj.am(j2cs.ibq40n.a(XMLData));
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        /// <summary>
        /// Takes no input and returns obj.ad's result converted back to a string.
        /// </summary>
        public string AXMExport() {
            try {
                return j2cs.ibq40n.a(this.obj.ad());
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        public void WebExport() {
            try {
                this.obj.a4();
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        /// <summary>
        /// Sends the given requestId through obj.ar and returns the converted reply; it does not
        /// read the QBRequestId property.
        /// </summary>
        public string CheckRequestStatus(string requestId) {
            try {
                return j2cs.ibq40n.a(this.obj.ar(j2cs.ibq40n.a(requestId)));
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        /// <summary>
        /// Looks up one field by name through obj.al and returns the converted value.
        /// </summary>
        public string GetCustomField(string fieldName) {
            try {
                return j2cs.ibq40n.a(this.obj.al(j2cs.ibq40n.a(fieldName)));
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        public void SetCustomField(string fieldName, string fieldValue) {
            try {
                this.obj.b(j2cs.ibq40n.a(fieldName), j2cs.ibq40n.a(fieldValue));
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        /// <summary>
        /// Calls the string overload of obj.c, unlike the EligibleFor1099 getter, which uses the
        /// no-argument c().
        /// </summary>
        public void GetByName(string fullName) {
            try {
                this.obj.c(j2cs.ibq40n.a(fullName));
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }
        /// <summary>
        /// Calls obj.ai with no arguments and follows the same exception conversion as the other
        /// methods.
        /// </summary>
        public void Update() {
            try {
                this.obj.ai();
            }
            catch (ibq40d8 e) {
                throw new IBizQBVendorException(e);
            }
        }		
        #endregion
    }
}
