/*
 * Exposes a single sales receipt as a designer-friendly component: scalar properties, sixteen
 * per-line-item indexers and a set of action methods, each of which forwards to one shared ibq40c1
 * instance held in obj. Every indexer object is built over that same obj, so line-item reads and
 * writes see the state left by Get, Reset, Add or any property setter. Wherever a try/catch is
 * present, an ibq40d8 from the core is rethrown as IBizQBSalesreceiptException. The constructor
 * creates obj, attaches the indexers, writes empty or false defaults through the setter members,
 * and then runs a license step that depends on initstr, the web request context and the
 * LicenseManager usage mode. Callbacks from the core arrive through explicit ibq40ap methods that
 * raise OnError, OnStatus or OnWarning, optionally marshalled onto the thread of the InvokeThrough
 * control.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs; 
namespace nsoftware.IBizQB{
/// <summary>
/// DefaultEvent makes OnWarning the event the designer wires on double-click, and LicenseProvider
/// names the provider type that LicenseManager.Validate consults in the constructor's license
/// branches.
/// </summary>
[DefaultEvent("OnWarning")]
[LicenseProvider(typeof(SalesreceiptExtraValues))]
public class Salesreceipt:System.ComponentModel.Component  , ibq40ad
 {
  /// <summary>
  /// Presents one field of the receipt's line items as an int-indexed string list, with no storage
  /// of its own. The index goes to obj unchecked, so range handling is whatever obj does with it.
  /// </summary>
  public class ItemNameIndexer
  {
    /// <summary>
    /// Holds the component's own obj rather than a copy of any state, so values read here change as
    /// soon as the component reloads or resets.
    /// </summary>
    private nsoftware.core.ibq40c1 obj;
    /// <summary>
    /// Internal, so only this assembly creates indexers. The argument is cast at once, so a wrong
    /// type fails with InvalidCastException here rather than on first use.
    /// </summary>
    internal ItemNameIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    /// <summary>
    /// Reads go through obj.u(index) and writes through obj.t(index, value). Each indexer uses its
    /// own pair of members, and those names are reused elsewhere with other argument lists, so keep
    /// each pair matched when editing.
    /// </summary>
    public string this[int index]    {
      get  {
        try  {
          return ibq40n.a(obj.u(index));
        }
        catch (ibq40d8 e) {
          // Only ibq40d8 is translated; any other exception from obj passes through unchanged.
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.t(index,ibq40n.a(value));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Same pattern as ItemNameIndexer; reads via obj.p(index), writes via obj.l(index, value).
  /// </summary>
  public class ItemIdIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemIdIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public string this[int index]    {
      get  {
        try  {
          return ibq40n.a(obj.p(index));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.l(index,ibq40n.a(value));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Integer field, so values go to and from obj without the ibq40n.a step; reads via
  /// obj.ak(index), writes via obj.e(index, value).
  /// </summary>
  public class ItemAmountIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemAmountIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public int this[int index]    {
      get  {
        try  {
          return obj.ak(index);
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.e(index,value);
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Reads via obj.w(index) and writes via obj.k(index, value). ItemGroupNameIndexer uses the same
  /// two names the other way round, so the overload, not the name, decides which field is touched.
  /// </summary>
  public class ItemClassNameIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemClassNameIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public string this[int index]    {
      get  {
        try  {
          return ibq40n.a(obj.w(index));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.k(index,ibq40n.a(value));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Reads via obj.ag(index), writes via obj.n(index, value).
  /// </summary>
  public class ItemClassIdIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemClassIdIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public string this[int index]    {
      get  {
        try  {
          return ibq40n.a(obj.ag(index));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.n(index,ibq40n.a(value));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Hidden from the property grid and from designer serialization, so the line count is set only
  /// from code at run time.
  /// </summary>
  [Category("SalesReceipt")]
  [Description("Number of line items.")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue(0)]
  public int ItemCount   {
    // Unlike the setter, the getter has no try/catch, so anything obj.am() throws reaches the
    // caller as is.
    get {
      return obj.am();
    }
    set {
      try  {
        obj.m(value);
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  /// <summary>
  /// Reads via obj.am(index), an overload separate from the parameterless obj.am() behind
  /// ItemCount; writes via obj.j(index, value).
  /// </summary>
  public class ItemDescriptionIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemDescriptionIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public string this[int index]    {
      get  {
        try  {
          return ibq40n.a(obj.am(index));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.j(index,ibq40n.a(value));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Reads via obj.k(index), writes via obj.w(index, value), the mirror image of
  /// ItemClassNameIndexer.
  /// </summary>
  public class ItemGroupNameIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemGroupNameIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public string this[int index]    {
      get  {
        try  {
          return ibq40n.a(obj.k(index));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.w(index,ibq40n.a(value));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Reads via obj.r(index), writes via obj.o(index, value).
  /// </summary>
  public class ItemGroupIdIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemGroupIdIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public string this[int index]    {
      get  {
        try  {
          return ibq40n.a(obj.r(index));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.o(index,ibq40n.a(value));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Integer field without conversion; reads via obj.al(index), writes via obj.b(index, value).
  /// </summary>
  public class ItemQuantityIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemQuantityIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public int this[int index]    {
      get  {
        try  {
          return obj.al(index);
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.b(index,value);
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Integer field without conversion; reads via obj.aj(index), writes via obj.c(index, value).
  /// </summary>
  public class ItemRateIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemRateIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public int this[int index]    {
      get  {
        try  {
          return obj.aj(index);
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.c(index,value);
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Integer field without conversion; reads via obj.l(index), writes via obj.f(index, value).
  /// </summary>
  public class ItemRatePercentIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemRatePercentIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public int this[int index]    {
      get  {
        try  {
          return obj.l(index);
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.f(index,value);
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Reads via obj.z(index), writes via obj.i(index, value).
  /// </summary>
  public class ItemPriceLevelIdIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemPriceLevelIdIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public string this[int index]    {
      get  {
        try  {
          return ibq40n.a(obj.z(index));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.i(index,ibq40n.a(value));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Reads via obj.ad(index), writes via obj.p(index, value).
  /// </summary>
  public class ItemPriceLevelNameIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemPriceLevelNameIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public string this[int index]    {
      get  {
        try  {
          return ibq40n.a(obj.ad(index));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.p(index,ibq40n.a(value));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Reads via obj.ai(index), writes via obj.v(index, value).
  /// </summary>
  public class ItemTaxCodeIdIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemTaxCodeIdIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public string this[int index]    {
      get  {
        try  {
          return ibq40n.a(obj.ai(index));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.v(index,ibq40n.a(value));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Reads via obj.v(index) and writes via obj.q(index, value). obj.v also appears with an (index,
  /// value) signature in ItemTaxCodeIdIndexer, so the argument list decides the target.
  /// </summary>
  public class ItemTaxCodeNameIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemTaxCodeNameIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public string this[int index]    {
      get  {
        try  {
          return ibq40n.a(obj.v(index));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.q(index,ibq40n.a(value));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// The date is carried as a string in both directions; nothing here parses or validates it.
  /// </summary>
  public class ItemServiceDateIndexer
  {
    private nsoftware.core.ibq40c1 obj;
    internal ItemServiceDateIndexer(object obj)
    {
      this.obj = (nsoftware.core.ibq40c1)(obj);
    }

    public string this[int index]    {
      get  {
        try  {
          return ibq40n.a(obj.x(index));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
      set  {
        try  {
          obj.s(index,ibq40n.a(value));
        }
        catch (ibq40d8 e) {
          throw new IBizQBSalesreceiptException(e);
        }
      }
    }
  }

  /// <summary>
  /// Reads via obj.q() and writes via obj.r(value). The constructor's first default write, obj.r
  /// with an empty value, goes through the same member, which keeps the start state in line with
  /// DefaultValue("").
  /// </summary>
  [Description("Address to bill to.")]
  [Browsable(true)]
  [DefaultValue("")]
  [Category("SalesReceipt")]
  public string BillingAddress   {
    get {
      return ibq40n.a(obj.q());
    }
    set {
      try  {
        obj.r(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  /// <summary>
  /// Hidden from the grid and from serialization. The constructor writes no default through obj.e,
  /// so its starting value comes from obj alone.
  /// </summary>
  [Category("SalesReceipt")]
  [Browsable(false)]
  [Description("Credit Card transaction aggregate from the QBMSAuthorize component.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [DefaultValue("")]
  public string CCAggregate   {
    get {
      return ibq40n.a(obj.e());
    }
    set {
      try  {
        obj.e(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [Description("Check number (if payment was made by check).")]
  [Browsable(true)]
  [DefaultValue("")]
  [Category("SalesReceipt")]
  public string CheckNumber   {
    get {
      return ibq40n.a(obj.g());
    }
    set {
      try  {
        obj.d(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [Description("A reference to the customer or customer job.")]
  [Browsable(true)]
  [Category("SalesReceipt")]
  [DefaultValue("")]
  public string CustomerName   {
    get {
      return ibq40n.a(obj.ac());
    }
    set {
      try  {
        obj.j(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  /// <summary>
  /// Read and written through obj.n with different argument lists. Nothing in this class links it
  /// to CustomerName, so setting one leaves the other as it was.
  /// </summary>
  [Description("A reference to the customer or customer job.")]
  [DefaultValue("")]
  [Category("SalesReceipt")]
  [Browsable(true)]
  public string CustomerId   {
    get {
      return ibq40n.a(obj.n());
    }
    set {
      try  {
        obj.n(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [DefaultValue("")]
  [Category("SalesReceipt")]
  [Browsable(true)]
  [Description("Reference to message to appear to customer.")]
  public string CustomerMessageName   {
    get {
      return ibq40n.a(obj.z());
    }
    set {
      try  {
        obj.l(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [Browsable(true)]
  [DefaultValue("")]
  [Category("SalesReceipt")]
  [Description("Reference to message to appear to customer.")]
  public string CustomerMessageId   {
    get {
      return ibq40n.a(obj.v());
    }
    set {
      try  {
        obj.v(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [Category("SalesReceipt")]
  [Description("Reference to account where money will be deposited.")]
  [DefaultValue("")]
  [Browsable(true)]
  public string DepositToAccountId   {
    get {
      return ibq40n.a(obj.b());
    }
    set {
      try  {
        obj.f(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [DefaultValue("")]
  [Category("SalesReceipt")]
  [Description("Reference to account where money will be deposited.")]
  [Browsable(true)]
  public string DepositToAccountName   {
    get {
      return ibq40n.a(obj.a());
    }
    set {
      try  {
        obj.a(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [Category("SalesReceipt")]
  [DefaultValue("")]
  [Browsable(true)]
  [Description("Date when payment is due.")]
  public string DueDate   {
    get {
      return ibq40n.a(obj.p());
    }
    set {
      try  {
        obj.y(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  /// <summary>
  /// Read-only with no try/catch; the value can only come from obj, for example after a Get or Add.
  /// </summary>
  [Category("SalesReceipt")]
  [Description("An alphanumerical identifier generated by the server.")]
  [DefaultValue("")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public string RefId   {
    get {
      return ibq40n.a(obj.y());
    }
  }

  /// <summary>
  /// Written through obj.a(bool), a different overload from obj.a(string) behind
  /// DepositToAccountName; the constructor uses both.
  /// </summary>
  [DefaultValue(false)]
  [Description("If true, this transaction has not been completed.")]
  [Category("SalesReceipt")]
  [Browsable(true)]
  public bool IsPending   {
    get {
      return obj.h();
    }
    set {
      try  {
        obj.a(value);
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [Browsable(true)]
  [Category("SalesReceipt")]
  [Description("Whether this transaction is to be printed.")]
  [DefaultValue(false)]
  public bool IsToBePrinted   {
    get {
      return obj.m();
    }
    set {
      try  {
        obj.b(value);
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [DefaultValue("")]
  [Category("SalesReceipt")]
  [Browsable(true)]
  [Description("Memo to appear on internal reports only.")]
  public string Memo   {
    get {
      return ibq40n.a(obj.t());
    }
    set {
      try  {
        obj.s(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [Browsable(true)]
  [DefaultValue("")]
  [Category("SalesReceipt")]
  [Description("Reference to method of payment.")]
  public string PaymentMethodId   {
    get {
      return ibq40n.a(obj.d());
    }
    set {
      try  {
        obj.g(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [DefaultValue("")]
  [Category("SalesReceipt")]
  [Browsable(true)]
  [Description("Reference to method of payment.")]
  public string PaymentMethodName   {
    get {
      return ibq40n.a(obj.f());
    }
    set {
      try  {
        obj.h(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  /// <summary>
  /// Browsable but hidden from serialization and without a setter, so it shows read-only in the
  /// grid and is never written into designer code.
  /// </summary>
  [Category("SalesReceipt")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(true)]
  [DefaultValue("")]
  [Description("Request aggregate for an Add.")]
  public string QBAddRequestAggregate   {
    get {
      return ibq40n.a(obj.az());
    }
  }

  /// <summary>
  /// Settable as well as readable. The constructor clears it through obj.da before any request is
  /// made.
  /// </summary>
  [Browsable(true)]
  [Category("SalesReceipt")]
  [Description("The last XML response aggregate received from QuickBooks.")]
  [DefaultValue("")]
  public string QBResponseAggregate   {
    get {
      return ibq40n.a(obj.a6());
    }
    set {
      try  {
        obj.da(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [Browsable(true)]
  [Category("SalesReceipt")]
  [Description("An aggregate consisting of various QuickBooks connection properties.")]
  [DefaultValue("")]
  public string QBConnectionString   {
    get {
      return ibq40n.a(obj.b0());
    }
    set {
      try  {
        obj.au(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [Category("SalesReceipt")]
  [Browsable(false)]
  [DefaultValue("")]
  [Description("The file currently open in QuickBooks.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public string QBOpenCompanyFile   {
    get {
      return ibq40n.a(obj.bl());
    }
  }

  /// <summary>
  /// The enum is cast straight to Int32 with no range check, so an undefined value such as
  /// (SalesreceiptQBConnectionModes)99 reaches obj.an as 99, and the getter casts back whatever
  /// obj.bn() returns.
  /// </summary>
  [Description("The mode of connection to QuickBooks.")]
  [Browsable(true)]
  [Category("SalesReceipt")]
  [DefaultValue(0)]
  public SalesreceiptQBConnectionModes QBConnectionMode   {
    get {
      return (SalesreceiptQBConnectionModes)obj.bn();
    }
    set {
      try  {
        obj.an((Int32)value);
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  /// <summary>
  /// Hidden from grid and serialization; the constructor writes no default through obj.at.
  /// </summary>
  [Description("The Id of the next message to be sent to QuickBooks.")]
  [DefaultValue("")]
  [Browsable(false)]
  [Category("SalesReceipt")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public string QBRequestId   {
    get {
      return ibq40n.a(obj.bg());
    }
    set {
      try  {
        obj.at(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  /// <summary>
  /// The constructor writes nothing through obj.aj, so the "1.1" in DefaultValue only guides the
  /// designer and is not applied here.
  /// </summary>
  [Category("SalesReceipt")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("The version of QBXML used in the outgoing message.")]
  [Browsable(false)]
  [DefaultValue("1.1")]
  public string QBXMLVersion   {
    get {
      return ibq40n.a(obj.bx());
    }
    set {
      try  {
        obj.aj(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [DefaultValue("")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Category("SalesReceipt")]
  [Description("Request aggregate for an Update.")]
  public string QBUpdateRequestAggregate   {
    get {
      return ibq40n.a(obj.a3());
    }
  }

  [DefaultValue("")]
  [Category("SalesReceipt")]
  [Description("Reference number for the transaction.")]
  [Browsable(true)]
  public string RefNumber   {
    get {
      return ibq40n.a(obj.u());
    }
    set {
      try  {
        obj.q(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [Browsable(true)]
  [DefaultValue("")]
  [Category("SalesReceipt")]
  [Description("Reference to (initials of) sales rep.")]
  public string SalesRepName   {
    get {
      return ibq40n.a(obj.w());
    }
    set {
      try  {
        obj.z(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [DefaultValue("")]
  [Description("Reference to (initials of) sales rep.")]
  [Category("SalesReceipt")]
  [Browsable(true)]
  public string SalesRepId   {
    get {
      return ibq40n.a(obj.x());
    }
    set {
      try  {
        obj.t(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  /// <summary>
  /// Read-only integer taken directly from obj.r(); nothing in this class computes it.
  /// </summary>
  [Category("SalesReceipt")]
  [DefaultValue(0)]
  [Browsable(true)]
  [Description("Total amount of sales tax.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public int SalesTaxTotal   {
    get {
      return obj.r();
    }
  }

  [DefaultValue("")]
  [Category("SalesReceipt")]
  [Description("Date of shipping.")]
  [Browsable(true)]
  public string ShipDate   {
    get {
      return ibq40n.a(obj.k());
    }
    set {
      try  {
        obj.w(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [Category("SalesReceipt")]
  [Browsable(true)]
  [Description("Reference to preferred method of shipping.")]
  [DefaultValue("")]
  public string ShipMethodName   {
    get {
      return ibq40n.a(obj.o());
    }
    set {
      try  {
        obj.k(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [DefaultValue("")]
  [Category("SalesReceipt")]
  [Description("Reference to preferred method of shipping.")]
  [Browsable(true)]
  public string ShipMethodId   {
    get {
      return ibq40n.a(obj.af());
    }
    set {
      try  {
        obj.x(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [DefaultValue("")]
  [Description("Address to ship to.")]
  [Category("SalesReceipt")]
  [Browsable(true)]
  public string ShippingAddress   {
    get {
      return ibq40n.a(obj.al());
    }
    set {
      try  {
        obj.m(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  /// <summary>
  /// Read-only integer taken directly from obj.l(). Its description says taxes are excluded, but
  /// this getter does no arithmetic.
  /// </summary>
  [Description("Gross subtotal; doesn't count taxes/amount already paid.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Category("SalesReceipt")]
  [DefaultValue(0)]
  public int Subtotal   {
    get {
      return obj.l();
    }
  }

  [Description("Reference to detailed taxation information.")]
  [Category("SalesReceipt")]
  [Browsable(true)]
  [DefaultValue("")]
  public string TaxItemName   {
    get {
      return ibq40n.a(obj.aa());
    }
    set {
      try  {
        obj.o(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  [Description("Reference to detailed taxation information.")]
  [Category("SalesReceipt")]
  [Browsable(true)]
  [DefaultValue("")]
  public string TaxItemId   {
    get {
      return ibq40n.a(obj.aj());
    }
    set {
      try  {
        obj.i(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  /// <summary>
  /// Comes straight from obj.c(). The Subtotal + SalesTaxTotal relation in the description is not
  /// computed or checked in this class.
  /// </summary>
  [Description("Subtotal + SalesTaxTotal.")]
  [Browsable(true)]
  [Category("SalesReceipt")]
  [DefaultValue(0)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public int TotalAmount   {
    get {
      return obj.c();
    }
  }

  /// <summary>
  /// Reads via obj.s() and writes via obj.u(value). obj.u() with no arguments feeds RefNumber and
  /// obj.u(index) feeds ItemName, so the three overloads must not be swapped.
  /// </summary>
  [Category("SalesReceipt")]
  [Description("Date of transaction.")]
  [DefaultValue("")]
  [Browsable(true)]
  public string TransactionDate   {
    get {
      return ibq40n.a(obj.s());
    }
    set {
      try  {
        obj.u(ibq40n.a(value));
      }
      catch (ibq40d8 e) {
        throw new IBizQBSalesreceiptException(e);
      }
    }
  }

  /// <summary>
  /// Passes the configuration string to obj.bj and hands back its result, with both directions
  /// going through ibq40n.a.
  /// </summary>
  public string Config(string configurationString)
  {
    try  {
      return ibq40n.a(obj.bj(ibq40n.a(configurationString)));
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  /// <summary>
  /// Forwards to obj.ah(). Failures come back as IBizQBSalesreceiptException, and any OnError or
  /// OnWarning raised during the call is dispatched through the ibq40ap callbacks below.
  /// </summary>
  public void Add()
  {
    try  {
      obj.ah();
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  public void Delete()
  {
    try  {
      obj.a7();
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  /// <summary>
  /// The id goes to obj.b(string), one of four obj.b overloads in this class alongside (int, int),
  /// (bool) and (string, string).
  /// </summary>
  public void Get(
    string id
  )
  {
    try  {
      obj.b(ibq40n.a(id));
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  /// <summary>
  /// Forwards to obj.c9(). The constructor never calls it and writes its defaults member by member
  /// instead.
  /// </summary>
  public void Reset()
  {
    try  {
      obj.c9();
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  /// <summary>
  /// Opens the connection through obj.bz(); CloseQBConnection below is the matching call through
  /// obj.b2().
  /// </summary>
  public void OpenQBConnection()
  {
    try  {
      obj.bz();
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  public void CloseQBConnection()
  {
    try  {
      obj.b2();
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  /// <summary>
  /// The XML text goes to obj.am(string), separate from obj.am() and obj.am(index) used for the
  /// item count and descriptions.
  /// </summary>
  public void AXMImport(
    string XMLData
  )
  {
    try  {
      obj.am(ibq40n.a(XMLData));
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  /// <summary>
  /// Returns obj.ad() after ibq40n.a; obj.ad(index) behind ItemPriceLevelName is a different
  /// overload.
  /// </summary>
  public string AXMExport()
  {
    try  {
      return ibq40n.a(obj.ad());
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  public void WebExport()
  {
    try  {
      obj.a4();
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  /// <summary>
  /// Looks up a request by id through obj.ar and returns its string result.
  /// </summary>
  public string CheckRequestStatus(
    string requestId
  )
  {
    try  {
      return ibq40n.a(obj.ar(ibq40n.a(requestId)));
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  public string GetCustomField(
    string fieldName
  )
  {
    try  {
      return ibq40n.a(obj.al(ibq40n.a(fieldName)));
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  /// <summary>
  /// Both name and value are passed through ibq40n.a before obj.b(string, string); GetCustomField
  /// reads back through obj.al(string).
  /// </summary>
  public void SetCustomField(
    string fieldName,
    string fieldValue
  )
  {
    try  {
      obj.b(ibq40n.a(fieldName), ibq40n.a(fieldValue));
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  /// <summary>
  /// Forwards to obj.ao() and wraps ibq40d8 like the other methods.
  /// </summary>
  public void Cancel()
  {
    try  {
      obj.ao();
    }
    catch (ibq40d8 e) {
      throw new IBizQBSalesreceiptException(e);
    }
  }

  /// <summary>
  /// The single core instance behind every property, indexer, method and event. It is created in
  /// the constructor and disposed in MyDispose.
  /// </summary>
  internal nsoftware.core.ibq40c1 obj;

  /// <summary>
  /// Static, so every instance shares one key for LicenseManager.LockContext and UnlockContext.
  /// </summary>
  private static readonly object licenseManagerLock = new object();
  /// <summary>
  /// Set only by the non-web LicenseManager.Validate branch of the constructor, and released in
  /// MyDispose.
  /// </summary>
  private License license;
  public delegate void OnErrorHandler(
    object sender,
    SalesreceiptErrorEventArgs e
  );
  /// <summary>
  /// Multicast delegate that collects OnError subscribers. It stays null until the first add, which
  /// the dispatch code checks before building event arguments.
  /// </summary>
  private OnErrorHandler errorHandlers;
  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError
  {
    // Synchronized on an instance accessor locks this object, so concurrent add and remove calls
    // cannot lose each other's delegates.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add {
      errorHandlers += value;}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove {
      errorHandlers -= value;}
  }

  public delegate void OnStatusHandler(
    object sender,
    SalesreceiptStatusEventArgs e
  );
  private OnStatusHandler statusHandlers;
  [Description("Shows the progress of the QuickBooks connection.")]
  public event OnStatusHandler OnStatus
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add {
      statusHandlers += value;}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove {
      statusHandlers -= value;}
  }

  public delegate void OnWarningHandler(
    object sender,
    SalesreceiptWarningEventArgs e
  );
  private OnWarningHandler warningHandlers;
  [Description("Fired when a warning occurs.")]
  public event OnWarningHandler OnWarning
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add {
      warningHandlers += value;}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove {
      warningHandlers -= value;}
  }

  /// <summary>
  /// Backing field for InvokeThrough. When null, or when already on the control's thread, events
  /// run on the thread that raised them.
  /// </summary>
  private System.Windows.Forms.Control invoker;
  [Browsable(true)]
  [Description("If set to a valid Control, all event calls are synchronized through it.")]
  public System.Windows.Forms.Control InvokeThrough
  {
    get {
      return invoker;}
    set {
      invoker = value;
    }
  }

  /// <summary>
  /// Core callback that raises OnError. Handlers run on the InvokeThrough control's thread when a
  /// switch is needed and on the current thread otherwise; a handler exception is wrapped in
  /// ibq40d8 and thrown back into the core unless obj.cz() returns true.
  /// </summary>
  void ibq40ap.b(
    int errorCode,
    ibq40n description
  )
  {
    if  (errorHandlers != null) {
    SalesreceiptErrorEventArgs e = new SalesreceiptErrorEventArgs();
      e._ErrorCode = errorCode;
      e._Description = ibq40n.a(description);
      try  {
        // InvokeRequired is true only when the caller is not on the control's creating thread, so
        // a call from the UI thread runs the handlers directly and cannot deadlock on its own
        // queue.
        if  ((invoker != null) && invoker.InvokeRequired) {
          System.IAsyncResult iar = invoker.BeginInvoke(errorHandlers, new Object[] {this, e});
          // Polls in 10 ms waits until the marshalled call completes, so the event stays
          // synchronous for the core even across threads.
          while  (!iar.IsCompleted)
            iar.AsyncWaitHandle.WaitOne(10);
          // EndInvoke rethrows any exception a handler threw on the UI thread, which lets the
          // catch below treat it like a direct call.
          invoker.EndInvoke(iar);
        }
        else {
          errorHandlers(this, e);
        }
      }
      catch(System.Exception e1) {
      ibq40d8 ie = new ibq40d8(e1);
      // When obj.cz() is true the wrapped exception is dropped and the core continues as if the
      // handler had returned normally.
      if (!obj.cz()) {
        throw ie;
      }
      }
    }
  }

  /// <summary>
  /// Raises OnStatus with the same marshalling and exception handling as the error callback,
  /// carrying only a message.
  /// </summary>
  void ibq40ap.a(
    ibq40n message
  )
  {
    if  (statusHandlers != null) {
    SalesreceiptStatusEventArgs e = new SalesreceiptStatusEventArgs();
      e._Message = ibq40n.a(message);
      try  {
        if  ((invoker != null) && invoker.InvokeRequired) {
          System.IAsyncResult iar = invoker.BeginInvoke(statusHandlers, new Object[] {this, e});
          while  (!iar.IsCompleted)
            iar.AsyncWaitHandle.WaitOne(10);
          invoker.EndInvoke(iar);
        }
        else {
          statusHandlers(this, e);
        }
      }
      catch(System.Exception e1) {
      ibq40d8 ie = new ibq40d8(e1);
      if (!obj.cz()) {
        throw ie;
      }
      }
    }
  }

  /// <summary>
  /// Raises OnWarning with a code and description, following the same dispatch steps as the other
  /// two callbacks.
  /// </summary>
  void ibq40ap.a(
    int code,
    ibq40n description
  )
  {
    if  (warningHandlers != null) {
    SalesreceiptWarningEventArgs e = new SalesreceiptWarningEventArgs();
      e._Code = code;
      e._Description = ibq40n.a(description);
      try  {
        if  ((invoker != null) && invoker.InvokeRequired) {
          System.IAsyncResult iar = invoker.BeginInvoke(warningHandlers, new Object[] {this, e});
          while  (!iar.IsCompleted)
            iar.AsyncWaitHandle.WaitOne(10);
          invoker.EndInvoke(iar);
        }
        else {
          warningHandlers(this, e);
        }
      }
      catch(System.Exception e1) {
      ibq40d8 ie = new ibq40d8(e1);
      if (!obj.cz()) {
        throw ie;
      }
      }
    }
  }

  /// <summary>
  /// Returns HttpContext.Current, which is null outside a web request. Keeping the System.Web
  /// reference in its own method means an error resolving it is raised at the call in
  /// GetHttpContext, where it is caught.
  /// </summary>
  private static object GetHttpContextBase() {
    Object context = System.Web.HttpContext.Current;
    return context;
}

/// <summary>
/// Turns any failure to reach the web context into null, so callers only need to test for null.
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
    object context = GetHttpContext();
    if (context != null) {
        try {
            System.Web.HttpContext currContext = (System.Web.HttpContext)context;
            // Only the first entry of the resolved address list is compared. An address listed
            // later, such as a second network card, fails the first test and has to match the
            // loopback prefix to pass.
            String localIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
            // A null UserHostAddress would throw here, and the empty catch below turns that, or
            // any DNS failure, into a false result.
            if (currContext.Request.UserHostAddress.Equals(localIP))
            {
                return true;
            }
            else if (currContext.Request.UserHostAddress.StartsWith("127.0.0."))
            {
                    return true;
            }
        }
        catch (Exception) {}
    }

    return false;
}

/// <summary>
/// Outer guard so that anything escaping FromLocalHostBase still yields false rather than breaking
/// the constructor.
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
  /// The constructor assigns all sixteen indexer properties. The setters allow another indexer to
  /// be put in place, and whichever object is assigned is what callers index through.
  /// </summary>
  private ItemNameIndexer _ItemName;
  public ItemNameIndexer ItemName {
    get { return _ItemName; }
    set { _ItemName = value; }
  }

  private ItemIdIndexer _ItemId;
  public ItemIdIndexer ItemId {
    get { return _ItemId; }
    set { _ItemId = value; }
  }

  private ItemAmountIndexer _ItemAmount;
  public ItemAmountIndexer ItemAmount {
    get { return _ItemAmount; }
    set { _ItemAmount = value; }
  }

  private ItemClassNameIndexer _ItemClassName;
  public ItemClassNameIndexer ItemClassName {
    get { return _ItemClassName; }
    set { _ItemClassName = value; }
  }

  private ItemClassIdIndexer _ItemClassId;
  public ItemClassIdIndexer ItemClassId {
    get { return _ItemClassId; }
    set { _ItemClassId = value; }
  }

  private ItemDescriptionIndexer _ItemDescription;
  public ItemDescriptionIndexer ItemDescription {
    get { return _ItemDescription; }
    set { _ItemDescription = value; }
  }

  private ItemGroupNameIndexer _ItemGroupName;
  public ItemGroupNameIndexer ItemGroupName {
    get { return _ItemGroupName; }
    set { _ItemGroupName = value; }
  }

  private ItemGroupIdIndexer _ItemGroupId;
  public ItemGroupIdIndexer ItemGroupId {
    get { return _ItemGroupId; }
    set { _ItemGroupId = value; }
  }

  private ItemQuantityIndexer _ItemQuantity;
  public ItemQuantityIndexer ItemQuantity {
    get { return _ItemQuantity; }
    set { _ItemQuantity = value; }
  }

  private ItemRateIndexer _ItemRate;
  public ItemRateIndexer ItemRate {
    get { return _ItemRate; }
    set { _ItemRate = value; }
  }

  private ItemRatePercentIndexer _ItemRatePercent;
  public ItemRatePercentIndexer ItemRatePercent {
    get { return _ItemRatePercent; }
    set { _ItemRatePercent = value; }
  }

  private ItemPriceLevelIdIndexer _ItemPriceLevelId;
  public ItemPriceLevelIdIndexer ItemPriceLevelId {
    get { return _ItemPriceLevelId; }
    set { _ItemPriceLevelId = value; }
  }

  private ItemPriceLevelNameIndexer _ItemPriceLevelName;
  public ItemPriceLevelNameIndexer ItemPriceLevelName {
    get { return _ItemPriceLevelName; }
    set { _ItemPriceLevelName = value; }
  }

  private ItemTaxCodeIdIndexer _ItemTaxCodeId;
  public ItemTaxCodeIdIndexer ItemTaxCodeId {
    get { return _ItemTaxCodeId; }
    set { _ItemTaxCodeId = value; }
  }

  private ItemTaxCodeNameIndexer _ItemTaxCodeName;
  public ItemTaxCodeNameIndexer ItemTaxCodeName {
    get { return _ItemTaxCodeName; }
    set { _ItemTaxCodeName = value; }
  }

  private ItemServiceDateIndexer _ItemServiceDate;
  public ItemServiceDateIndexer ItemServiceDate {
    get { return _ItemServiceDate; }
    set { _ItemServiceDate = value; }
  }

  /// <summary>
  /// Chains to the two-argument constructor with no container and no init string, which selects the
  /// LicenseManager branches.
  /// </summary>
  public Salesreceipt()
      : this(null, null)
  {
  }


  public Salesreceipt(System.ComponentModel.IContainer container)
      : this(container, null)
  {
  }


  public Salesreceipt(string initstr)
      : this(null, initstr)
  {
  }


  /// <summary>
  /// Builds obj and the indexers, writes the defaults, then runs one of three license paths: the
  /// init string, the localhost test, or LicenseManager.
  /// </summary>
  public Salesreceipt(System.ComponentModel.IContainer container, string initstr)
  {
    String outInit = initstr;
    if  (container != null) {
      // Added to the container before obj exists, so the container holds this component even if
      // the steps below fail.
      container.Add(this);
    }
    try {
      // The component is passed twice, in both constructor slots of ibq40c1, which gives the core
      // its reference back to this object for the ibq40ap callbacks.
      obj = new nsoftware.core.ibq40c1(this, this);
      // Each indexer receives this same obj, so all sixteen share state with the component.
      ItemName = new ItemNameIndexer(obj);
      ItemId = new ItemIdIndexer(obj);
      ItemAmount = new ItemAmountIndexer(obj);
      ItemClassName = new ItemClassNameIndexer(obj);
      ItemClassId = new ItemClassIdIndexer(obj);
      ItemDescription = new ItemDescriptionIndexer(obj);
      ItemGroupName = new ItemGroupNameIndexer(obj);
      ItemGroupId = new ItemGroupIdIndexer(obj);
      ItemQuantity = new ItemQuantityIndexer(obj);
      ItemRate = new ItemRateIndexer(obj);
      ItemRatePercent = new ItemRatePercentIndexer(obj);
      ItemPriceLevelId = new ItemPriceLevelIdIndexer(obj);
      ItemPriceLevelName = new ItemPriceLevelNameIndexer(obj);
      ItemTaxCodeId = new ItemTaxCodeIdIndexer(obj);
      ItemTaxCodeName = new ItemTaxCodeNameIndexer(obj);
      ItemServiceDate = new ItemServiceDateIndexer(obj);
      // The writes below go through the same members as the scalar property setters, in the order
      // the properties are declared, from BillingAddress through TransactionDate. If a step throws
      // ibq40d8, the steps after it are skipped and the constructor carries on.
      obj.r (ibq40n.a(""));
      obj.d (ibq40n.a(""));
      obj.j (ibq40n.a(""));
      obj.n (ibq40n.a(""));
      obj.l (ibq40n.a(""));
      obj.v (ibq40n.a(""));
      obj.f (ibq40n.a(""));
      obj.a (ibq40n.a(""));
      obj.y (ibq40n.a(""));
      // The two boolean defaults feed IsPending through obj.a(bool) and IsToBePrinted through
      // obj.b(bool).
      obj.a (false);
      obj.b (false);
      obj.s (ibq40n.a(""));
      obj.g (ibq40n.a(""));
      obj.h (ibq40n.a(""));
      obj.da (ibq40n.a(""));
      obj.au (ibq40n.a(""));
      // Sets QBConnectionMode to 0 through the same obj.an member its setter uses, matching
      // DefaultValue(0).
      obj.an (0);
      obj.q (ibq40n.a(""));
      obj.z (ibq40n.a(""));
      obj.t (ibq40n.a(""));
      obj.w (ibq40n.a(""));
      obj.k (ibq40n.a(""));
      obj.x (ibq40n.a(""));
      obj.m (ibq40n.a(""));
      obj.o (ibq40n.a(""));
      obj.i (ibq40n.a(""));
      obj.u (ibq40n.a(""));
    }
    catch (ibq40d8) {
    }
    // With an init string, it is handed to ibq40df.a and neither LicenseManager branch runs.
    if  (outInit != null) {
        ibq40df.a(42, typeof(Salesreceipt), outInit);
    }  else {
      // For a request judged local by FromLocalHost, no license step runs at all.
      if (FromLocalHost()) {
      }
      else {
      // Inside a web request at run time, validation runs under a temporary license context;
      // otherwise the plain LicenseManager.Validate branch below is used.
      if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
      Type t;
      // Locking on typeof(LicenseManager) serializes this temporary swap of the process-wide
      // CurrentContext across threads.
      System.Threading.Monitor.Enter(t = typeof(LicenseManager));
      try {
      LicenseContext currentContext = LicenseManager.CurrentContext;
        try {
          // LockContext prevents other code from changing CurrentContext until UnlockContext is
          // called with the same key in the finally block.
          LicenseManager.CurrentContext = new ibq40co();
          LicenseManager.LockContext(licenseManagerLock);
          LicenseManager.Validate(typeof(Salesreceipt), this);
        }
        catch(System.Exception) {
          Int32 key = 0;
          // A validation failure in this branch is passed to ibq40df.a instead of being thrown
          // from the constructor.
          ibq40df.a(42, typeof(Salesreceipt), ref key);
        }
        finally {
          // Unlock comes before the old context is put back, because CurrentContext cannot be
          // assigned while the context is locked.
          LicenseManager.UnlockContext(licenseManagerLock);
          LicenseManager.CurrentContext = currentContext;
        }
      }
      finally {
        System.Threading.Monitor.Exit(t);
      }
      } else  {
        // LicenseManager.Validate throws LicenseException when no valid license is granted, so
        // construction fails here; on success the returned license is kept for disposal.
        license = LicenseManager.Validate(typeof(Salesreceipt), this);
      }
      }
    }
  }

  /// <summary>
  /// Disposes the license once and nulls it so a repeated call skips it; obj.Dispose() is called on
  /// every call.
  /// </summary>
  private void MyDispose()
  {
    if  (license != null) {
      license.Dispose();
      license = null;
    }
      obj.Dispose();
  }

  /// <summary>
  /// MyDispose runs whatever the disposing flag is, and the finally makes sure Component's own
  /// cleanup runs even if MyDispose throws.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    try  {
      MyDispose();
    }
    finally  {
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Always reads as empty and ignores writes. It exists so the grid shows an entry, parenthesized
  /// to sort first, that opens AboutSalesreceiptTypeEditor.
  /// </summary>
  [ParenthesizePropertyName(true)]
  [Editor(typeof(AboutSalesreceiptTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  public string About  {
    get {
      string res = "";
      return res;
    }
    set  {
    }
  }

}
}
