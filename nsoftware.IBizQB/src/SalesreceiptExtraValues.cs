using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.IBizQB {
/// <summary>
/// License provider for the Salesreceipt component; product code 42 must match the value used by Salesreceipt
/// and the about editor.
/// </summary>
class SalesreceiptExtraValues: LicenseProvider {

 

  /// <summary>
  /// Returns null only for a null context; otherwise it returns a decoded runtime license or an
  /// empty one.
  /// </summary>
  public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
    int errorCode = 0;
    ComponentLicense lic = null;

    if (context == null) return lic;
    if (context.UsageMode == LicenseUsageMode.Runtime) {
      string initstr = context.GetSavedLicenseKey(type, null);
      // Read the key directly only when no saved key exists and no managed entry assembly started
      // the process.
      if ((initstr == null) && (Assembly.GetEntryAssembly() == null)) {
        initstr = LicenseValidator.ReadLicenseKey(42, type, ref errorCode);
      }
      // A trailing NUL is appended before decoding.
      if (initstr != null) lic = new ComponentLicense(LicenseKeyDecoder.Decode(JString.Wrap(initstr + (char) 0)));
      // Runtime validation runs even when lic is still null.
      LicenseValidator.CheckRuntimeLicense(42, type, lic);
      if (lic != null) return lic;
    }
    if (lic == null) {
      // build time
      String s = null;
      // Failures while reading the key at build time are ignored, so nothing is saved and the
      // empty license is still returned.
      try {
        s = LicenseValidator.ReadLicenseKey(42, type, ref errorCode);
      } catch {
      }
      if (s != null) context.SetSavedLicenseKey(type, s);
    }  
    return new ComponentLicense(null);
  }

public SalesreceiptExtraValues() {}
}
[ComVisible(false)]
public class AboutSalesreceiptTypeEditor: System.Drawing.Design.UITypeEditor {

  /// <summary>
  /// Any failure reading the about text leaves the text null unless an error code was set, in which
  /// case the error text is shown instead.
  /// </summary>
  public override System.Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, System.Object value) {
    int errorCode = 0;
    string initstr = null;
    try {
      initstr = LicenseValidator.ReadAboutText(42, null, ref errorCode, ref initstr, false);
    } catch {
    }
    if (errorCode != 0) initstr = LicenseValidator.GetErrorText(errorCode);
        new AboutDialog(initstr).ShowDialog();
    return "";
  }

  /// <summary>
  /// Modal editing, which shows the ellipsis button, is offered only when the grid supplies a
  /// component instance.
  /// </summary>
  public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
    if (context != null && context.Instance != null) {
      return System.Drawing.Design.UITypeEditorEditStyle.Modal;
    }
    return base.GetEditStyle(context);
  }

public AboutSalesreceiptTypeEditor() {}
}
    [Serializable]
		public class IBizQBSalesreceiptException : IBizQBException {
			public IBizQBSalesreceiptException() : base() {}

			public IBizQBSalesreceiptException(String msg) : base(msg) {}

			public IBizQBSalesreceiptException(String msg, Exception e) : base(msg, e) {}

		    protected IBizQBSalesreceiptException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
				base(info, context)	{}

			public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)	
			{
				base.GetObjectData(info, context);
			}

      internal IBizQBSalesreceiptException(ComponentException e) : base(e) {}
}
	/// <summary>
	/// Arguments for OnError; fields are internal so only this assembly fills them, and callers see
	/// read-only properties.
	/// </summary>
	public class SalesreceiptErrorEventArgs: EventArgs {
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
public SalesreceiptErrorEventArgs() {}
}
	/// <summary>
	/// Arguments for OnStatus.
	/// </summary>
	public class SalesreceiptStatusEventArgs: EventArgs {
    internal string _Message;
    public string Message {
      get {
        return _Message;
      }
    }
public SalesreceiptStatusEventArgs() {}
}
	/// <summary>
	/// Arguments for OnWarning.
	/// </summary>
	public class SalesreceiptWarningEventArgs: EventArgs {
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
public SalesreceiptWarningEventArgs() {}
}
}
