using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.IBizQB {
/// <summary>
///   The Objsearch component enables you to search transactions in a QuickBooks instance.
/// </summary>
	[LicenseProvider(typeof(ObjsearchExtraValues))]
	[DefaultEvent("OnWarning")]
	public class  Objsearch : System.ComponentModel.Component, core.IObjsearchSink
	{
		static readonly object licenseManagerLock = new object(); 
		public delegate void OnErrorHandler(object sender, ObjsearchErrorEventArgs e);
		public delegate void OnStatusHandler(object sender, ObjsearchStatusEventArgs e);
		public delegate void OnWarningHandler(object sender, ObjsearchWarningEventArgs e);

		internal core.ObjsearchCore obj;
		
		private License lob;
		private static object GetHttpContextBase()
		{
			object ctx = System.Web.HttpContext.Current;
			return (ctx);
		}
		private static object GetHttpContext()
		{
			try {
				return GetHttpContextBase();
			}
			catch {
				return(null);
			}
		}
		private static bool FromLocalHostBase()
		{
			object context = GetHttpContext();
			if (context != null) {
				try {
					System.Web.HttpContext httpcontext = (System.Web.HttpContext) context;
					string localip = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (httpcontext.Request.UserHostAddress.Equals(localip)) {
						return true;
					}
					else if (httpcontext.Request.UserHostAddress.StartsWith("127.0.0."))
						return true;
				} 
				catch(System.Exception){}
			}
			return false;
		}
		private static bool FromLocalHost()
		{
			try {
				return FromLocalHostBase();
			}
			catch {
				return (false);
			}
		}

		///<summary>The Objsearch component enables you to search transactions in a QuickBooks instance.</summary>
		public Objsearch() : this(null, null) {}

		///<summary> The Objsearch component enables you to search transactions in a QuickBooks instance.</summary>
		///<param name="container">The IContainer that the Component should belong to.</param>
		public Objsearch(IContainer container) : this(container, null) {}

		///<summary> The Objsearch component enables you to search transactions in a QuickBooks instance.</summary>
		///<param name="initstr">A String used to create the InitString. InitString is created by concatenating strings with '/' (e.g. "RunTimeLicense/RemoteServer=http://remotehost.example/").</param>
		public Objsearch(string initstr) : this(null, initstr) {}

		///<summary> The Objsearch component enables you to search transactions in a QuickBooks instance.</summary>
		///<param name="container">The IContainer that the Component should belong to.</param>
		///<param name="initstr">A String used to create the InitString. InitString is created by concatenating strings with '/' (e.g. "RunTimeLicense/RemoteServer=http://remotehost.example/").</param>
		public Objsearch(IContainer container, string initstr) {
			if(container != null) {
				container.Add(this);
			}
			try {
				obj = new core.ObjsearchCore(this, this);

			ResultAggregate = new ResultAggregateIndexer(obj);
			ResultId = new ResultIdIndexer(obj);
			obj.SetAccountName((JString.Convert("")));
			obj.SetActiveStatus((0));
			obj.SetEntityName((JString.Convert("")));
			obj.SetIncludeLineItems((true));
			obj.SetIncludeLinkedTxns((false));
			obj.SetItemType((0));
			obj.SetMaxResults((0));
			obj.SetModifiedDateEnd((JString.Convert("")));
			obj.SetModifiedDateStart((JString.Convert("")));
			obj.SetNameContains((JString.Convert("")));
			obj.SetNameEndsWith((JString.Convert("")));
			obj.SetNameRangeEnd((JString.Convert("")));
			obj.SetNameRangeStart((JString.Convert("")));
			obj.SetNameStartsWith((JString.Convert("")));
			obj.SetPaidStatus((0));
			obj.SetQBConnectionString((JString.Convert("")));
			obj.SetQBConnectionMode((0));
			obj.SetQueryType((0));
			obj.SetRefNumber((JString.Convert("")));
			obj.SetRefNumberContains((JString.Convert("")));
			obj.SetRefNumberEndsWith((JString.Convert("")));
			obj.SetRefNumberRangeEnd((JString.Convert("")));
			obj.SetRefNumberRangeStart((JString.Convert("")));
			obj.SetRefNumberStartsWith((JString.Convert("")));
			obj.SetSpecialQueryType((JString.Convert("")));
			obj.SetTotalBalanceMaximum((0));
			obj.SetTotalBalanceMinimum((0));
			obj.SetTransactionDateEnd((JString.Convert("")));
			obj.SetTransactionDateStart((JString.Convert("")));
			} catch (CoreException) {
			}
			if (initstr != null) {
				LicenseHelper.Validate(0x3d, typeof(Objsearch), initstr);
				return;
			}
			if (FromLocalHost()) return;
			if ((GetHttpContext() != null) && (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)) {
				lock (typeof(LicenseManager)) {
					LicenseContext oldContext = LicenseManager.CurrentContext;
					try {
						LicenseManager.CurrentContext = new RuntimeLicenseContext();
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(Objsearch), this);
					}
					catch (Exception) {
						int lic = 0;
						LicenseHelper.Validate(0x3d, typeof(Objsearch), ref lic);
					}
					finally {
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = oldContext;
					}
				}
			} else {
				lob = LicenseManager.Validate(typeof(Objsearch), this);
			}
		}
		
		void MyDispose()
		{
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			obj.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}

		[Editor(typeof(AboutObjsearchTypeEditor), typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		public string About {
			get { return ""; }
			set { }
		}

	#if (!LITE)
		///	<summary>A collection of the results of a QuickBooks query.</summary>
		public ResultAggregateIndexer ResultAggregate {
			get {
				return _ResultAggregate;
			}
			set {
				_ResultAggregate = value;
			}
		}
		private ResultAggregateIndexer _ResultAggregate;
		public class ResultAggregateIndexer {
			private core.ObjsearchCore obj;
			internal ResultAggregateIndexer(object obj) {
				this.obj = (core.ObjsearchCore) obj;
			}

			public string  this[int index] {
				get {
					try {
						return ((JString.Convert(obj.GetResultAggregate((index)))));
					}
					catch (CoreException ex) {
						throw new IBizQBObjsearchException(ex);
					}
				}
			}

		}
		///	<summary>Holds the Id of each QuickBooks object resulting from a query.</summary>
		public ResultIdIndexer ResultId {
			get {
				return _ResultId;
			}
			set {
				_ResultId = value;
			}
		}
		private ResultIdIndexer _ResultId;
		public class ResultIdIndexer {
			private core.ObjsearchCore obj;
			internal ResultIdIndexer(object obj) {
				this.obj = (core.ObjsearchCore) obj;
			}

			public string  this[int index] {
				get {
					try {
						return ((JString.Convert(obj.GetResultId((index)))));
					}
					catch (CoreException ex) {
						throw new IBizQBObjsearchException(ex);
					}
				}
			}

		}
	#endif

		///<summary>Information about errors during data delivery.</summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		///<summary>Shows the progress of the QuickBooks connection.</summary>
		[Description("Shows the progress of the QuickBooks connection.")]
		public event OnStatusHandler OnStatus;

		///<summary>Fired when a warning occurs.</summary>
		[Description("Fired when a warning occurs.")]
		public event OnWarningHandler OnWarning;

		///<summary>If set to a valid Control, all event calls are synchronized through it.</summary>
		///<remarks>
		/// If set to a valid Control, all event calls are synchronized through it.  
		/// <code>
		/// try {
		///    objsearch.InvokeThrough = this;
		/// } catch (Exception e) {
		///    MessageBox.Show(e.Message);
		/// }
		/// </code>
		///</remarks>
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[Browsable(true)]
		public Control InvokeThrough {
			set { invoker = value; }
			get { return invoker; }
		}

		private Control invoker;
		void core.IEventSink.ReportError(int errorCode, JString description) {
			if (OnError != null) {
				ObjsearchErrorEventArgs e = new ObjsearchErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = JString.Convert(description);
				try {
				if((invoker != null) && invoker.InvokeRequired) {
					IAsyncResult asyncResult = invoker.BeginInvoke(OnError, new object[]{this, e});
					object objectLock = this;
					lock(objectLock) {
						while(!asyncResult.IsCompleted)
							System.Threading.Monitor.Wait(objectLock, 10);
					}
					invoker.EndInvoke(asyncResult);
				} else {
					OnError(this, e);
				}
				} catch (System.Exception ex) {
					CoreException coreException = new CoreException(ex);
					if (!obj.SuppressEventExceptions()) throw coreException;
				}
			}
		}
		void core.IEventSink.ReportStatus(JString message) {
			if (OnStatus != null) {
				ObjsearchStatusEventArgs e = new ObjsearchStatusEventArgs();
				e._Message = JString.Convert(message);
				try {
				if((invoker != null) && invoker.InvokeRequired) {
					IAsyncResult asyncResult = invoker.BeginInvoke(OnStatus, new object[]{this, e});
					object objectLock = this;
					lock(objectLock) {
						while(!asyncResult.IsCompleted)
							System.Threading.Monitor.Wait(objectLock, 10);
					}
					invoker.EndInvoke(asyncResult);
				} else {
					OnStatus(this, e);
				}
				} catch (System.Exception ex) {
					CoreException coreException = new CoreException(ex);
					if (!obj.SuppressEventExceptions()) throw coreException;
				}
			}
		}
		void core.IEventSink.ReportWarning(int code, JString description) {
			if (OnWarning != null) {
				ObjsearchWarningEventArgs e = new ObjsearchWarningEventArgs();
				e._Code = code;
				e._Description = JString.Convert(description);
				try {
				if((invoker != null) && invoker.InvokeRequired) {
					IAsyncResult asyncResult = invoker.BeginInvoke(OnWarning, new object[]{this, e});
					object objectLock = this;
					lock(objectLock) {
						while(!asyncResult.IsCompleted)
							System.Threading.Monitor.Wait(objectLock, 10);
					}
					invoker.EndInvoke(asyncResult);
				} else {
					OnWarning(this, e);
				}
				} catch (System.Exception ex) {
					CoreException coreException = new CoreException(ex);
					if (!obj.SuppressEventExceptions()) throw coreException;
				}
			}
		}

	#region Methods

		///<summary>Loads the next set of results into the ResultAggregate array, if there are more results to load.</summary>
		public void GetNextResults()
		{
			try {
				obj.GetNextResults();
			}
			catch (CoreException ex) {
				throw new IBizQBObjsearchException(ex);
			}
		}

		///<summary>Opens the connection to QuickBooks.</summary>
		public void OpenQBConnection()
		{
			try {
				obj.OpenQBConnection();
			}
			catch (CoreException ex) {
				throw new IBizQBObjsearchException(ex);
			}
		}

		///<summary>Closes the connection after it is no longer needed.</summary>
		public void CloseQBConnection()
		{
			try {
				obj.CloseQBConnection();
			}
			catch (CoreException ex) {
				throw new IBizQBObjsearchException(ex);
			}
		}

		///<summary>Resets all properties back to their default values.</summary>
		public void Reset()
		{
			try {
				obj.Reset();
			}
			catch (CoreException ex) {
				throw new IBizQBObjsearchException(ex);
			}
		}

		///<summary> Searches for transactions that match the criteria specified in the properties.</summary>
		public void Search()
		{
			try {
				obj.Search();
			}
			catch (CoreException ex) {
				throw new IBizQBObjsearchException(ex);
			}
		}
	#endregion
	#region Properties

		///<summary>An account name to search for in a transaction.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("An account name to search for in a transaction.")]
		public string AccountName {
			get { 
				return (JString.Convert(obj.GetAccountName()));
			}

			set { 
				try {
					obj.SetAccountName((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Limits the search to active or inactive records only.</summary>
		[Category("ObjSearch")]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("Limits the search to active or inactive records only.")]
		public ObjsearchActiveStatus ActiveStatus {
			get { 
				return (ObjsearchActiveStatus)(obj.GetActiveStatus());
			}

			set { 
				try {
					obj.SetActiveStatus(((int)value));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>An entity name to search for in a transaction.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("An entity name to search for in a transaction.")]
		public string EntityName {
			get { 
				return (JString.Convert(obj.GetEntityName()));
			}

			set { 
				try {
					obj.SetEntityName((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Indicates whether to include line items in the response.</summary>
		[Category("ObjSearch")]
		[DefaultValue(true)]
		[Browsable(true)]
		[Description("Indicates whether to include line items in the response.")]
		public bool IncludeLineItems {
			get { 
				return (obj.GetIncludeLineItems());
			}

			set { 
				try {
					obj.SetIncludeLineItems((value));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Indicates whether to include linked transactions in the response.</summary>
		[Category("ObjSearch")]
		[DefaultValue(false)]
		[Browsable(true)]
		[Description("Indicates whether to include linked transactions in the response.")]
		public bool IncludeLinkedTxns {
			get { 
				return (obj.GetIncludeLinkedTxns());
			}

			set { 
				try {
					obj.SetIncludeLinkedTxns((value));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>The type of item to search for.</summary>
		[Category("ObjSearch")]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("The type of item to search for.")]
		public ObjsearchItemTypes ItemType {
			get { 
				return (ObjsearchItemTypes)(obj.GetItemType());
			}

			set { 
				try {
					obj.SetItemType(((int)value));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>The maximum number of results to be returned from a search.</summary>
		[Category("ObjSearch")]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("The maximum number of results to be returned from a search.")]
		public int MaxResults {
			get { 
				return (obj.GetMaxResults());
			}

			set { 
				try {
					obj.SetMaxResults((value));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Latest modified date to search for.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Latest modified date to search for.")]
		public string ModifiedDateEnd {
			get { 
				return (JString.Convert(obj.GetModifiedDateEnd()));
			}

			set { 
				try {
					obj.SetModifiedDateEnd((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Earliest modified date to search for.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Earliest modified date to search for.")]
		public string ModifiedDateStart {
			get { 
				return (JString.Convert(obj.GetModifiedDateStart()));
			}

			set { 
				try {
					obj.SetModifiedDateStart((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>String which names are to contain.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("String which names are to contain.")]
		public string NameContains {
			get { 
				return (JString.Convert(obj.GetNameContains()));
			}

			set { 
				try {
					obj.SetNameContains((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>String which names are to end with.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("String which names are to end with.")]
		public string NameEndsWith {
			get { 
				return (JString.Convert(obj.GetNameEndsWith()));
			}

			set { 
				try {
					obj.SetNameEndsWith((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Ending point of a name range.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Ending point of a name range.")]
		public string NameRangeEnd {
			get { 
				return (JString.Convert(obj.GetNameRangeEnd()));
			}

			set { 
				try {
					obj.SetNameRangeEnd((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Starting point of a name range.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Starting point of a name range.")]
		public string NameRangeStart {
			get { 
				return (JString.Convert(obj.GetNameRangeStart()));
			}

			set { 
				try {
					obj.SetNameRangeStart((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>String which names are to start with.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("String which names are to start with.")]
		public string NameStartsWith {
			get { 
				return (JString.Convert(obj.GetNameStartsWith()));
			}

			set { 
				try {
					obj.SetNameStartsWith((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Limits the search to paid or unpaid transactions only.</summary>
		[Category("ObjSearch")]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("Limits the search to paid or unpaid transactions only.")]
		public ObjsearchPaidStatus PaidStatus {
			get { 
				return (ObjsearchPaidStatus)(obj.GetPaidStatus());
			}

			set { 
				try {
					obj.SetPaidStatus(((int)value));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>An aggregate consisting of various QuickBooks connection properties.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("An aggregate consisting of various QuickBooks connection properties.")]
		public string QBConnectionString {
			get { 
				return (JString.Convert(obj.GetQBConnectionString()));
			}

			set { 
				try {
					obj.SetQBConnectionString((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

	#if (!LITE)
		///<summary>The file currently open in QuickBooks.</summary>
		[DefaultValue("")]
		[Category("ObjSearch")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("The file currently open in QuickBooks.")]
		public string QBOpenCompanyFile {
			get { 
				return (JString.Convert(obj.GetQBOpenCompanyFile()));
			}

		}
	#endif

		///<summary>The mode of connection to QuickBooks.</summary>
		[Category("ObjSearch")]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("The mode of connection to QuickBooks.")]
		public ObjsearchQBConnectionModes QBConnectionMode {
			get { 
				return (ObjsearchQBConnectionModes)(obj.GetQBConnectionMode());
			}

			set { 
				try {
					obj.SetQBConnectionMode(((int)value));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>The Id of the next message to be sent to QuickBooks.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("The Id of the next message to be sent to QuickBooks.")]
		public string QBRequestId {
			get { 
				return (JString.Convert(obj.GetQBRequestId()));
			}

			set { 
				try {
					obj.SetQBRequestId((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>The version of QBXML used in the outgoing message.</summary>
		[DefaultValue("1.1")]
		[Category("ObjSearch")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("The version of QBXML used in the outgoing message.")]
		public string QBXMLVersion {
			get { 
				return (JString.Convert(obj.GetQBXMLVersion()));
			}

			set { 
				try {
					obj.SetQBXMLVersion((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>The type of search to perform.</summary>
		[Category("ObjSearch")]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("The type of search to perform.")]
		public ObjsearchQueryTypes QueryType {
			get { 
				return (ObjsearchQueryTypes)(obj.GetQueryType());
			}

			set { 
				try {
					obj.SetQueryType(((int)value));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Exact RefNumber to search for.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Exact RefNumber to search for.")]
		public string RefNumber {
			get { 
				return (JString.Convert(obj.GetRefNumber()));
			}

			set { 
				try {
					obj.SetRefNumber((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>String which RefNumbers are to contain.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("String which RefNumbers are to contain.")]
		public string RefNumberContains {
			get { 
				return (JString.Convert(obj.GetRefNumberContains()));
			}

			set { 
				try {
					obj.SetRefNumberContains((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>String which RefNumbers are to end with.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("String which RefNumbers are to end with.")]
		public string RefNumberEndsWith {
			get { 
				return (JString.Convert(obj.GetRefNumberEndsWith()));
			}

			set { 
				try {
					obj.SetRefNumberEndsWith((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Ending point of a RefNumber range.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Ending point of a RefNumber range.")]
		public string RefNumberRangeEnd {
			get { 
				return (JString.Convert(obj.GetRefNumberRangeEnd()));
			}

			set { 
				try {
					obj.SetRefNumberRangeEnd((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Starting point of a RefNumber range.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Starting point of a RefNumber range.")]
		public string RefNumberRangeStart {
			get { 
				return (JString.Convert(obj.GetRefNumberRangeStart()));
			}

			set { 
				try {
					obj.SetRefNumberRangeStart((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>String which RefNumbers are to start with.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("String which RefNumbers are to start with.")]
		public string RefNumberStartsWith {
			get { 
				return (JString.Convert(obj.GetRefNumberStartsWith()));
			}

			set { 
				try {
					obj.SetRefNumberStartsWith((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Indicates the number of results left in an iterative search.</summary>
		[Category("ObjSearch")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("Indicates the number of results left in an iterative search.")]
		public int RemainingResults {
			get { 
				return (obj.GetRemainingResults());
			}

		}

	#if (!LITE)
		///<summary>The count of results returned from the server.</summary>
		[Category("ObjSearch")]
		[DefaultValue(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("The count of results returned from the server.")]
		public int ResultCount {
			get { 
				return (obj.GetResultCount());
			}

		}
	#endif

		///<summary>The special query type; for example ItemService.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("The special query type; for example ItemService.")]
		public string SpecialQueryType {
			get { 
				return (JString.Convert(obj.GetSpecialQueryType()));
			}

			set { 
				try {
					obj.SetSpecialQueryType((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>A maximum balance which returned records should have.</summary>
		[Category("ObjSearch")]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("A maximum balance which returned records should have.")]
		public int TotalBalanceMaximum {
			get { 
				return (obj.GetTotalBalanceMaximum());
			}

			set { 
				try {
					obj.SetTotalBalanceMaximum((value));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>A minimum balance which returned records should have.</summary>
		[Category("ObjSearch")]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("A minimum balance which returned records should have.")]
		public int TotalBalanceMinimum {
			get { 
				return (obj.GetTotalBalanceMinimum());
			}

			set { 
				try {
					obj.SetTotalBalanceMinimum((value));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Latest transaction date to search for.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Latest transaction date to search for.")]
		public string TransactionDateEnd {
			get { 
				return (JString.Convert(obj.GetTransactionDateEnd()));
			}

			set { 
				try {
					obj.SetTransactionDateEnd((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		///<summary>Earliest transaction date to search for.</summary>
		[Category("ObjSearch")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Earliest transaction date to search for.")]
		public string TransactionDateStart {
			get { 
				return (JString.Convert(obj.GetTransactionDateStart()));
			}

			set { 
				try {
					obj.SetTransactionDateStart((JString.Convert(value)));
				}
				catch (CoreException ex) {
					throw new IBizQBObjsearchException(ex);
				}
			}
		}

		public string Config(string configurationString)
		{
			try {
				return (JString.Convert(obj.Config((JString.Convert(configurationString)))));
			}
			catch (CoreException ex) {
				throw new IBizQBObjsearchException(ex);
			}
		}
		public string CheckRequestStatus(string requestId)
		{
			try {
				return (JString.Convert(obj.CheckRequestStatus((JString.Convert(requestId)))));
			}
			catch (CoreException ex) {
				throw new IBizQBObjsearchException(ex);
			}
		}

	#endregion
	}
}
