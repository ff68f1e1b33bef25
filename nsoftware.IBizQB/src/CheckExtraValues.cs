/*
 * Supplies a license provider and a property-grid About editor. At runtime GetLicense prefers a
 * key saved in the license context and reads one directly with id 32 only when none is saved and
 * there is no entry assembly. It then decodes the key and passes it to the runtime check.
 * Otherwise it reads a key and saves it into the context, where a later runtime lookup can find
 * it.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.IBizQB {
class CheckExtraValues: LicenseProvider {

 

  public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
    int errorCode = 0;
    ComponentLicense lic = null;

    if (context == null) return lic;
    if (context.UsageMode == LicenseUsageMode.Runtime) {
      string initstr = context.GetSavedLicenseKey(type, null);
      if ((initstr == null) && (Assembly.GetEntryAssembly() == null)) {
        initstr = LicenseValidator.ReadLicenseKey(32, type, ref errorCode);
      }
      // A zero char is appended before wrapping, so the decoder receives a null-terminated string.
      if (initstr != null) lic = new ComponentLicense(LicenseKeyDecoder.Decode(JString.Wrap(initstr + (char) 0)));
      LicenseValidator.CheckRuntimeLicense(32, type, lic);
      if (lic != null) return lic;
    }
    if (lic == null) {
      // build time
      String s = null;
      try {
        s = LicenseValidator.ReadLicenseKey(32, type, ref errorCode);
      } catch {
      }
      if (s != null) context.SetSavedLicenseKey(type, s);
    }  
    // Every path past the runtime branch returns a license holding no key rather than null.
    return new ComponentLicense(null);
  }

public CheckExtraValues() {}
}
[ComVisible(false)]
public class AboutCheckTypeEditor: System.Drawing.Design.UITypeEditor {

  public override System.Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, System.Object value) {
    int errorCode = 0;
    string initstr = null;
    try {
      initstr = LicenseValidator.ReadAboutText(32, null, ref errorCode, ref initstr, false);
    } catch {
    }
    // Any nonzero code left by the read replaces the returned text with the error text for that
    // code.
    if (errorCode != 0) initstr = LicenseValidator.GetErrorText(errorCode);
        new AboutDialog(initstr).ShowDialog();
    return "";
  }

  /// <summary>
  /// Modal only while an instance is being edited, which gives the grid an ellipsis button;
  /// otherwise the base style applies.
  /// </summary>
  public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
    if (context != null && context.Instance != null) {
      return System.Drawing.Design.UITypeEditorEditStyle.Modal;
    }
    return base.GetEditStyle(context);
  }

public AboutCheckTypeEditor() {}
}
}
