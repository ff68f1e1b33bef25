/*
 * Design-time support for components implementing ILinkedExtension, which link to a Chart. The
 * designer shows its own Chart property, edited with DropDownEditor, and hides the component's
 * other properties until a chart is linked. It clears the link when the chart or the extension is
 * removed. Changing Chart notifies the change service and refreshes the type descriptor, which
 * filters the property list again. CreateComponentsCore builds and links a new chart and extension
 * pair.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;


namespace DravoTec.WinForms.Internal
{
	public class LinkedExtensionDesigner : ComponentDesigner
	{
		private const string chartPropertyName = "Chart";
		private const string chooseChartText = "Select a Chart";
		private IComponent linkedComponent;
		internal bool includeStandardProperties = true;

		public LinkedExtensionDesigner()
		{
		}

		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterAttributes(properties);
			if (includeStandardProperties) {
				// The four standard descriptors are kept before the dictionary may be cleared, so
				// they can be added back; missing ones stay null and are skipped.
				PropertyDescriptor [] descriptorArray = new PropertyDescriptor [] {
					(PropertyDescriptor) properties ["Name"],
					(PropertyDescriptor) properties ["DynamicProperties"],
					(PropertyDescriptor) properties ["ID"],
					(PropertyDescriptor) properties ["EnableViewState"]
				};
				ILinkedExtension linkedExtension = this.linkedComponent as ILinkedExtension;

				// Without a linked chart, only Chart and the standard properties remain visible.
				if (linkedExtension == null || linkedExtension.Chart == null)
					properties.Clear ();

				// The designer's own Chart property replaces the component's, so edits go through
				// the setter here.
				properties ["Chart"] = TypeDescriptor.GetProperties (this).Find ("Chart", false);

				foreach (PropertyDescriptor propertyDescriptor in descriptorArray) {
					if (propertyDescriptor != null)
						properties [propertyDescriptor.Name] = propertyDescriptor;
				}
			} else
				properties ["Chart"] = TypeDescriptor.GetProperties (this).Find ("Chart", false);
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize (component);

			IComponentChangeService service = (IComponentChangeService) GetService (typeof (IComponentChangeService));

			if (service != null)
				service.ComponentRemoving += OnComponentRemoving;

			this.linkedComponent = component;
		}

		private void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			// Removing either the linked chart or the extension itself unlinks through the Chart
			// setter and stops listening.
			if (e.Component == this.Chart || e.Component == linkedComponent) {
				this.Chart = null;
				IComponentChangeService service = (IComponentChangeService) GetService (typeof (IComponentChangeService));

				if (service != null)
					service.ComponentRemoving -= OnComponentRemoving;
			}
		}

		[DefaultValue (chooseChartText)]
		[Editor (typeof (DropDownEditor), typeof (UITypeEditor))]
		public object Chart
		{
			get
			{
				object result;

				ILinkedExtension linkedExtension = linkedComponent as ILinkedExtension;

				// The placeholder text equals the DefaultValue, so an unlinked extension shows it
				// as the default.
				if (linkedExtension != null && linkedExtension.Chart != null)
					result = linkedExtension.Chart;
				else
					result = chooseChartText;

				return result;
			}
			set
			{
				ILinkedExtension linkedExtension = linkedComponent as ILinkedExtension;

				if (linkedExtension != null)
				{
					IComponentChangeService componentChangeService = null;
					componentChangeService = (IComponentChangeService) linkedComponent.Site.GetService (typeof (IComponentChangeService));

					// A string, such as the placeholder chosen again, unlinks. Any other value is
					// cast to Chart, so a non-Chart becomes null.
					if (!(value is string))
					{
						linkedExtension.Chart = value as Chart;
						this.RefreshChartActionList ();
					}
					else
					{
						// The action list is refreshed before unlinking, so the chart still linked
						// gets its designer refreshed.
						this.RefreshChartActionList ();
						linkedExtension.Chart = null;
					}

					if (componentChangeService != null)
						componentChangeService.OnComponentChanged (linkedComponent, null, null, null);

					// Refreshing reruns PreFilterProperties, showing or hiding the component's
					// properties for the new link state.
					TypeDescriptor.Refresh (linkedComponent);
				}
				else
					ShowWarning (true);
			}
		}

		private void RefreshChartActionList()
		{
			Chart chart = null;
			ILinkedExtension linkedExtension = linkedComponent as ILinkedExtension;

			if (linkedExtension != null)
				chart = linkedExtension.Chart;

			if (chart != null)
			{
				IDesignerHost dh = ((IComponent) chart).Site.GetService (typeof (IDesignerHost)) as IDesignerHost;

				if (dh != null)
				{
					IDesigner designer = dh.GetDesigner (chart);

					if (designer != null)
						designer.GetType ().InvokeMember ("RefreshActionList", BindingFlags.InvokeMethod, null, designer, new object [0] {});
				}
			}
		}

		internal static void ShowWarning(bool containerIsReferenced)
		{
			// true means a chart exists but the extension could not attach; false means the form
			// has no chart.
			if (containerIsReferenced)
				MessageBox.Show ("A chart was found in your form but the extension can not attach to it.\nPlease close the project, re-open it and set the Chart property for this extension using the Property Editor.", "Warning ...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			else
				MessageBox.Show ("No chart was found in your form.\nPlease drop a Chart from the Toolbox in order to use this extension at design-time.", "Warning ...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		public static IComponent [] CreateComponentsCore(IDesignerHost host, Type extensionType)
		{
			IComponent chart;
			IComponent extension;

			ITypeResolutionService service = (ITypeResolutionService) host.GetService (typeof (ITypeResolutionService));

			// Adds references to the Chart assembly, its companion assembly named with an
			// .Adornments suffix, and the extension's assembly; any failure is ignored.
			if (service != null) {
				try {
					service.ReferenceAssembly (typeof (Chart).Assembly.GetName ());
					string s = typeof (Chart).Assembly.GetName ().Name;
					Assembly assembly = Assembly.Load (s + ".Adornments");
					service.ReferenceAssembly (assembly.GetName ());
					service.ReferenceAssembly (extensionType.Assembly.GetName ());
				} catch {
				}
			}

			// Types are resolved through the project's resolution service, when one is available,
			// so the instances come from the assemblies the project references.
			Type type = service != null ? service.GetType (typeof (Chart).FullName) : typeof (Chart);
			chart = (IComponent) type.GetConstructor (Type.EmptyTypes).Invoke (null);
			if (service != null)
				extensionType = service.GetType (extensionType.FullName);
			extension = (IComponent) extensionType.GetConstructor (Type.EmptyTypes).Invoke (null);

			try {
				// The link is set through reflection on the resolved extension type. If that
				// fails, the warning is shown and both components are still created.
				extensionType.InvokeMember ("Chart", BindingFlags.SetProperty, null, extension, new object [] { chart });
			} catch {
				ShowWarning (true);
			}

			// The chart is added before the extension, and the returned array keeps that order:
			// chart first, extension second.
			if (host.Container != null) {
				host.Container.Add (chart);
				host.Container.Add (extension);
			}

			IComponent [] result = new IComponent[2];
			result[0] = chart;
			result[1] = extension;

			return result;
		}
	}
}
