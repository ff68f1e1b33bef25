/*
 * Hosts dockable bars inside a WinForms control. The IFrameClient given to the constructor is cast
 * to Control, and each bar's control joins that control's Controls collection before the base
 * frame records the bar. RemoveBar and DeleteAll mirror this, taking controls out before the base
 * frame drops its bars. The outside rectangle always follows the container's display area.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal
{		   	 
	public sealed class DockableFrame : DockableFrameCore
	{
		//
        // fields
        //

        /// <summary>The control that uses the frame and owns it.</summary>
        private Control		container;
        /// <summary>The controls that are children of the frame.</summary>
        private Control.ControlCollection	controls;

        //
        // constructors
        //

        internal DockableFrame(IFrameClient client)
            : base(client)
        {
            // The client must be a Control, because any other IFrameClient throws
            // InvalidCastException at this cast.
            this.container = (Control)client;
            this.controls = this.container.Controls;
        }


        public override void Add(IDockableBar bar, bool designMode)
        {
            Control control = (Control)bar.Control;

            // no events while we are designing a chart in a designer
            if (designMode)
                control.Enabled = false;

            controls.Add(control);
            base.Add(bar, designMode);

			// Passes the container's current visibility to the new bar once it is parented and
			// registered.
			bar.BarEvent( BarEvent.ParentVisible, container.Visible);
		}
		

		public override void PostAdd(IDockableBar bar)
		{
			((IAmbientDisplay)Ambient).RecalcLayout();
		}


        #region IDisposable Members

        public override void DeleteAll(bool disposing, object controlMain)
        {	
			// Walks backwards because disposing a child control removes it from its parent's
			// collection, and a forward walk would skip elements.
			for (int index = controls.Count-1;index >= 0;index--)
			{
				Control controlElement = controls[index];

				if (disposing)
					controlElement.Dispose();
			}
			controls.Clear();

			// bars
			if (disposing) 
			{
                foreach (IDockableBar bar in Bars)
                {
                    IDisposable disp = bar as IDisposable;
					if (disp != null)
						disp.Dispose();
				}
			}
			base.DeleteAll(disposing, controlMain);
		}

		#endregion
		
		public override void RemoveBar(IDockableBar bar)
		{
			this.controls.Remove((Control)bar.Control);
			base.RemoveBar (bar);
		}

		//
		// properties
		//

		internal Control.ControlCollection Controls
		{
			get{return controls;}
		    set{controls = value;}
		}

		internal Control Container { get { return container; } }

		public override Rectangle OutsideRectangle
		{
			get { return container.DisplayRectangle; }
			// The setter ignores values, so the rectangle always tracks the container.
			set {}
		}
	}
} // DravoTec.WinForms.Internal
