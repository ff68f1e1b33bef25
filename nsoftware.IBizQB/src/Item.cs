/*
 * Item wraps a single core.ibq40ce object that holds all of its state. The constructor builds that
 * object, hands it the component twice, seeds its fields and then runs a license check. Each
 * property, each indexer class and each method forwards to a member of that shared object. String
 * values pass through ibq40n.a in both directions, and ibq40d8 failures are rethrown as
 * IBizQBItemException. The explicit ibq40ap members raise OnError, OnStatus and OnWarning,
 * marshalled onto InvokeThrough when needed, and Dispose releases the license and the core object.
 */
namespace nsoftware.IBizQB {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Threading;
	using nsoftware.core;
	using nsoftware.core.j2cs;

	/// <summary>
	/// LicenseManager.Validate(typeof(Item), ...) uses ItemExtraValues as the license provider
	/// because of this attribute.
	/// </summary>
	[LicenseProvider(typeof(ItemExtraValues))]
	[DefaultEvent("OnWarning")] public class Item : System.ComponentModel.Component, core.ibq40ct {

		public Item()
			: this(null, null)
		{ }

		public Item(System.ComponentModel.IContainer container)
			: this(container, null)
		{ }

		/// <summary>
		/// A non-null init string makes the main constructor skip LicenseManager validation and
		/// pass the string to ibq40df.a instead.
		/// </summary>
		public Item(string initstr)
			: this(null, initstr)
		{ }

		/// <summary>
		/// The order of steps is fixed: register with the container, build the core and the
		/// indexers, seed the fields, and only then check the license.
		/// </summary>
		public Item(System.ComponentModel.IContainer container, string initstr) {
			string noDmsg = initstr;
			if (container != null) {
				// Once added, the container disposes this component when the container itself is
				// disposed, which reaches MyDispose through Dispose(bool).
				container.Add(this);
			}			
			// Any ibq40d8 thrown while the core is built or seeded is caught and ignored, so
			// construction still goes on to the license step.
			try {
				myobj = new core.ibq40ce(this, this);
				// All five indexers get the same myobj, so what they read and write is the same
				// state the scalar properties use.
				LineItemId = new LineItemIdIndexer(myobj);
				LineItemName = new LineItemNameIndexer(myobj);
				LineItemQuantity = new LineItemQuantityIndexer(myobj);
				SalesTaxItemId = new SalesTaxItemIdIndexer(myobj);
				SalesTaxItemName = new SalesTaxItemNameIndexer(myobj);
				// These calls are the same setters the public properties use, in property order
				// from AccountName (f) to SalesTaxCodeId (q), with an empty string or 0 as their
				// DefaultValue attributes say. QBRequestId, QBXMLVersion and the two counts are
				// not seeded.
				myobj.f(ibq40n.a(""));
				myobj.t(ibq40n.a(""));
				myobj.j(ibq40n.a(""));
				// Setter names are overloaded by argument type, so g(0) is InventoryQuantityOnHand
				// while g(string) is PurchasePreferredVendorName, and likewise for l, k, e and i.
				myobj.g(0);
				myobj.l(0);
				myobj.a(0);
				myobj.k(ibq40n.a(""));
				myobj.e(0);
				myobj.m(ibq40n.a(""));
				myobj.h(ibq40n.a(""));
				myobj.i(0);
				myobj.k(0);
				myobj.u(ibq40n.a(""));
				myobj.s(ibq40n.a(""));
				myobj.d(ibq40n.a(""));
				myobj.l(ibq40n.a(""));
				myobj.c(0);
				myobj.i(ibq40n.a(""));
				myobj.o(ibq40n.a(""));
				myobj.r(ibq40n.a(""));
				myobj.g(ibq40n.a(""));
				myobj.n(ibq40n.a(""));
				myobj.da(ibq40n.a(""));
				myobj.au(ibq40n.a(""));
				myobj.an(0);
				myobj.e(ibq40n.a(""));
				myobj.q(ibq40n.a(""));
			}
			catch (ibq40d8) {
				
			}

			// There are three paths. An init string goes to ibq40df.a. A request from localhost
			// skips validation. Otherwise the check runs, either with a swapped license context
			// inside a runtime web request or with a plain Validate call.
			if (noDmsg != null) {
				ibq40df.a(65, typeof(Item), noDmsg);
			} else if (!FromLocalHost()) {
				// The context swap is used only when an HttpContext exists and the usage mode is
				// Runtime; at design time or outside a web request the plain Validate call is
				// used.
				if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode.Equals(LicenseUsageMode.Runtime))
				{
				  // CurrentContext is process-wide static state, so the swap and restore are
				  // serialized across all threads that lock on the LicenseManager type.
				  lock (typeof(LicenseManager))
				  {
					LicenseContext oldContext = LicenseManager.CurrentContext;
					try
					{
						LicenseManager.CurrentContext = new core.ibq40co();
						// LockContext stops other code from changing CurrentContext until
						// UnlockContext is called with the same licenseManagerLock object.
						LicenseManager.LockContext(licenseManagerLock);
						// The License returned here is not stored, so lob stays null on this path
						// and MyDispose has nothing to release.
						LicenseManager.Validate(typeof(Item), this);
					}
					catch (Exception)
					{
						int nowarn = 0;
						// A failed validation on this path does not propagate; it is reported to
						// ibq40df.a with the same code 65 that the init-string path uses.
						ibq40df.a(65, typeof(Item), ref nowarn);
					}
					finally
					{
						// Unlock must come before the restore, because LicenseManager refuses to
						// change CurrentContext while the context is locked.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = oldContext;
					}
				  }
				}
				else
				{
				  // Validate throws LicenseException when no valid license is found; on success
				  // the License is kept in lob until MyDispose.
				  lob = LicenseManager.Validate(typeof(Item), this);
				}
			}
		}

		internal core.ibq40ce myobj;
		
		/// <summary>
		/// The System.Web reference lives in its own method, so a failure to load it surfaces at
		/// the call inside GetHttpContext, which catches it.
		/// </summary>
		private static object GetHttpContextBase() {
			System.Object oCtx = System.Web.HttpContext.Current;
			return oCtx;
		}
		
		/// <summary>
		/// Returns null both outside a web request and when the context cannot be obtained at all.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return GetHttpContextBase();
			} catch {
				return null;
			}
		}
		
		///<summary>Determines if the current request is from localhost</summary>
		private static bool FromLocalHostBase()
		{
			System.Object oHttpContext = GetHttpContext();
			
			if (oHttpContext != null) {
				try {
					System.Web.HttpContext oCtx = (System.Web.HttpContext)oHttpContext;
					// The client address is compared with the first address that the local host
					// name resolves to.
					string sLocalAddress = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (oCtx.Request.UserHostAddress.Equals(sLocalAddress))
					{
						return true;
					}

					// Any client address with this prefix counts as local, for example 127.0.0.5.
					if (oCtx.Request.UserHostAddress.StartsWith("127.0.0."))
					{
						return true;
					}
				} catch (System.Exception) { }
			}
			return false;
		}

		///<summary>Determines if the current request is from localhost; if so, we don't validate licenses</summary>
		private static bool FromLocalHost() {
			// This second guard means FromLocalHost never throws; every failure reads as false, so
			// the license check then runs.
			try {
				return FromLocalHostBase();
			} catch {}
			return false;
		}

		/// <summary>
		/// lob is nulled after disposal so that a repeated call skips it, while myobj.Dispose is
		/// called on every call.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			myobj.Dispose();
		}

		protected override void Dispose(bool disposing) {
			try {
				// The finally block makes base.Dispose run even when releasing the license or the
				// core object throws.
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}
				
		/// <summary>
		/// This one static object is shared by all Item instances for LockContext and
		/// UnlockContext.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		/// <summary>
		/// Holds the License from the plain Validate path; it stays null on the web-context path
		/// and on the init-string and localhost paths.
		/// </summary>
		private System.ComponentModel.License lob;

		/// <summary>
		/// Each indexer class gives index access to one per-row value in myobj. The index is not
		/// range-checked here, and only ibq40d8 is converted to IBizQBItemException; other
		/// exceptions pass through unchanged.
		/// </summary>
		public class LineItemIdIndexer {

			internal LineItemIdIndexer(object obj) {
				// The cast throws InvalidCastException unless obj is a core.ibq40ce; only code in
				// this assembly can call this constructor.
				myobj = (core.ibq40ce)obj;
			}

			public string this[int index] {
				get {
					try
					{
						return ibq40n.a(myobj.d(index));
					}
					catch (core.ibq40d8 e)
					{
						throw new IBizQBItemException(e);
					}
				}
				set {
					try
					{
						myobj.b(index, ibq40n.a(value));
					}
					catch (core.ibq40d8 e)
					{
						throw new IBizQBItemException(e);
					}
				}
			}
			private core.ibq40ce myobj;
		}

		public class LineItemNameIndexer {

			internal LineItemNameIndexer(object obj) {
				myobj = (core.ibq40ce)obj;
			}

			public string this[int index] {
				get {
					try
					{
						return ibq40n.a(myobj.h(index));
					}
					catch (core.ibq40d8 e)
					{
						throw new IBizQBItemException(e);
					}
				}
				set {
					try
					{
						myobj.a(index, ibq40n.a(value));
					}
					catch (core.ibq40d8 e)
					{
						throw new IBizQBItemException(e);
					}
				}
			}
			private core.ibq40ce myobj;
		}

		public class LineItemQuantityIndexer {

			internal LineItemQuantityIndexer(object obj) {
				myobj = (core.ibq40ce)obj;
			}

			/// <summary>
			/// Quantities are int and go to the core without ibq40n.a conversion, unlike the string
			/// indexers.
			/// </summary>
			public int this[int index] {
				get {
					try
					{
						return myobj.j(index);
					}
					catch (core.ibq40d8 e)
					{
						throw new IBizQBItemException(e);
					}
				}
				set {
					try
					{
						myobj.a(index, value);
					}
					catch (core.ibq40d8 e)
					{
						throw new IBizQBItemException(e);
					}
				}
			}
			private core.ibq40ce myobj;
		}

		public class SalesTaxItemIdIndexer {

			internal SalesTaxItemIdIndexer(object obj) {
				myobj = (core.ibq40ce)obj;
			}

			public string this[int index] {
				get {
					try
					{
						return ibq40n.a(myobj.n(index));
					}
					catch (core.ibq40d8 e)
					{
						throw new IBizQBItemException(e);
					}
				}
				set {
					try
					{
						myobj.c(index, ibq40n.a(value));
					}
					catch (core.ibq40d8 e)
					{
						throw new IBizQBItemException(e);
					}
				}
			}
			private core.ibq40ce myobj;
		}

		public class SalesTaxItemNameIndexer {

			internal SalesTaxItemNameIndexer(object obj) {
				myobj = (core.ibq40ce)obj;
			}

			public string this[int index] {
				get {
					try
					{
						return ibq40n.a(myobj.f(index));
					}
					catch (core.ibq40d8 e)
					{
						throw new IBizQBItemException(e);
					}
				}
				set {
					try
					{
						myobj.d(index, ibq40n.a(value));
					}
					catch (core.ibq40d8 e)
					{
						throw new IBizQBItemException(e);
					}
				}
			}
			private core.ibq40ce myobj;
		}


		// Properties

		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutItemTypeEditor), typeof(UITypeEditor))]
		public string About {
			// The getter always returns an empty string and the setter ignores its value; the
			// attributes only give it a designer editor.
			get { return "";}
			set {}
		}

				
		// events
		public delegate void OnErrorHandler(object sender, ItemErrorEventArgs e);
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		public delegate void OnStatusHandler(object sender, ItemStatusEventArgs e);
		[Description("Shows the progress of the QuickBooks connection.")]
		public event OnStatusHandler OnStatus;

		public delegate void OnWarningHandler(object sender, ItemWarningEventArgs e);
		[Description("Fired when a warning occurs.")]
		public event OnWarningHandler OnWarning;

		///<summary>Control through which all events are synchronized.</summary>
		[Browsable(true), Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Windows.Forms.Control InvokeThrough {
			// When this is null, or already on the control's thread, handlers run directly on the
			// thread that raised the event.
			get { return invoker; }
			set { invoker = value; }
		}
		private System.Windows.Forms.Control invoker;
		/// <summary>
		/// Event args are filled only when a handler is attached; with no OnError subscriber the
		/// callback does nothing.
		/// </summary>
		void ibq40ap.b(int errorCode, ibq40n description) {
			if (OnError != null) {
				ItemErrorEventArgs ealocal = new ItemErrorEventArgs();
					ealocal._ErrorCode = errorCode;
					ealocal._Description = ibq40n.a(description);
				try
				{
					if ((invoker != null) && invoker.InvokeRequired)
					{
						// BeginInvoke queues the handler on the control's thread, and this thread
						// then polls for completion.
						IAsyncResult ares = invoker.BeginInvoke(OnError, new object[] { this, ealocal });
						System.Object lockObj = this;
						lock (lockObj)
						{
							while (ares.IsCompleted == false)
							{
								// Monitor.Wait releases the lock on this while it waits and wakes
								// at least every 10 ms to recheck IsCompleted.
								System.Threading.Monitor.Wait(lockObj, 10);
							}
						}
						// EndInvoke rethrows any exception from the handler, which the catch below
						// then sees.
						invoker.EndInvoke(ares);
					}
					else
					{
						OnError(this, ealocal);
					}
				}
				catch (Exception ex)
				{
					// A handler exception is wrapped in ibq40d8 and rethrown only when myobj.cz()
					// returns false; otherwise it is dropped.
					ibq40d8 e = new ibq40d8(ex);
					if (!myobj.cz())
					{
						throw e;
					}
				}
			}
		}

		/// <summary>
		/// Status callback; it follows the same marshal, wait and rethrow rules as the error
		/// callback above.
		/// </summary>
		void ibq40ap.a(ibq40n message) {
			if (OnStatus != null) {
				ItemStatusEventArgs ealocal = new ItemStatusEventArgs();
					ealocal._Message = ibq40n.a(message);
				try
				{
					if ((invoker != null) && invoker.InvokeRequired)
					{
						IAsyncResult ares = invoker.BeginInvoke(OnStatus, new object[] { this, ealocal });
						System.Object lockObj = this;
						lock (lockObj)
						{
							while (ares.IsCompleted == false)
							{
								System.Threading.Monitor.Wait(lockObj, 10);
							}
						}
						invoker.EndInvoke(ares);
					}
					else
					{
						OnStatus(this, ealocal);
					}
				}
				catch (Exception ex)
				{
					ibq40d8 e = new ibq40d8(ex);
					if (!myobj.cz())
					{
						throw e;
					}
				}
			}
		}

		/// <summary>
		/// Warning callback; it carries a code and a description and follows the same rules as the
		/// other two callbacks.
		/// </summary>
		void ibq40ap.a(int code, ibq40n description) {
			if (OnWarning != null) {
				ItemWarningEventArgs ealocal = new ItemWarningEventArgs();
					ealocal._Code = code;
					ealocal._Description = ibq40n.a(description);
				try
				{
					if ((invoker != null) && invoker.InvokeRequired)
					{
						IAsyncResult ares = invoker.BeginInvoke(OnWarning, new object[] { this, ealocal });
						System.Object lockObj = this;
						lock (lockObj)
						{
							while (ares.IsCompleted == false)
							{
								System.Threading.Monitor.Wait(lockObj, 10);
							}
						}
						invoker.EndInvoke(ares);
					}
					else
					{
						OnWarning(this, ealocal);
					}
				}
				catch (Exception ex)
				{
					ibq40d8 e = new ibq40d8(ex);
					if (!myobj.cz())
					{
						throw e;
					}
				}
			}
		}


		// Properties
		[Category("Item")]
		[DefaultValue("")]
		[Description("An account for this item.")]
		[Browsable(true)]
		public string AccountName {
			get {
				// Getters call the core without a try block, so an ibq40d8 from a getter is not
				// wrapped; only setters convert it.
				return ibq40n.a(myobj.ac());
			}

			set {
				try
				{
					myobj.f(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("An account for this item.")]
		[Browsable(true)]
		public string AccountId {
			get {
				return ibq40n.a(myobj.m());
			}

			set {
				try
				{
					myobj.t(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("A description for the item.")]
		[Browsable(true)]
		public string Description {
			get {
				return ibq40n.a(myobj.v());
			}

			set {
				try
				{
					myobj.j(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("An alphanumerical identifier generated by the server.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string RefId {
			get {
				// Read-only; there is no setter, and the value can only change through calls on
				// the core.
				return ibq40n.a(myobj.aa());
			}
		}

		[Category("Item")]
		[DefaultValue(0)]
		[Description("The quantity in stock for this inventory item.")]
		[Browsable(true)]
		public int InventoryQuantityOnHand {
			get {
				return myobj.o();
			}

			set {
				try
				{
					myobj.g(value);
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue(0)]
		[Description("The reorder point for this inventory item.")]
		[Browsable(true)]
		public int InventoryReorderPoint {
			get {
				return myobj.c();
			}

			set {
				try
				{
					myobj.l(value);
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue(0)]
		[Description("The total value of this inventory item.")]
		[Browsable(true)]
		public int InventoryTotalValue {
			get {
				return myobj.g();
			}

			set {
				try
				{
					myobj.a(value);
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("Name of the item.")]
		[Browsable(true)]
		public string ItemName {
			get {
				return ibq40n.a(myobj.h());
			}

			set {
				try
				{
					myobj.k(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue(0)]
		[Description("The type of item.")]
		[Browsable(true)]
		public ItemItemTypes ItemType {
			get {
				// Casting an int to an enum does not validate it, so a core value with no matching
				// ItemItemTypes member is returned as a bare number.
				return (ItemItemTypes)myobj.e();
			}

			set {
				try
				{
					myobj.e((int)value);
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue(0)]
		[Description("Number of line items returned.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int LineItemCount {
			get {
				// Writing the count goes to the core through b(int); how it resizes the indexed
				// rows is decided there.
				return myobj.t();
			}

			set {
				try
				{
					myobj.b(value);
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		/// <summary>
		/// These indexer properties are settable, and setting one to null makes every access
		/// through it throw NullReferenceException.
		/// </summary>
		private LineItemIdIndexer _LineItemId;
		public LineItemIdIndexer LineItemId {
			get { return _LineItemId; }
			set { _LineItemId = value; }
		}

		private LineItemNameIndexer _LineItemName;
		public LineItemNameIndexer LineItemName {
			get { return _LineItemName; }
			set { _LineItemName = value; }
		}

		private LineItemQuantityIndexer _LineItemQuantity;
		public LineItemQuantityIndexer LineItemQuantity {
			get { return _LineItemQuantity; }
			set { _LineItemQuantity = value; }
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("Reference to parent Item .")]
		[Browsable(true)]
		public string ParentName {
			get {
				return ibq40n.a(myobj.z());
			}

			set {
				try
				{
					myobj.m(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("Reference to parent Item .")]
		[Browsable(true)]
		public string ParentId {
			get {
				return ibq40n.a(myobj.af());
			}

			set {
				try
				{
					myobj.h(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue(0)]
		[Description("The price for this item.")]
		[Browsable(true)]
		public int Price {
			get {
				return myobj.w();
			}

			set {
				try
				{
					myobj.i(value);
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue(0)]
		[Description("A price percent for this item.")]
		[Browsable(true)]
		public int PricePercent {
			get {
				return myobj.q();
			}

			set {
				try
				{
					myobj.k(value);
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("The inventory asset account for this item.")]
		[Browsable(true)]
		public string PurchaseAssetAccountName {
			get {
				return ibq40n.a(myobj.y());
			}

			set {
				try
				{
					myobj.u(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("The inventory asset account for this item.")]
		[Browsable(true)]
		public string PurchaseAssetAccountId {
			get {
				return ibq40n.a(myobj.x());
			}

			set {
				try
				{
					myobj.s(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("The Cost Of Goods Sold account for this item.")]
		[Browsable(true)]
		public string PurchaseCOGSAccountName {
			get {
				return ibq40n.a(myobj.d());
			}

			set {
				try
				{
					myobj.d(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("The Cost Of Goods Sold account for this item.")]
		[Browsable(true)]
		public string PurchaseCOGSAccountId {
			get {
				return ibq40n.a(myobj.k());
			}

			set {
				try
				{
					myobj.l(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue(0)]
		[Description("The purchase cost for this item.")]
		[Browsable(true)]
		public int PurchaseCost {
			get {
				return myobj.l();
			}

			set {
				try
				{
					myobj.c(value);
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("The purchase description for this item.")]
		[Browsable(true)]
		public string PurchaseDescription {
			get {
				return ibq40n.a(myobj.j());
			}

			set {
				try
				{
					myobj.i(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("The expense account for this item.")]
		[Browsable(true)]
		public string PurchaseExpenseAccountName {
			get {
				return ibq40n.a(myobj.n());
			}

			set {
				try
				{
					myobj.o(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("The expense account for this item.")]
		[Browsable(true)]
		public string PurchaseExpenseAccountId {
			get {
				return ibq40n.a(myobj.p());
			}

			set {
				try
				{
					myobj.r(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("The preferred vendor for this item.")]
		[Browsable(true)]
		public string PurchasePreferredVendorName {
			get {
				return ibq40n.a(myobj.r());
			}

			set {
				try
				{
					myobj.g(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("The preferred vendor for this item.")]
		[Browsable(true)]
		public string PurchasePreferredVendorId {
			get {
				return ibq40n.a(myobj.u());
			}

			set {
				try
				{
					myobj.n(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("Request aggregate for an Add.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string QBAddRequestAggregate {
			get {
				// Read-only, unlike QBResponseAggregate below, which the constructor seeds through
				// da.
				return ibq40n.a(myobj.az());
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("The last XML response aggregate received from QuickBooks.")]
		[Browsable(true)]
		public string QBResponseAggregate {
			get {
				return ibq40n.a(myobj.a6());
			}

			set {
				try
				{
					myobj.da(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("An aggregate consisting of various QuickBooks connection properties.")]
		[Browsable(true)]
		public string QBConnectionString {
			get {
				return ibq40n.a(myobj.b0());
			}

			set {
				try
				{
					myobj.au(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("The file currently open in QuickBooks.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string QBOpenCompanyFile {
			get {
				return ibq40n.a(myobj.bl());
			}
		}

		[Category("Item")]
		[DefaultValue(0)]
		[Description("The mode of connection to QuickBooks.")]
		[Browsable(true)]
		public ItemQBConnectionModes QBConnectionMode {
			get {
				// As with ItemType, the int from bn() is cast without checking it against
				// ItemQBConnectionModes.
				return (ItemQBConnectionModes)myobj.bn();
			}

			set {
				try
				{
					myobj.an((int)value);
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("The Id of the next message to be sent to QuickBooks.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string QBRequestId {
			get {
				return ibq40n.a(myobj.bg());
			}

			set {
				try
				{
					myobj.at(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		/// <summary>
		/// The "1.1" default is only designer metadata; the constructor does not seed this value.
		/// </summary>
		[Category("Item")]
		[DefaultValue("1.1")]
		[Description("The version of QBXML used in the outgoing message.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string QBXMLVersion {
			get {
				return ibq40n.a(myobj.bx());
			}

			set {
				try
				{
					myobj.aj(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("Request aggregate for an Update.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string QBUpdateRequestAggregate {
			get {
				return ibq40n.a(myobj.a3());
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("Whether or not this item is taxable.")]
		[Browsable(true)]
		public string SalesTaxCodeName {
			get {
				return ibq40n.a(myobj.f());
			}

			set {
				try
				{
					myobj.e(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue("")]
		[Description("Whether or not this item is taxable.")]
		[Browsable(true)]
		public string SalesTaxCodeId {
			get {
				return ibq40n.a(myobj.s());
			}

			set {
				try
				{
					myobj.q(ibq40n.a(value));
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		[Category("Item")]
		[DefaultValue(0)]
		[Description("Number of sales tax items returned.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SalesTaxItemCount {
			get {
				return myobj.i();
			}

			set {
				try
				{
					myobj.m(value);
				}
				catch (core.ibq40d8 e)
				{
					throw new IBizQBItemException(e);
				}
			}
		}

		private SalesTaxItemIdIndexer _SalesTaxItemId;
		public SalesTaxItemIdIndexer SalesTaxItemId {
			get { return _SalesTaxItemId; }
			set { _SalesTaxItemId = value; }
		}

		private SalesTaxItemNameIndexer _SalesTaxItemName;
		public SalesTaxItemNameIndexer SalesTaxItemName {
			get { return _SalesTaxItemName; }
			set { _SalesTaxItemName = value; }
		}


		// Methods
		public string Config(string configurationString) {
			try
			{
				// Both the configuration string and the result go through ibq40n.a, with no
				// parsing in this class.
				return ibq40n.a(myobj.bj(ibq40n.a(configurationString)));
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public void Add() {
			try
			{
				// Every operation method forwards one call to myobj and converts only ibq40d8 into
				// IBizQBItemException.
				myobj.ah();
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public void Delete() {
			try
			{
				myobj.a7();
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public void Get(string id) {
			try
			{
				// Get looks up by id through b(string), while GetByName below uses c(string) with
				// a full name.
				myobj.b(ibq40n.a(id));
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public void Reset() {
			try
			{
				myobj.c9();
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public void OpenQBConnection() {
			try
			{
				myobj.bz();
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public void CloseQBConnection() {
			try
			{
				myobj.b2();
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public void AXMImport(string XMLData) {
			try
			{
				// AXMImport and AXMExport pass their XML text through ibq40n.a unchanged in this
				// class.
				myobj.am(ibq40n.a(XMLData));
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public string AXMExport() {
			try
			{
				return ibq40n.a(myobj.ad());
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public void WebExport() {
			try
			{
				myobj.a4();
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public string CheckRequestStatus(string requestId) {
			try
			{
				// Returns the core's reply for the given request id as a string.
				return ibq40n.a(myobj.ar(ibq40n.a(requestId)));
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public string GetCustomField(string fieldName) {
			try
			{
				return ibq40n.a(myobj.al(ibq40n.a(fieldName)));
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public void SetCustomField(string fieldName, string fieldValue) {
			try
			{
				// Both the field name and its value are converted with ibq40n.a before they are
				// handed to the core.
				myobj.b(ibq40n.a(fieldName), ibq40n.a(fieldValue));
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public void GetByName(string fullName) {
			try
			{
				myobj.c(ibq40n.a(fullName));
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}

		public void Update() {
			try
			{
				myobj.ai();
			}
			catch (core.ibq40d8 e)
			{
				throw new IBizQBItemException(e);
			}
		}
	}
}
