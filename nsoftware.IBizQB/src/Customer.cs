/*
 * Presents an internal ibq40ca object as a Windows Forms component whose properties and methods
 * carry customer fields, QuickBooks connection settings and requests. Getters pass what obj
 * returns through ibq40n.a. Setters and methods convert their arguments the same way and rethrow
 * any ibq40d8 from obj as IBizQBCustomerException. Three explicit ibq40ap implementations turn
 * codes and messages into the OnError, OnStatus and OnWarning events, optionally marshalled
 * through the InvokeThrough control. The constructor creates and seeds obj before anything else
 * can use it, then runs a license check that may keep a license in lob until Dispose releases it.
 */
using System;
using System.Net;
using Microsoft.Win32;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using nsoftware.IBizQB;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.IBizQB{
/// <summary>
/// LicenseProvider makes LicenseManager.Validate use CustomerExtraValues as the provider for this
/// type, and DefaultEvent names OnWarning as the event a designer opens by default.
/// </summary>
[LicenseProvider(typeof(CustomerExtraValues)), DefaultEvent("OnWarning")]
public class Customer : System.ComponentModel.Component, ibq40ex {
  /// <summary>
  /// Every property and method forwards to this object. The constructor creates it with this
  /// component passed for both arguments, and MyDispose disposes it.
  /// </summary>
  internal ibq40ca obj; 

  #region LicenseManagement
  /// <summary>
  /// Set only by the final, plain LicenseManager.Validate branch of the constructor and null after
  /// every other branch; MyDispose disposes and clears it.
  /// </summary>
  private System.ComponentModel.License lob;

  /// <summary>
  /// HttpContext is touched in its own method so that, if System.Web cannot be loaded, the failure
  /// surfaces when this method is compiled on first call, which happens inside GetHttpContext's
  /// try. Outside a request, Current is null.
  /// </summary>
  private static object GetHttpContextBase() {
    object context;
    context = global::System.Web.HttpContext.Current;
    return context;
  }

  /// <summary>
  /// Returns the context typed as object so callers need not name System.Web types; any exception,
  /// not only a missing assembly, yields null.
  /// </summary>
  private static object GetHttpContext() {
    try {
      return GetHttpContextBase();
    }
    catch {
      // System.Web not referenced
      return null;
    }
  }

  private static bool FromLocalHostBase() {
    object context;
    context = GetHttpContext();
    if (context != null) {
      try {
        System.Web.HttpContext hc = (System.Web.HttpContext)context;
        // Only AddressList[0] is compared, so on a machine with several addresses a request
        // arriving from one of the others does not count as local unless it is a 127.0.0.x
        // address.
        string localIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
        if (hc.Request.UserHostAddress.Equals(localIP)) {
          return true;
        }
        else if (hc.Request.UserHostAddress.StartsWith("127.0.0.")) {
          return true;
        }
      }
      catch (System.Exception) { }
    }
    return false;
  }

  /// <summary>
  /// Second guard: anything escaping FromLocalHostBase, including a type-load failure raised when
  /// it is compiled, becomes false, so the constructor never fails here.
  /// </summary>
  private static bool FromLocalHost() {
    try {
      return FromLocalHostBase();
    }
    catch {
      return false;
    }
  }

  /// <summary>
  /// Static key shared by all instances for LicenseManager.LockContext and UnlockContext; while the
  /// context is locked with this object, only a caller holding the same object can unlock it.
  /// </summary>
  static readonly object licenseManagerLock = new object();
  #endregion

  /// <summary>
  /// The three shorter constructors pass null for whichever of container or initstr they lack to
  /// the four-argument constructor.
  /// </summary>
  public Customer() : this((System.ComponentModel.IContainer)null, (string)null) {  }

  public Customer(System.ComponentModel.IContainer container) : this(container, (string)null) {  }

  public Customer(string initstr) : this((System.ComponentModel.IContainer)null, initstr) {  }

  /// <summary>
  /// Order matters: obj must exist and be seeded before the license branches, because the
  /// local-host branch returns early and ends construction.
  /// </summary>
  public Customer(System.ComponentModel.IContainer container, string initstr) {
    string runtimelic = initstr;
    // Once added, the container disposes this component along with itself.
    if (container != null) {
      container.Add(this);
    }

    { try { obj = new ibq40ca(this, this); obj.f(ibq40n.a(""));  obj.i(ibq40n.a(""));  obj.ag(ibq40n.a(""));  obj.y(ibq40n.a(""));  obj.m(ibq40n.a(""));  obj.n(ibq40n.a(""));  obj.t(ibq40n.a("")); obj.b(0); obj.a(0);  obj.v(ibq40n.a(""));  obj.s(ibq40n.a(""));  obj.c(0);  obj.ae(ibq40n.a(""));  obj.q(ibq40n.a(""));  obj.d(ibq40n.a(""));  obj.z(ibq40n.a(""));  obj.ab(ibq40n.a(""));  obj.a(true);  obj.o(ibq40n.a(""));  obj.e(ibq40n.a(""));  obj.r(ibq40n.a(""));  obj.u(ibq40n.a(""));  obj.h(ibq40n.a(""));  obj.da(ibq40n.a(""));  obj.au(ibq40n.a(""));  obj.an(0);  obj.l(ibq40n.a(""));  obj.g(ibq40n.a(""));  obj.a(ibq40n.a(""));  obj.x(ibq40n.a(""));  obj.af(ibq40n.a(""));  obj.j(ibq40n.a(""));  obj.w(ibq40n.a(""));  obj.ad(ibq40n.a(""));  obj.aa(ibq40n.a(""));  obj.k(ibq40n.a(""));  }
    catch (ibq40d8 ex) { } }

    {  

    // A non-null initstr is handed to ibq40df.a with this type, and neither LicenseManager nor lob
    // is used.
    if (runtimelic != null) {
      ibq40df.a(36, typeof(Customer), runtimelic);
    }
    else if (FromLocalHost()) {
      // A request judged local by FromLocalHost ends the constructor here with no license check,
      // leaving lob null.
      return;
    }
    else if ((GetHttpContext() != null) && (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)) {
      System.ComponentModel.LicenseContext oldCtx;
      // CurrentContext is process-wide, so swapping it is serialized among threads that lock the
      // same Type object; otherwise two swaps could interleave and restore each other's context.
      lock (typeof(LicenseManager)) {
        oldCtx = LicenseManager.CurrentContext;
        try {
          LicenseManager.CurrentContext = new ibq40co();
          // Locking right after the swap stops other code from replacing the context while
          // Validate runs.
          LicenseManager.LockContext(licenseManagerLock);
          // The license returned here is not kept, so lob stays null on this path.
          LicenseManager.Validate(typeof(Customer), this);
        }
        catch (System.Exception ex) {
          int tmp = 0;
          // Any validation exception is passed to ibq40df.a along with a ref int that starts at 0,
          // and the exception itself is not rethrown.
          ibq40df.a(36, typeof(Customer), ref tmp);
        }
        finally {
          // Unlocking must come before the restore, because setting CurrentContext while it is
          // locked throws InvalidOperationException.
          LicenseManager.UnlockContext(licenseManagerLock);
          LicenseManager.CurrentContext = oldCtx;
        }
      }
    }
    else {
      // Validate throws LicenseException when no valid license is found, which aborts
      // construction; otherwise the license is kept for MyDispose.
      lob = LicenseManager.Validate(typeof(Customer), this);
    }

    } }
   
  /// <summary>
  /// Releases the license, if any, and then obj. Clearing lob makes a repeated call skip the
  /// license.
  /// </summary>
  void MyDispose() {
    if (lob != null) {
      lob.Dispose();
      lob = null;
    }
    // obj is disposed on every branch, whether or not a license was held.
    obj.Dispose();
  }

  /// <summary>
  /// obj is disposed regardless of the disposing flag; the finally still runs base.Dispose, which
  /// removes the component from its container when disposing, even if MyDispose throws.
  /// </summary>
  protected override void Dispose(bool disposing) {
    try { MyDispose(); }
    finally { base.Dispose(disposing); }
  }

  /// <summary>
  /// ParenthesizePropertyName shows the name in parentheses in a property grid, and the Editor
  /// attribute attaches AboutCustomerTypeEditor as its UI editor.
  /// </summary>
  [ParenthesizePropertyName(true), Editor(typeof(nsoftware.IBizQB.AboutCustomerTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
   public string About {
    get {
      string result;
  string buffer  = ""; 
      result = buffer;
      return result;
    }
    set {
      in_About(value);
    }
  }
  private void in_About(string value) {
  }


 

  /// <summary>This event fires whenever there's an error during a transaction.</summary>
  /// <param name="errorCode">An error code stating what the problem was.</param>
  /// <param name="description">A description of the error that occurred.</param>
  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError;
  /// <summary>
  /// Each handler receives this component as sender and a fresh event-args object filled in by the
  /// matching ibq40ap method.
  /// </summary>
  public delegate void OnErrorHandler(object sender, CustomerErrorEventArgs e);

  /// <summary>This event shows the connection's progress.</summary>
  [Description("Shows the progress of the QuickBooks connection.")]
  public event OnStatusHandler OnStatus;
  public delegate void OnStatusHandler(object sender, CustomerStatusEventArgs e);

  /// <summary>This event shows warnings.</summary>
  /// <param name="code">The message code.</param>
  /// <param name="description">The message text of the warning.</param>
  [Description("Fired when a warning occurs.")]
  public event OnWarningHandler OnWarning;
  public delegate void OnWarningHandler(object sender, CustomerWarningEventArgs e);

  /// <summary>
  /// Null by default, so events run on whichever thread raises them until InvokeThrough is set.
  /// </summary>
  Control invoker;

  /// <summary>
  ///   Sets the control to be used for invoking the events.
  /// </summary>
  /// <remarks>
  ///   If invoker is set (not null), all events will be called through the control's BeginInvoke method.
  /// </remarks>
  [Browsable(true), Description("If set to a valid Control, all event calls are synchronized through it.")]
  public Control InvokeThrough {
    get {
      return invoker;
    }
    // Setting null returns to direct calls. When the event is raised on the control's own thread,
    // InvokeRequired is false and the handler is called directly as well.
    set {
      invoker = value;
    }
  }

  /// <summary>
  /// Raises OnError only when it has subscribers, converting the description with ibq40n.a before
  /// it reaches the handler.
  /// </summary>
  void ibq40ap.b(int errorCode, ibq40n description) {
    if (OnError != null) {
      CustomerErrorEventArgs e = new CustomerErrorEventArgs();
      e._ErrorCode = errorCode;
      e._Description = ibq40n.a(description);
      // An exception from a handler, or from marshalling the call, is rethrown wrapped in ibq40d8
      // unless obj.cz() returns true, in which case it is dropped and the method returns normally.
      try {
        if (invoker != null && invoker.InvokeRequired) {
          IAsyncResult ar=invoker.BeginInvoke(OnError, new object[] {this,e});
          // Waits in ten-millisecond steps until the control's thread has run the handler, so the
          // event is synchronous for the caller even when it is marshalled. Monitor.Wait needs
          // this thread to hold the lock on this component.
          lock (this) { while (!ar.IsCompleted) { System.Threading.Monitor.Wait(this,10); } }
          // EndInvoke completes the BeginInvoke pair once the loop has seen the call finish.
          invoker.EndInvoke(ar);
        }
        else {
          OnError(this, e);
        }
      }
      catch (System.Exception ex) { if (!obj.cz()) { throw new ibq40d8(ex); }}
    }
  }
   

  /// <summary>
  /// Same pattern as the error event, but with only a converted message and no code.
  /// </summary>
  void ibq40ap.a(ibq40n message) {
    if (OnStatus != null) {
      CustomerStatusEventArgs e = new CustomerStatusEventArgs();
      e._Message = ibq40n.a(message);
      try {
        if (invoker != null && invoker.InvokeRequired) {
          IAsyncResult ar=invoker.BeginInvoke(OnStatus, new object[] {this,e});
          // Monitor.Wait gives up the lock while it waits and times out after 10 ms, so a handler
          // that takes 25 ms is checked about three times before the loop ends near 30 ms.
          lock (this) { while (!ar.IsCompleted) { System.Threading.Monitor.Wait(this,10); } }
          invoker.EndInvoke(ar);
        }
        else {
          OnStatus(this, e);
        }
      }
      catch (System.Exception ex) { if (!obj.cz()) { throw new ibq40d8(ex); }}
    }
  }
   

  /// <summary>
  /// Same pattern as the error event, carrying a warning code and a converted description.
  /// </summary>
  void ibq40ap.a(int code, ibq40n description) {
    if (OnWarning != null) {
      CustomerWarningEventArgs e = new CustomerWarningEventArgs();
      e._Code = code;
      e._Description = ibq40n.a(description);
      try {
        if (invoker != null && invoker.InvokeRequired) {
          IAsyncResult ar=invoker.BeginInvoke(OnWarning, new object[] {this,e});
          lock (this) { while (!ar.IsCompleted) { System.Threading.Monitor.Wait(this,10); } }
          invoker.EndInvoke(ar);
        }
        else {
          OnWarning(this, e);
        }
      }
      catch (System.Exception ex) { if (!obj.cz()) { throw new ibq40d8(ex); }}
    }
  }
   

  /// <summary>Account number for this entity.</summary>
[DefaultValue(""), Description("Account number for this entity."), Category("Customer"), Browsable(true)]
 public string AccountNumber {
   // Getters are not wrapped in try, so whatever obj's getter throws reaches the caller
   // unconverted.
   get {
      string result;
  string buffer = ibq40n.a(obj.w());
      result = buffer;
      return result;
    }
   set {
      // The getter reads obj.w but the setter writes obj.f; each direction has its own member, as
      // with every read-write property below.
      try { obj.f(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Alternate contact person for entity.</summary>
[DefaultValue(""), Description("Alternate contact person for entity."), Category("Customer"), Browsable(true)]
 public string AltContactName {
   get {
      string result;
  string buffer = ibq40n.a(obj.a());
      result = buffer;
      return result;
    }
   set {
      try { obj.i(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Alternate phone number of entity.</summary>
[DefaultValue(""), Description("Alternate phone number of entity."), Category("Customer"), Browsable(true)]
 public string AltPhone {
   get {
      string result;
  string buffer = ibq40n.a(obj.h());
      result = buffer;
      return result;
    }
   set {
      try { obj.ag(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Money owed by this Customer , including sub-customers.</summary>
[DefaultValue(0), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Money owed by this Customer , including sub-customers."), Category("Customer"), Browsable(true)]
 public int Balance {
   get {
      return obj.r();
    }
  }
   

  /// <summary>Billing address for customer.</summary>
[DefaultValue(""), Description("Billing address for customer."), Category("Customer"), Browsable(true)]
 public string BillingAddress {
   get {
      string result;
  string buffer = ibq40n.a(obj.n());
      result = buffer;
      return result;
    }
   set {
      try { obj.y(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Company name of customer or vendor.</summary>
[DefaultValue(""), Description("Company name of customer or vendor."), Category("Customer"), Browsable(true)]
 public string CompanyName {
   get {
      string result;
  string buffer = ibq40n.a(obj.v());
      result = buffer;
      return result;
    }
   set {
      try { obj.m(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Contact person for a customer or vendor.</summary>
[DefaultValue(""), Description("Contact person for a customer or vendor."), Category("Customer"), Browsable(true)]
 public string ContactName {
   get {
      string result;
  string buffer = ibq40n.a(obj.g());
      result = buffer;
      return result;
    }
   set {
      try { obj.n(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>The address associated with the address for this credit card.</summary>
[DefaultValue(""), Description("The address associated with the address for this credit card."), Category("Customer"), Browsable(true)]
 public string CreditCardAddress {
   get {
      string result;
  string buffer = ibq40n.a(obj.aj());
      result = buffer;
      return result;
    }
   set {
      try { obj.t(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>The month when the credit card expires.</summary>
[DefaultValue(0), Description("The month when the credit card expires."), Category("Customer"), Browsable(true)]
 public int CreditCardExpMonth {
   get {
      // No range check happens here; any int is passed to obj as is.
      return obj.l();
    }
   set {
      try { obj.b(value); }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>The year when the credit card expires.</summary>
[DefaultValue(0), Description("The year when the credit card expires."), Category("Customer"), Browsable(true)]
 public int CreditCardExpYear {
   get {
      return obj.x();
    }
   set {
      // Reaches the int overload of obj.a, the same member the constructor seeds with 0.
      try { obj.a(value); }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>The credit card number on file for this customer.</summary>
[DefaultValue(""), Description("The credit card number on file for this customer."), Category("Customer"), Browsable(true)]
 public string CreditCardNumber {
   get {
      string result;
  string buffer = ibq40n.a(obj.j());
      result = buffer;
      return result;
    }
   set {
      try { obj.v(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>The postal code associated with the address for this credit card.</summary>
[DefaultValue(""), Description("The postal code associated with the address for this credit card."), Category("Customer"), Browsable(true)]
 public string CreditCardPostalCode {
   get {
      string result;
  string buffer = ibq40n.a(obj.ao());
      result = buffer;
      return result;
    }
   set {
      try { obj.s(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Credit limit for this entity.</summary>
[DefaultValue(0), Description("Credit limit for this entity."), Category("Customer"), Browsable(true)]
 public int CreditLimit {
   get {
      return obj.p();
    }
   set {
      // obj.c has three shapes in this class: c() backs ShippingAddress, c(int) this setter and c
      // with an ibq40n GetByName.
      try { obj.c(value); }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Customer's name.</summary>
[DefaultValue(""), Description("Customer's name."), Category("Customer"), Browsable(true)]
 public string CustomerName {
   get {
      string result;
  string buffer = ibq40n.a(obj.an());
      result = buffer;
      return result;
    }
   set {
      try { obj.ae(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Reference to type of customer.</summary>
[DefaultValue(""), Description("Reference to type of customer."), Category("Customer"), Browsable(true)]
 public string CustomerTypeId {
   get {
      string result;
  string buffer = ibq40n.a(obj.u());
      result = buffer;
      return result;
    }
   set {
      try { obj.q(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Reference to type of customer.</summary>
[DefaultValue(""), Description("Reference to type of customer."), Category("Customer"), Browsable(true)]
 public string CustomerTypeName {
   get {
      string result;
  string buffer = ibq40n.a(obj.s());
      result = buffer;
      return result;
    }
   set {
      try { obj.d(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Email address of entity.</summary>
[DefaultValue(""), Description("Email address of entity."), Category("Customer"), Browsable(true)]
 public string Email {
   get {
      string result;
  string buffer = ibq40n.a(obj.q());
      result = buffer;
      return result;
    }
   set {
      try { obj.z(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Fax number of entity.</summary>
[DefaultValue(""), Description("Fax number of entity."), Category("Customer"), Browsable(true)]
 public string Fax {
   get {
      string result;
  string buffer = ibq40n.a(obj.aa());
      result = buffer;
      return result;
    }
   set {
      try { obj.ab(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>An alphanumerical identifier generated by the server.</summary>
[DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("An alphanumerical identifier generated by the server."), Category("Customer"), Browsable(false)]
 public string RefId {
   // Read-only and hidden from the property grid; the value comes only from obj.
   get {
      string result;
  string buffer = ibq40n.a(obj.e());
      result = buffer;
      return result;
    }
  }
   

  /// <summary>Whether or not entity is active.</summary>
[DefaultValue(true), Description("Whether or not entity is active."), Category("Customer"), Browsable(true)]
 public bool IsActive {
   get {
      return obj.af();
    }
   set {
      // Reaches the bool overload of obj.a, the member the constructor seeds with true.
      try { obj.a(value); }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>The name as it appears on the customer's credit card</summary>
[DefaultValue(""), Description("The name as it appears on the customer's credit card"), Category("Customer"), Browsable(true)]
 public string NameOnCard {
   get {
      string result;
  string buffer = ibq40n.a(obj.d());
      result = buffer;
      return result;
    }
   set {
      try { obj.o(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Notes for this transaction.</summary>
[DefaultValue(""), Description("Notes for this transaction."), Category("Customer"), Browsable(true)]
 public string Notes {
   get {
      string result;
  string buffer = ibq40n.a(obj.f());
      result = buffer;
      return result;
    }
   set {
      try { obj.e(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Reference to parent Customer .</summary>
[DefaultValue(""), Description("Reference to parent Customer ."), Category("Customer"), Browsable(true)]
 public string ParentId {
   get {
      string result;
  string buffer = ibq40n.a(obj.ap());
      result = buffer;
      return result;
    }
   set {
      try { obj.r(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Reference to parent Customer .</summary>
[DefaultValue(""), Description("Reference to parent Customer ."), Category("Customer"), Browsable(true)]
 public string ParentName {
   get {
      string result;
  string buffer = ibq40n.a(obj.am());
      result = buffer;
      return result;
    }
   set {
      try { obj.u(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Phone number of entity.</summary>
[DefaultValue(""), Description("Phone number of entity."), Category("Customer"), Browsable(true)]
 public string Phone {
   get {
      string result;
  string buffer = ibq40n.a(obj.z());
      result = buffer;
      return result;
    }
   set {
      try { obj.h(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Request aggregate for an Add.</summary>
[DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Request aggregate for an Add."), Category("Customer"), Browsable(true)]
 public string QBAddRequestAggregate {
   // Read-only; only obj supplies this value, and it is hidden from designer serialization.
   get {
      string result;
  string buffer = ibq40n.a(obj.az());
      result = buffer;
      return result;
    }
  }
   

  /// <summary>The last XML response aggregate received from QuickBooks.</summary>
[DefaultValue(""), Description("The last XML response aggregate received from QuickBooks."), Category("Customer"), Browsable(true)]
 public string QBResponseAggregate {
   get {
      string result;
  string buffer = ibq40n.a(obj.a6());
      result = buffer;
      return result;
    }
   set {
      // Unlike the request aggregates, this one can be written, through obj.da.
      try { obj.da(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>An aggregate consisting of various QuickBooks connection properties.</summary>
[DefaultValue(""), Description("An aggregate consisting of various QuickBooks connection properties."), Category("Customer"), Browsable(true)]
 public string QBConnectionString {
   get {
      string result;
  string buffer = ibq40n.a(obj.b0());
      result = buffer;
      return result;
    }
   set {
      try { obj.au(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>The file currently open in QuickBooks.</summary>
[DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("The file currently open in QuickBooks."), Category("Customer"), Browsable(false)]
 public string QBOpenCompanyFile {
   get {
      string result;
  string buffer = ibq40n.a(obj.bl());
      result = buffer;
      return result;
    }
  }
   

  /// <summary>The mode of connection to QuickBooks.</summary>
[DefaultValue(CustomerQBConnectionModes.qbmLocalOrNetwork), Description("The mode of connection to QuickBooks."), Category("Customer"), Browsable(true)]
 public CustomerQBConnectionModes QBConnectionMode {
   get {
      // Casting an int to an enum does not check it, so a value from obj.bn with no named member
      // still comes back as a CustomerQBConnectionModes.
      return (CustomerQBConnectionModes)obj.bn();
    }
   set {
      // The enum's underlying int goes to obj.an, the member the constructor seeds with 0.
      try { obj.an((int)value); }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>The Id of the next message to be sent to QuickBooks.</summary>
[DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("The Id of the next message to be sent to QuickBooks."), Category("Customer"), Browsable(false)]
 public string QBRequestId {
   get {
      string result;
  string buffer = ibq40n.a(obj.bg());
      result = buffer;
      return result;
    }
   set {
      // The constructor does not seed obj.at, so the initial value comes from obj alone.
      try { obj.at(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>The version of QBXML used in the outgoing message.</summary>
[DefaultValue("1.1"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("The version of QBXML used in the outgoing message."), Category("Customer"), Browsable(false)]
 public string QBXMLVersion {
   get {
      string result;
  string buffer = ibq40n.a(obj.bx());
      result = buffer;
      return result;
    }
   set {
      // DefaultValue("1.1") only guides designer serialization and reset; it does not set the
      // value, and the constructor does not seed obj.aj.
      try { obj.aj(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Request aggregate for an Update.</summary>
[DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Request aggregate for an Update."), Category("Customer"), Browsable(true)]
 public string QBUpdateRequestAggregate {
   get {
      string result;
  string buffer = ibq40n.a(obj.a3());
      result = buffer;
      return result;
    }
  }
   

  /// <summary>Resale number.</summary>
[DefaultValue(""), Description("Resale number."), Category("Customer"), Browsable(true)]
 public string ResaleNumber {
   get {
      string result;
  string buffer = ibq40n.a(obj.al());
      result = buffer;
      return result;
    }
   set {
      try { obj.l(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Reference to (initials of) sales rep.</summary>
[DefaultValue(""), Description("Reference to (initials of) sales rep."), Category("Customer"), Browsable(true)]
 public string SalesRepName {
   get {
      string result;
  string buffer = ibq40n.a(obj.i());
      result = buffer;
      return result;
    }
   set {
      try { obj.g(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Reference to (initials of) sales rep.</summary>
[DefaultValue(""), Description("Reference to (initials of) sales rep."), Category("Customer"), Browsable(true)]
 public string SalesRepId {
   get {
      string result;
  string buffer = ibq40n.a(obj.o());
      result = buffer;
      return result;
    }
   set {
      // Reaches the ibq40n overload of obj.a, distinct from the int and bool overloads used by
      // CreditCardExpYear and IsActive.
      try { obj.a(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Shipping address for customer.</summary>
[DefaultValue(""), Description("Shipping address for customer."), Category("Customer"), Browsable(true)]
 public string ShippingAddress {
   get {
      string result;
  string buffer = ibq40n.a(obj.c());
      result = buffer;
      return result;
    }
   set {
      try { obj.x(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Whether or not transactions with customer are taxable.</summary>
[DefaultValue(""), Description("Whether or not transactions with customer are taxable."), Category("Customer"), Browsable(true)]
 public string TaxCodeId {
   get {
      string result;
  string buffer = ibq40n.a(obj.y());
      result = buffer;
      return result;
    }
   set {
      try { obj.af(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Whether or not transactions with customer are taxable.</summary>
[DefaultValue(""), Description("Whether or not transactions with customer are taxable."), Category("Customer"), Browsable(true)]
 public string TaxCodeName {
   get {
      string result;
  string buffer = ibq40n.a(obj.ac());
      result = buffer;
      return result;
    }
   set {
      try { obj.j(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Reference to detailed taxation information.</summary>
[DefaultValue(""), Description("Reference to detailed taxation information."), Category("Customer"), Browsable(true)]
 public string TaxItemName {
   get {
      string result;
  string buffer = ibq40n.a(obj.m());
      result = buffer;
      return result;
    }
   set {
      try { obj.w(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Reference to detailed taxation information.</summary>
[DefaultValue(""), Description("Reference to detailed taxation information."), Category("Customer"), Browsable(true)]
 public string TaxItemId {
   get {
      string result;
  string buffer = ibq40n.a(obj.b());
      result = buffer;
      return result;
    }
   set {
      try { obj.ad(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Reference to terms of payment.</summary>
[DefaultValue(""), Description("Reference to terms of payment."), Category("Customer"), Browsable(true)]
 public string TermsName {
   get {
      string result;
  string buffer = ibq40n.a(obj.t());
      result = buffer;
      return result;
    }
   set {
      try { obj.aa(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  /// <summary>Reference to terms of payment.</summary>
[DefaultValue(""), Description("Reference to terms of payment."), Category("Customer"), Browsable(true)]
 public string TermsId {
   get {
      string result;
  string buffer = ibq40n.a(obj.k());
      result = buffer;
      return result;
    }
   set {
      // obj.k serves both directions, told apart by argument count: k() reads and k with an ibq40n
      // writes.
      try { obj.k(ibq40n.a(value));
       }
      catch (ibq40d8 ex) { throw new IBizQBCustomerException(ex); }
    }
  }
   

  //***********************************************************************
  public string Config( string configurationString ) {
     //***********************************************************************
     try {
        // Both the configuration string and obj.bj's reply pass through ibq40n.a, and an ibq40d8
        // becomes IBizQBCustomerException as in every method below.
        return ibq40n.a( obj.bj( ibq40n.a( configurationString ) ) );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public void Add(  ) {
     //***********************************************************************
     try {
        // Takes no arguments, so obj.ah acts on whatever the property setters have already placed
        // in obj.
        obj.ah(  );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public void Delete(  ) {
     //***********************************************************************
     try {
        // No arguments; obj.a7 works from obj's current state.
        obj.a7(  );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public void Get( string id ) {
     //***********************************************************************
     try {
        // Calls the ibq40n overload of obj.b; b() backs TaxItemId, b(int) CreditCardExpMonth and
        // the two-argument form SetCustomField.
        obj.b( ibq40n.a( id ) );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public void Reset(  ) {
     //***********************************************************************
     try {
        // Forwards to obj.c9 with no arguments.
        obj.c9(  );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public void OpenQBConnection(  ) {
     //***********************************************************************
     try {
        // Forwards to obj.bz; the settings it may use, such as QBConnectionString and
        // QBConnectionMode, must be set beforehand through their properties.
        obj.bz(  );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public void CloseQBConnection(  ) {
     //***********************************************************************
     try {
        // Forwards to obj.b2 with no arguments.
        obj.b2(  );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public void AXMImport( string XMLData ) {
     //***********************************************************************
     try {
        // The argument form of obj.am is a different member from am(), which backs the ParentName
        // getter.
        obj.am( ibq40n.a( XMLData ) );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public string AXMExport(  ) {
     //***********************************************************************
     try {
        // obj.ad()'s result passes through ibq40n.a; ad with an argument is TaxItemId's setter.
        return ibq40n.a( obj.ad(  ) );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public void WebExport(  ) {
     //***********************************************************************
     try {
        // Forwards to obj.a4 with no arguments and returns nothing.
        obj.a4(  );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public string CheckRequestStatus( string requestId ) {
     //***********************************************************************
     try {
        // The request id and obj.ar's answer are both converted with ibq40n.a.
        return ibq40n.a( obj.ar( ibq40n.a( requestId ) ) );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public string GetCustomField( string fieldName ) {
     //***********************************************************************
     try {
        // The argument form of obj.al is distinct from al(), which backs ResaleNumber.
        return ibq40n.a( obj.al( ibq40n.a( fieldName ) ) );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public void SetCustomField( string fieldName, string fieldValue ) {
     //***********************************************************************
     try {
        // Both strings are converted separately and passed to the two-argument overload of obj.b.
        obj.b( ibq40n.a( fieldName ), ibq40n.a( fieldValue ) );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public void GetByName( string fullName ) {
     //***********************************************************************
     try {
        // Uses the ibq40n overload of obj.c, not the int form that CreditLimit's setter calls.
        obj.c( ibq40n.a( fullName ) );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }
  //***********************************************************************
  public void Update(  ) {
     //***********************************************************************
     try {
        // Forwards to obj.ai with no arguments, so the fields set beforehand through the
        // properties are what it works from.
        obj.ai(  );
     } catch( ibq40d8 ex ) {
throw new IBizQBCustomerException( ex );
     }
  }

}}
