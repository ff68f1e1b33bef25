/*
 * Base for options-dialog tab pages; its virtual hooks do nothing, and AllowClose always allows
 * closing.
 */
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal.UI
{
	internal class BaseTabPage : TabPage
	{
		public virtual void Reset()
		{
		}

		public virtual bool AllowClose()
		{
			return true;
		}

		public virtual void LoadFrom(object owner, IUIObject uiObject, OptionsDialog dialog)
		{
		}
	}
}
