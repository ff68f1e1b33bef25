/*
 * Wraps a company-information engine in a designer-friendly component with license checks, events
 * and mostly read-only properties. The Company constructor builds the engine and seeds its
 * connection settings with empty strings and mode 0. It then validates a license through
 * CompanyExtraValues, the provider named in its attribute. Properties, Config and Get forward to
 * the engine, unwrapping its string type and turning engine failures into IBizQBCompanyException.
 * The engine reports back through the IEventSink methods, which raise OnError, OnStatus and
 * OnWarning, marshalled onto InvokeThrough's thread when it is set.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.IBizQB {
/// <summary>
/// Mirrors CheckExtraValues, with id 91 in place of 32 throughout.
/// </summary>
class CompanyExtraValues: LicenseProvider {

 

  public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
    int errorCode = 0;
    ComponentLicense lic = null;

    // With no context nothing can be read or saved, so null is returned.
    if (context == null) return lic;
    if (context.UsageMode == LicenseUsageMode.Runtime) {
      string initstr = context.GetSavedLicenseKey(type, null);
      if ((initstr == null) && (Assembly.GetEntryAssembly() == null)) {
        initstr = LicenseValidator.ReadLicenseKey(91, type, ref errorCode);
      }
      if (initstr != null) lic = new ComponentLicense(LicenseKeyDecoder.Decode(JString.Wrap(initstr + (char) 0)));
      // The runtime check runs even when lic is null, so it sees both outcomes of the lookup.
      LicenseValidator.CheckRuntimeLicense(91, type, lic);
      if (lic != null) return lic;
    }
    if (lic == null) {
      // build time
      String s = null;
      try {
        s = LicenseValidator.ReadLicenseKey(91, type, ref errorCode);
      } catch {
      }
      // Saving into a design-time context is what lets the runtime branch above find the key
      // through GetSavedLicenseKey.
      if (s != null) context.SetSavedLicenseKey(type, s);
    }  
    return new ComponentLicense(null);
  }

public CompanyExtraValues() {}
}
[ComVisible(false)]
public class AboutCompanyTypeEditor: System.Drawing.Design.UITypeEditor {

  public override System.Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, System.Object value) {
    int errorCode = 0;
    string initstr = null;
    try {
      initstr = LicenseValidator.ReadAboutText(91, null, ref errorCode, ref initstr, false);
    } catch {
    }
    if (errorCode != 0) initstr = LicenseValidator.GetErrorText(errorCode);
        new AboutDialog(initstr).ShowDialog();
    // An empty string goes back as the edited value; the About setter ignores it anyway.
    return "";
  }

  public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
    if (context != null && context.Instance != null) {
      return System.Drawing.Design.UITypeEditorEditStyle.Modal;
    }
    return base.GetEditStyle(context);
  }

public AboutCompanyTypeEditor() {}
}    [Serializable]
		public class IBizQBCompanyException : IBizQBException {
			public IBizQBCompanyException() : base() {}

			public IBizQBCompanyException(String msg) : base(msg) {}

			public IBizQBCompanyException(String msg, Exception e) : base(msg, e) {}

		    protected IBizQBCompanyException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
				base(info, context)	{}

			public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)	
			{
				base.GetObjectData(info, context);
			}

      /// <summary>
      /// Used by every Company setter and by Config and Get when the engine throws.
      /// </summary>
      internal IBizQBCompanyException(ComponentException e) : base(e) {}
}
	/// <summary>
	/// Fields are internal so FireError can fill them after construction; handlers only see
	/// read-only properties.
	/// </summary>
	public class CompanyErrorEventArgs: EventArgs {
    internal int _ErrorCode;
    public int ErrorCode {
      get {
        return _ErrorCode;
      }
    }
    internal string _Description;
    public string Description {
      get {
        return _Description;
      }
    }
public CompanyErrorEventArgs() {}
}
	/// <summary>
	/// Filled by FireStatus with the engine's unwrapped message.
	/// </summary>
	public class CompanyStatusEventArgs: EventArgs {
    internal string _Message;
    public string Message {
      get {
        return _Message;
      }
    }
public CompanyStatusEventArgs() {}
}
	/// <summary>
	/// Filled by FireWarning; Code is whatever int the engine passes.
	/// </summary>
	public class CompanyWarningEventArgs: EventArgs {
    internal int _Code;
    public int Code {
      get {
        return _Code;
      }
    }
    internal string _Description;
    public string Description {
      get {
        return _Description;
      }
    }
public CompanyWarningEventArgs() {}
}
[
LicenseProviderAttribute(typeof(CompanyExtraValues))
,DefaultEventAttribute("OnWarning")]
public class Company: System.ComponentModel.Component, IComponentEvents {

  /// <summary>
  /// Set in the constructor; every property, Config, Get and the IgnoreEventErrors check go through
  /// it.
  /// </summary>
  internal CompanyEngine obj;

  /// <summary>
  /// Private token for LicenseManager.LockContext, so only this class can unlock the context it
  /// swaps in.
  /// </summary>
  private static readonly Object licenseManagerLock = new Object();

  /// <summary>
  /// License from LicenseManager.Validate, kept only on the non-web path and released in MyDispose.
  /// </summary>
  private License lob;
  
  
  /// <summary>
  /// Kept separate so GetHttpContext's catch covers any failure reading HttpContext.Current, which
  /// then yields null.
  /// </summary>
  private static object GetHttpContextBase() {
    object ret = System.Web.HttpContext.Current;
    return ret;
  }

  private static object GetHttpContext() {
    try {
      return GetHttpContextBase();
    } catch {
      return null;
    }
  }

  private static bool FromLocalHostBase() {
    object context = GetHttpContext();
    if (context != null) {
      try {
        System.Web.HttpContext ctx = (System.Web.HttpContext)context;
        string localIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName() ).AddressList[0].ToString();
        if ( ctx.Request.UserHostAddress.Equals(localIP)) return true;
        if (ctx.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
      } catch (Exception e) { }
    }
    return false;
  }

  private static bool FromLocalHost() {
    try {
      return FromLocalHostBase();
    } catch {}
    return false;
  }


  public Company() : this(null, null) {}

  public Company(IContainer container) : this(container, null) {}

  public Company(string initstr) : this(null, initstr) {}

  /// <summary>
  /// All other constructors end here; a non-null initstr is checked as an init string instead of
  /// going through the license manager.
  /// </summary>
  public Company(IContainer container, string initstr) {
    String init = initstr;
    if (container != null) container.Add(this);
        try {
      obj = new CompanyEngine(this, this);;
      // Engine defaults are set before any license check, and engine failures here are swallowed,
      // so construction continues.
      obj.SetQBResponseAggregate(JString.Wrap(""));
      obj.SetQBConnectionString(JString.Wrap(""));
      obj.SetQBConnectionMode(0);;
      
    } catch (ComponentException) {}
    if (init != null) {
      // Design-Time support
      LicenseValidator.CheckInitString(91, typeof(Company), init);
    } else {
      // Requests from the local machine skip license validation entirely.
      if (FromLocalHost()) return;
      // Under a web request at runtime, validation runs with a ComponentLicenseContext swapped in,
      // under a lock on the LicenseManager type so concurrent constructors cannot interleave the
      // swap.
      if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        int errorCode = 0;
        lock (typeof(LicenseManager)) {
          LicenseContext savedLicenseContext = LicenseManager.CurrentContext;
          try {
            LicenseManager.CurrentContext = new ComponentLicenseContext();
            LicenseManager.LockContext(licenseManagerLock);
            LicenseManager.Validate(typeof(Company), this);
          } catch {
            errorCode = 0;
            LicenseValidator.ReadLicenseKey(91, typeof(Company), ref errorCode);
          } finally {
            // Restoring in finally leaves the process-wide context as it was even when validation
            // throws.
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = savedLicenseContext;
          }
        }
      } else {
        // Outside a web request the result is kept in lob; a LicenseException from Validate
        // escapes the constructor.
        lob = LicenseManager.Validate(typeof(Company), this);
      }
    }
  }

  /// <summary>
  /// The license goes first and lob is cleared, so a second call skips it.
  /// </summary>
  private void MyDispose() {
    if (lob != null) {
      lob.Dispose();
      lob = null;
    }
    obj.Dispose();
  }

  /// <summary>
  /// finally ensures base Component disposal runs even when the engine's Dispose throws.
  /// </summary>
  protected override void Dispose(bool disposing) {
    try {
      MyDispose();
    } finally {
      base.Dispose(disposing);
    }
  }

[EditorAttribute(typeof(AboutCompanyTypeEditor), typeof(System.Drawing.Design.UITypeEditor))
,ParenthesizePropertyNameAttribute(true)]
public string About {
  get {
    string ret = "";
    return ret;
  }
  set {
	}
	}

// Container for the onerror delegate.
public delegate void OnErrorHandler(object sender, CompanyErrorEventArgs e);
[DescriptionAttribute("Information about errors during data delivery.")]
public event OnErrorHandler OnError;
// Container for the onstatus delegate.
public delegate void OnStatusHandler(object sender, CompanyStatusEventArgs e);
[DescriptionAttribute("Shows the progress of the QuickBooks connection.")]
public event OnStatusHandler OnStatus;
// Container for the onwarning delegate.
public delegate void OnWarningHandler(object sender, CompanyWarningEventArgs e);
[DescriptionAttribute("Fired when a warning occurs.")]
public event OnWarningHandler OnWarning;

	/// <summary>
	/// When set, events raised off its thread are marshalled onto it.
	/// </summary>
	System.Windows.Forms.Control invoker;
	[BrowsableAttribute(true)
	,DescriptionAttribute("If set to a valid Control, all event calls are synchronized through it.")]
	public System.Windows.Forms.Control InvokeThrough {
    get {
      return invoker;
    }
    set {
      invoker = value;
    }
	}
	/// <summary>
	/// Runs only with a handler attached. Off the invoker's thread it posts the handler with
	/// BeginInvoke, polls in 10 ms waits until done, then calls EndInvoke so a handler exception
	/// surfaces here. Such an exception is wrapped in ComponentException and rethrown unless the
	/// engine ignores event errors.
	/// </summary>
	void IEventSink.FireError(int errorCode, JString description) {
    if (OnError != null) {
      CompanyErrorEventArgs e = new CompanyErrorEventArgs();
      e._ErrorCode = errorCode;
      e._Description = JString.Unwrap(description);
      try {
        if (invoker != null && invoker.InvokeRequired) {
          IAsyncResult iar = invoker.BeginInvoke(OnError, new object[]{this, e});
          while (!iar.IsCompleted)
            iar.AsyncWaitHandle.WaitOne(10);
          invoker.EndInvoke(iar);
        } else {
          OnError(this, e);
        }
      } catch (Exception ex) {
        ComponentException coex = new ComponentException(ex);
        if (!obj.IgnoreEventErrors()) throw coex;
      }
    }
	}
	/// <summary>
	/// Same dispatch and error rules as FireError, for status messages.
	/// </summary>
	void IEventSink.FireStatus(JString message) {
    if (OnStatus != null) {
      CompanyStatusEventArgs e = new CompanyStatusEventArgs();
      e._Message = JString.Unwrap(message);
      try {
        if (invoker != null && invoker.InvokeRequired) {
          IAsyncResult iar = invoker.BeginInvoke(OnStatus, new object[]{this, e});
          while (!iar.IsCompleted)
            iar.AsyncWaitHandle.WaitOne(10);
          invoker.EndInvoke(iar);
        } else {
          OnStatus(this, e);
        }
      } catch (Exception ex) {
        ComponentException coex = new ComponentException(ex);
        if (!obj.IgnoreEventErrors()) throw coex;
      }
    }
	}
	/// <summary>
	/// Same dispatch and error rules as FireError, for warnings with a numeric code.
	/// </summary>
	void IEventSink.FireWarning(int code, JString description) {
    if (OnWarning != null) {
      CompanyWarningEventArgs e = new CompanyWarningEventArgs();
      e._Code = code;
      e._Description = JString.Unwrap(description);
      try {
        if (invoker != null && invoker.InvokeRequired) {
          IAsyncResult iar = invoker.BeginInvoke(OnWarning, new object[]{this, e});
          while (!iar.IsCompleted)
            iar.AsyncWaitHandle.WaitOne(10);
          invoker.EndInvoke(iar);
        } else {
          OnWarning(this, e);
        }
      } catch (Exception ex) {
        ComponentException coex = new ComponentException(ex);
        if (!obj.IgnoreEventErrors()) throw coex;
      }
    }
	}

[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("Company address.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string Address {
  get {
    return JString.Unwrap(obj.GetAddress());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("Company name.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string CompanyName {
  get {
    return JString.Unwrap(obj.GetCompanyName());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("The type of company.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string CompanyType {
  get {
    return JString.Unwrap(obj.GetCompanyType());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("The EIN of the company.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string EIN {
  get {
    return JString.Unwrap(obj.GetEIN());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("Company email address.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string Email {
  get {
    return JString.Unwrap(obj.GetEmail());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("Company fax number.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string Fax {
  get {
    return JString.Unwrap(obj.GetFax());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("The first month in the company's fiscal year.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string FirstMonthFiscal {
  get {
    return JString.Unwrap(obj.GetFirstMonthFiscal());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("The first month in the company's tax year.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string FirstMonthTax {
  get {
    return JString.Unwrap(obj.GetFirstMonthTax());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("Legal company address.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string LegalAddress {
  get {
    return JString.Unwrap(obj.GetLegalAddress());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("Legal company name.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string LegalName {
  get {
    return JString.Unwrap(obj.GetLegalName());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("Company phone number.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string Phone {
  get {
    return JString.Unwrap(obj.GetPhone());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("The last XML response aggregate received from QuickBooks.")]
public string QBResponseAggregate {
  // Settable and serialized by the designer, unlike the read-only fields; a value the engine
  // rejects surfaces as IBizQBCompanyException.
  get {
    return JString.Unwrap(obj.GetQBResponseAggregate());
  }
  set {
    try {
      obj.SetQBResponseAggregate(JString.Wrap(value));
    } catch (ComponentException ce) {
      throw new IBizQBCompanyException(ce);
    }
	}
	}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("An aggregate consisting of various QuickBooks connection properties.")]
public string QBConnectionString {
  get {
    return JString.Unwrap(obj.GetQBConnectionString());
  }
  set {
    try {
      obj.SetQBConnectionString(JString.Wrap(value));
    } catch (ComponentException ce) {
      throw new IBizQBCompanyException(ce);
    }
	}
	}
/// <summary>
/// Hidden from the property grid as well as from serialization.
/// </summary>
[BrowsableAttribute(false)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("The file currently open in QuickBooks.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string QBOpenCompanyFile {
  get {
    return JString.Unwrap(obj.GetQBOpenCompanyFile());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute(0)
,DescriptionAttribute("The mode of connection to QuickBooks.")]
public CompanyQBConnectionModes QBConnectionMode {
  get {
    return (CompanyQBConnectionModes)obj.GetQBConnectionMode();
  }
  set {
    try {
      obj.SetQBConnectionMode((int)value);
    } catch (ComponentException ce) {
      throw new IBizQBCompanyException(ce);
    }
	}
	}
[BrowsableAttribute(false)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("The Id of the next message to be sent to QuickBooks.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string QBRequestId {
  get {
    return JString.Unwrap(obj.GetQBRequestId());
  }
  set {
    try {
      obj.SetQBRequestId(JString.Wrap(value));
    } catch (ComponentException ce) {
      throw new IBizQBCompanyException(ce);
    }
	}
	}
[BrowsableAttribute(false)
,CategoryAttribute("Company")
,DefaultValueAttribute("1.1")
,DescriptionAttribute("The version of QBXML used in the outgoing message.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string QBXMLVersion {
  get {
    return JString.Unwrap(obj.GetQBXMLVersion());
  }
  set {
    try {
      obj.SetQBXMLVersion(JString.Wrap(value));
    } catch (ComponentException ce) {
      throw new IBizQBCompanyException(ce);
    }
	}
	}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("Company shipping address.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string ShipToAddress {
  get {
    return JString.Unwrap(obj.GetShipToAddress());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("The SSN of the company.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string SSN {
  get {
    return JString.Unwrap(obj.GetSSN());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("The tax form used by the company.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string TaxForm {
  get {
    return JString.Unwrap(obj.GetTaxForm());
  }
}
[BrowsableAttribute(true)
,CategoryAttribute("Company")
,DefaultValueAttribute("")
,DescriptionAttribute("Company website URL.")
,DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
public string Website {
  get {
    return JString.Unwrap(obj.GetWebsite());
  }
}
	/// <summary>
	/// Passes a configuration string to the engine and returns its reply, unwrapped.
	/// </summary>
	public string Config (string configurationString) {
		try {
      return JString.Unwrap(obj.Config(JString.Wrap(configurationString)));
		} catch (ComponentException e) {
			throw new IBizQBCompanyException(e);
		}
	}
	/// <summary>
	/// Asks the engine to fetch the company data; engine failures come back as
	/// IBizQBCompanyException.
	/// </summary>
	public void Get () {
		try {
      obj.Get();
		} catch (ComponentException e) {
			throw new IBizQBCompanyException(e);
		}
	}
}
}
