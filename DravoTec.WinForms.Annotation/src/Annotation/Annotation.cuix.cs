/*
 * Connects a chart's annotation collection to a dockable toolbar and its command collection. The
 * constructor builds the commands and the toolbar, and each command fired by the collection goes
 * through OnCommand. OnCommand first passes the command to the annotations as a user or internal
 * command and, unless that marks it handled, applies the action to annotations.List.
 * UpdateCommandStates then copies the current selection back into the enabled, checked and
 * selected-palette states. AttachToContainer and DetachFromContainer register the bar with a host,
 * and AddToolbarCommand adds a show/hide item that those two methods keep in sync with the
 * toolbar's visibility.
 */
namespace DravoTec.WinForms.Annotation 
{
	/// <summary>
	/// <para>Connects the annotation toolbar and its commands to the annotations of a chart.</para>
	/// </summary>
	internal class AnnotationCommandBridge
	{
		#region Members

		ToolBar	toolBar;
		CommandCollection	barCommands;
		Annotations	annotations;

		/// <summary>
		/// Null until AttachToContainer and again after DetachFromContainer; UpdateCommandStates
		/// checks it before reading the palette, while DrawColorSwatch and ShowContextMenu read it
		/// directly.
		/// </summary>
		DravoTec.WinForms.Internal.IContainerX	host;
		/// <summary>
		/// Zero means no show/hide command is registered, which AttachToContainer checks before
		/// syncing its Checked state.
		/// </summary>
		int	toggleCommandId;

		/// <summary>
		/// Indexed by the pointer command's sub-index, with entry 0 (null) meaning no shape type.
		/// UpdateCommandStates maps the current AnnotationType back to the command FirstCommand
		/// plus its index, so an AnnotationArrow (index 3) checks FirstCommand + 3; the order here
		/// must therefore match the command ids.
		/// </summary>
		System.Type[]	brushTypes	=	new System.Type[]
		{
			null,
			typeof(DravoTec.WinForms.Annotation.AnnotationRectangle),
			typeof(DravoTec.WinForms.Annotation.AnnotationCircle),
			typeof(DravoTec.WinForms.Annotation.AnnotationArrow),
			typeof(DravoTec.WinForms.Annotation.AnnotationArc),
			typeof(DravoTec.WinForms.Annotation.AnnotationPicture),
			typeof(DravoTec.WinForms.Annotation.AnnotationText),
			typeof(DravoTec.WinForms.Annotation.AnnotationBalloon),
			typeof(DravoTec.WinForms.Annotation.AnnotationPolygon)
		};

		#endregion

		#region Construction & Destruction

		public AnnotationCommandBridge
		(
			Annotations	_annotations
		)
		{
			annotations	=	_annotations;
			// host is still null at this point, so CreateCommands hands a null link host to Init.
			Create();

			toggleCommandId	=	0;
		}

		#endregion

		#region Properties

		internal ToolBar AnnotationBar {get {return toolBar;}}

		internal	CommandCollection	BarCommands	{get {return barCommands;}}

		#endregion

		/// <summary>
		/// Saves or restores the toolbar and rebuilds its commands after loading.
		/// </summary>
		/// <param name="save"></param>
		/// <param name="_this"></param>
		internal void	SerializeState
		(
			bool							save,
			DravoTec.WinForms.Internal.IPersistBase	_this
		)
		{
			// The same call serves saving and loading; its result is assigned back, so after a
			// load toolBar is the restored instance, which may be null.
			toolBar	=	(ToolBar)_this.Serialize("ToolBar", toolBar, null, 0);

			if (save || toolBar == null)
				return;

			// A restored bar that already has items keeps them; only an empty one gets its command
			// collection rewired and its layout rebuilt.
			if (!((DravoTec.WinForms.Internal.IToolBar)toolBar).HasItems)
			{
				// The previous collection is kept only for the ReadMode comparison below.
				CommandCollection	oldCommands	=	barCommands;
				barCommands	=	toolBar.Commands;

				if (barCommands != null)
				{
					// Commands are rebuilt unless ReadMode is set and the loaded collection is
					// the same one already wired; rebuilding twice would subscribe the handlers
					// twice.
					if ((_this.Flags & DravoTec.WinForms.Internal.PersFlags.ReadMode) == 0 || oldCommands != barCommands)
						CreateCommands();
				}

				CreateToolBar();
			}

			// The restored toolbar is a different object from the one Create subscribed to, so the
			// visibility handler is attached to it here.
			toolBar.VisibleChanged	+=	new System.EventHandler(this.OnBarShown);
		}

		internal void	Release
		(
		)
		{
			// The bar and the toggle item are removed from the host before the command collection
			// is disposed.
			DetachFromContainer();

			if (barCommands	!=	null)
				barCommands.Dispose();
		}

		/// <summary>
		/// The commands are built first because the new toolbar is given barCommands before its
		/// layout is initialised. The bar starts hidden, so EnableUI stays unchanged until it is
		/// first shown.
		/// </summary>
		void	Create
		(
		)
		{
			barCommands	= new CommandCollection();
			CreateCommands();

			toolBar		= new ToolBar();
			((DravoTec.WinForms.Internal.IToolBar)toolBar).Commands	= barCommands;
			CreateToolBar();

			toolBar.Visible	= false;
			toolBar.VisibleChanged	+=	new System.EventHandler(this.OnBarShown);
		}

		private void	OnBarShown
		(
			object			sender,
			System.EventArgs	e
		)
		{
			// Only showing the bar turns EnableUI on; hiding it leaves EnableUI as it is.
			if (toolBar.Visible)
				annotations.EnableUI	= true;
		}

		void	CreateCommands
		(
		)
		{
			((DravoTec.WinForms.Internal.ICommandCollection)barCommands).CommandEvent	+= new DravoTec.WinForms.Internal.CommandEventHandler(this.OnCommand);
			// The command texts and images come from the "Commands" resource set, and the range of
			// ids starts at FirstCommand.
			System.Resources.ResourceSet	rs	=	annotations.LoadResourceSet("Commands", null);

			DravoTec.WinForms.Internal.ICommandCollection	cvt	=	barCommands;
			cvt.Init(rs,
						16,
						(int)AnnCommandID.FirstCommand,
						26112,
						26111,
						host as DravoTec.WinForms.Internal.ILinkHost
				);
			cvt.DrawItem	+= new DravoTec.WinForms.Internal.DrawItemCmdEventHandler(this.OnDrawItem);
			cvt.MeasureItem	+= new DravoTec.WinForms.Internal.MeasureItemCmdEventHandler(this.OnMeasureItem);
			cvt.Interactive	= false;
		}

		void	CreateToolBar
		(
		)
		{
			// Pointer and shape ids come first, in the same order as brushTypes, and -1 entries
			// sit between the following groups.
			var	cmds	= 
			new int[]
			{
				(int)AnnCommandID.FirstCommand, // pointer
					(int)AnnCommandID.NewRectangle, // rectangle
					(int)AnnCommandID.NewCircle, // ellipse
					(int)AnnCommandID.NewArrow, // arrow
					(int)AnnCommandID.NewArc, // arc
					(int)AnnCommandID.NewPicture, // image
					(int)AnnCommandID.NewText, // text
					(int)AnnCommandID.NewBalloon, // balloon
					(int)AnnCommandID.NewPolygon, // polygon
				-1,
					(int)AnnCommandID.FillColor, // fill color
					(int)AnnCommandID.BorderColor, // border color
				-1,
					(int)AnnCommandID.Copy,
					(int)AnnCommandID.Paste,
				-1,
					(int)AnnCommandID.BringToFront,
					(int)AnnCommandID.SendToBack,
				-1,
					(int)AnnCommandID.Group,
					(int)AnnCommandID.Ungroup,
				-1,
					(int)AnnCommandID.FlipVertical,
					(int)AnnCommandID.FlipHorizontal,
					(int)AnnCommandID.RotateRight,
					(int)AnnCommandID.RotateLeft
			};

			((DravoTec.WinForms.Internal.IToolBar)toolBar).Init(cmds);
		}

		/// <summary>
		/// Reserves one new id in the given collection, adds a command for it, and lists it as a
		/// sub-command of commands[29478]. DetachFromContainer later removes that entry and the
		/// handler from host.Commands, so this is expected to receive the host's collection. Its
		/// Checked state starts out matching the bar's visibility.
		/// </summary>
		internal void	AddToolbarCommand
		(
			CommandCollection	commands
		)
		{
			DravoTec.WinForms.Internal.ICommandCollection	isv	=	commands;
			toggleCommandId	=	isv.ReserveCommands(1);

			Command	cmd	=	new Command(toggleCommandId);
			commands.Add(cmd);

			cmd.Text		=	annotations.GetLocalizedText("Toolbar");
			cmd.Style		=	(CommandStyles)1;
			cmd.ImageIndex	=	-1;
			cmd.Checked		=	toolBar.Visible;

			Command	viewCmd	=	commands[29478];
			viewCmd.SubCommands.Add(toggleCommandId);

			isv.CommandEvent	+= new DravoTec.WinForms.Internal.CommandEventHandler(this.OnToggleCommand);
		}

		internal void	AttachToContainer
		(
			DravoTec.WinForms.Internal.IContainerX	container
		)
		{
			// DelayedInit decides whether the toolbar needs the BarEvent before it is docked.
			if (((DravoTec.WinForms.Internal.ICommandCollection)barCommands).DelayedInit(true))
				((DravoTec.WinForms.Internal.IDockableBar)toolBar).BarEvent((DravoTec.WinForms.Internal.BarEvent)(0x02), null);

			host	= container;
			host.AddBar((DravoTec.WinForms.Internal.IDockableBar)toolBar, false);

			// Syncs the toggle item added by AddToolbarCommand, if any, with the bar's current
			// visibility.
			if (toggleCommandId != 0)
				container.Commands[toggleCommandId].Checked	= toolBar.Visible;

			// Runs after host is set so that the palette selection in UpdateCommandStates can be
			// filled in.
			UpdateCommandStates();
		}

		internal void	DetachFromContainer
		(
		)
		{
			if (host == null)
				return;

			CommandCollection	commands	=	host.Commands;
			DravoTec.WinForms.Internal.ICommandCollection	commandsVt	=	commands;
			// IgnoreDirty is raised for the removal and restored to its earlier value afterwards.
			bool	iod	=	commandsVt.IgnoreDirty;
			commandsVt.IgnoreDirty	=	true;

			Command	viewCmd	=	commands[29478];
			int	subIndex	=	viewCmd.SubCommands.IndexOf(toggleCommandId);

			if (subIndex >= 0)
				viewCmd.SubCommands.RemoveAt(subIndex);

			host.RemoveBar((DravoTec.WinForms.Internal.IDockableBar)toolBar);
			commandsVt.IgnoreDirty	= iod;

			host	= null;
			commandsVt.CommandEvent	-= new DravoTec.WinForms.Internal.CommandEventHandler(this.OnToggleCommand);

			// Reset so that a later AttachToContainer does not touch the removed command.
			toggleCommandId	= 0;
		}

		internal void	OnToggleCommand
		(
			object o,
			DravoTec.WinForms.Internal.CommandsEventArgs a
		)
		{
			// The handler receives every command of the host collection, so it acts only on a
			// plain invoke (nNotify 0) of its own id.
			if (a.nNotify == 0 && a.nID == toggleCommandId)
				toolBar.Visible	=	!toolBar.Visible;
		}

		#region Private part

		/// <summary>
		/// Returns true when the built-in handling should run. When nID2 is positive the sub-index
		/// is added to the id: FillColor with nID2 = 3 gives an event id of FillColor + 3. Ids
		/// below FirstCommand go to OnUserCommand and return false, which skips the built-in
		/// switch.
		/// </summary>
		bool	OnCommand
		(
			DravoTec.WinForms.Internal.CommandsEventArgs	args
		)
		{
			if (args.nNotify != 0)
				return true;

			int	cmdID	=	args.nID;

			if (args.nID2	> 0)
				cmdID	+=	args.nID2;

			var	e	=	new AnnotationCommandEventArgs(cmdID);

			if (args.nID	< (int)AnnCommandID.FirstCommand)
			{
				annotations.OnUserCommand(e);
				return false;
			}

			annotations.OnInternalCommand(e);

			return !e.Handled;
		}

		void	OnCommand
		(
			object o,
			DravoTec.WinForms.Internal.CommandsEventArgs	args
		)
		{
			// A null sender skips the forwarding step and goes straight to the built-in handling.
			// The switch below uses the plain nID, not the combined id.
			if (o != null && !OnCommand(args))
				return;

			var		cmdID	= (AnnCommandID)args.nID;

			switch (cmdID)
			{
			case AnnCommandID.FirstCommand:
				{
					// nID2 must be 0 to 8 to index brushTypes; 0 sets a null type.
					annotations.List.AnnotationType	= brushTypes[args.nID2];
					break;
				}

			// These ids fall through without any action in this method.
			case AnnCommandID.NewRectangle:
			case AnnCommandID.NewCircle:
			case AnnCommandID.NewArrow:
			case AnnCommandID.NewArc:
			case AnnCommandID.NewPicture:
			case AnnCommandID.NewText:
			case AnnCommandID.NewBalloon:
			case AnnCommandID.NewPolygon:
			case AnnCommandID.Attach:
			case AnnCommandID.AttachCenter:
			case AnnCommandID.AttachElastic:
			case AnnCommandID.Object:
				break;

			case AnnCommandID.FillColor:
			case AnnCommandID.BorderColor:
			{
				if (args.nNotify == 0)
					annotations.List.SetPaletteColor(args.nID2, cmdID == AnnCommandID.FillColor);
				break;
			}

			case AnnCommandID.Cut:
				{
					annotations.List.CopyToClipboard();
					annotations.List.DeleteSelected();
					annotations.OnSelectionDeleted(System.EventArgs.Empty);
					// Refreshing the states after copying lets the Paste command pick up the new
					// clipboard content.
					UpdateCommandStates();
					break;
				}

			case AnnCommandID.Copy:
				annotations.List.CopyToClipboard();
				UpdateCommandStates();
				break;

			case AnnCommandID.Paste:
				annotations.List.PasteFromClipboard();
				annotations.OnSelectionChanged(System.EventArgs.Empty);
				UpdateCommandStates();
				break;

			case AnnCommandID.BringToFront:
				annotations.List.CopySelectionToList();
				break;

			case AnnCommandID.SendToBack:
				annotations.List.CopyListToSelection();
				break;

			case AnnCommandID.Group:
				{
					annotations.List.GroupSelected();
					annotations.OnSelectionChanged(System.EventArgs.Empty);
					UpdateCommandStates();
					break;
				}

			case AnnCommandID.Ungroup:
				annotations.List.UngroupSelected();
				annotations.OnSelectionChanged(System.EventArgs.Empty);
				UpdateCommandStates();
				break;

			case AnnCommandID.FlipVertical:
				// Each flip or rotate calls ClearSelection(true) before the transform and
				// ClearSelection(false) after it.
				annotations.List.ClearSelection(true);
				annotations.List.Selection.ApplyFlag(false, -1);
				annotations.List.ClearSelection(false);
				break;

			case AnnCommandID.FlipHorizontal:
				annotations.List.ClearSelection(true);
				annotations.List.Selection.ApplyFlag(true, -1);
				annotations.List.ClearSelection(false);
				break;

			case AnnCommandID.RotateLeft:
				annotations.List.ClearSelection(true);
				annotations.List.Selection.ApplyPoint(false, System.Drawing.Point.Empty);
				annotations.List.ClearSelection(false);
				break;

			case AnnCommandID.RotateRight:
				annotations.List.ClearSelection(true);
				annotations.List.Selection.ApplyPoint(true, System.Drawing.Point.Empty);
				annotations.List.ClearSelection(false);
				break;

			case AnnCommandID.Detach:
				// The sub-index is cast to AttachMode. UpdateCommandStates checks Detach plus the
				// object's AttachedPosition, so the sub-commands follow AttachMode's numeric
				// order.
				annotations.List.Selection.AttachAll((AttachMode)args.nID2);
				break;

			case AnnCommandID.Lock:
			{
				// A checked Lock writes Editable alone and an unchecked one writes Movable |
				// Editable. UpdateCommandStates then sets Checked again whenever any selected
				// object lacks Movable.
				AnnotationFlags	flags	= barCommands[(int)AnnCommandID.Lock].Checked
											? AnnotationFlags.Editable
											: AnnotationFlags.Movable | AnnotationFlags.Editable;
				annotations.List.Selection.SetAttribute(StdAttr.Enable, 0, flags);
				UpdateCommandStates();
				break;
			}

			case AnnCommandID.Delete:
				annotations.List.DeleteSelected();
				annotations.OnSelectionDeleted(System.EventArgs.Empty);
				UpdateCommandStates();
				break;

			case AnnCommandID.BorderWidth:
				{
					switch ((int)args.nNotify)
					{
					case 0x00:
					{
						// Sub-index 0 means width 1; UpdateCommandStates writes Width - 1 back as
						// the selected index.
						annotations.List.Selection.SetAttribute(StdAttr.BorderWidth, 0, args.nID2 + 1);
						annotations.List.ClearSelection(true);
						break;
					}

					case 0x01:
					{
						args.size	= new System.Drawing.Size(5, 1);
						break;
					}
					}
					break;
				}

			case AnnCommandID.BorderStyle:
				{
					switch ((int)args.nNotify)
					{
					case 0x00:
					{
						// The sub-index is used directly as a DashStyle value, so index 0 is
						// Solid; UpdateCommandStates writes the style back the same way.
						annotations.List.Selection.SetAttribute(StdAttr.BorderStyle, 0, (System.Drawing.Drawing2D.DashStyle)args.nID2);
						annotations.List.ClearSelection(true);
						break;
					}

					case 0x01:
					{
						args.size	= new System.Drawing.Size(5, 1);
						break;
					}
					}
					break;
				}

			case AnnCommandID.ChangeFont:
			{
				try
				{
					// The first selected object must be an AnnotationText. Any exception, a failed
					// cast included, ends in the empty catch and the command does nothing.
					var		text	= (AnnotationText)annotations.List.Selection[0];

					System.Windows.Forms.FontDialog	dlg	=	new System.Windows.Forms.FontDialog();
					dlg.ShowColor	= true;
					dlg.Color		= text.TextColor;
					dlg.Font		= text.Font;

					if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						text.Font		= dlg.Font;
						text.TextColor	= dlg.Color;

						text.Refresh();
					}
				}
				catch
				{
				}

				break;
			}

			case AnnCommandID.LoadPicture:
			{
				try
				{
					var		picture	= (AnnotationPicture)annotations.List.Selection[0];

					System.Windows.Forms.OpenFileDialog	dlg	=	new System.Windows.Forms.OpenFileDialog();
					dlg.Filter	= annotations.GetLocalizedText("PictureFilter");

					if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						picture.Refresh();
						var		stream	= dlg.OpenFile();
						picture.LoadFromStream(stream);

						// In Original mode the annotation is resized to the loaded image.
						if (picture.Mode == AnnImageMode.Original)
							picture.SizeToFit();

						picture.Refresh();
					}
				}
				catch
				{
				}

				break;
			}
			}
		}

		internal void	OnMeasureItem
		(
			object o,
			DravoTec.WinForms.Internal.MeasureItemCmdEventArgs	args
		)
		{
			var		cmdID	= (AnnCommandID)args.Index;

			switch (cmdID)
			{
			case AnnCommandID.BorderWidth:
			case AnnCommandID.BorderStyle:
			{
				// Both drop-down commands get a fixed width of 90.
				args.ItemWidth	= 90;
				break;
			}
			}
		}

		internal void	OnDrawItem
		(
			object o,
			DravoTec.WinForms.Internal.DrawItemCmdEventArgs	args
		)
		{
			var		cmdID	= (AnnCommandID)args.Index;

			switch (cmdID)
			{
			case AnnCommandID.FillColor:
			case AnnCommandID.BorderColor:
			{
				DrawColorSwatch(args, cmdID);
				break;
			}

			case AnnCommandID.BorderWidth:
			case AnnCommandID.BorderStyle:
			{
				DrawBorderPreview(args, cmdID);
				break;
			}
			}
		}

		internal void	DrawColorSwatch
		(
			DravoTec.WinForms.Internal.DrawItemCmdEventArgs	args,
			AnnCommandID	cmdID
		)
		{
			System.Drawing.Rectangle	rect	=	args.Bounds;
			// A negative sub-index falls back to palette entry 0.
			int	nPalIndex	=	args.SubIndex;

			System.Drawing.Color[]	clrPal	=	host.GetPaletteColors();
			int	iClrIndex	=	nPalIndex	< 0	? 0	: nPalIndex;
			var		clr	= clrPal[iClrIndex];

			// The swatch is a square with the item's height as its side. For 20 by 20 bounds at
			// the origin, a set 4096 state bit gives the strip (2, 15, 16, 5); otherwise Inflate
			// gives (3, 3, 14, 14).
			rect.Width	= rect.Height;

			if (((int)args.State & 4096) != 0)
			{
				rect.X		+= 2;
				rect.Y		= rect.Bottom - 5;
				rect.Width	-= 4;
				rect.Height	= 5;
			}
			else
			{
				rect.Inflate(-3, -3);
			}

			var		brush	= new System.Drawing.SolidBrush(clr);
			args.Graphics.FillRectangle(brush, rect);
			args.Graphics.DrawRectangle(System.Drawing.SystemPens.ControlDark, rect);
			brush.Dispose();
		}

		internal void	DrawBorderPreview
		(
			DravoTec.WinForms.Internal.DrawItemCmdEventArgs	args,
			AnnCommandID	cmdID
		)
		{
			// Items with a negative sub-index get no preview.
			if (args.SubIndex	< 0)
				return;

			System.Drawing.Rectangle	rect	= args.Bounds;
			System.Drawing.Pen			pen;

			if (((int)args.State & 4096) != 0)
				rect.Width	= rect.Height;

			if (cmdID == AnnCommandID.BorderWidth)
			{
				// The pen width is the sub-index plus one, the same mapping that the BorderWidth
				// command applies.
				pen	= new System.Drawing.Pen(System.Drawing.Color.Black, args.SubIndex + 1);
			}
			else
			{
				pen	= new System.Drawing.Pen(System.Drawing.Color.Black, 2);
				pen.DashStyle	= (System.Drawing.Drawing2D.DashStyle)args.SubIndex;
			}

			// The line is drawn across the vertical middle and inset 2 pixels at each end; Y 10
			// with Bottom 30 gives a middle of 20.
			int	yMiddle	= (rect.Y + rect.Bottom) / 2;
			args.Graphics.DrawLine(pen, rect.X + 2, yMiddle, rect.Right - 2, yMiddle);

			pen.Dispose();
		}

		internal void	UpdateCommandStates
		(
		)
		{
			bool	haveClipboard	= false;

			try
			{
				// The clipboard is read only while EnableUI is set, and any exception leaves
				// haveClipboard false.
				if (annotations.EnableUI)
					haveClipboard	= System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(typeof(DravoTec.WinForms.Annotation.StreamRewinder));
			}
			catch
			{
			}

			int	brushIndex	= ((System.Collections.IList)brushTypes).IndexOf(annotations.List.AnnotationType);
			if (brushIndex >= 0)
				barCommands[(int)AnnCommandID.FirstCommand + brushIndex].Checked	= true;

			// allEnable ends as the intersection of every selected object's flags. For objects
			// with Movable | Editable and with Editable alone, it is Editable: enable stays true
			// and Lock is checked further down.
			AnnotationFlags	allEnable	= AnnotationFlags.Movable | AnnotationFlags.Editable;
			bool	enable	= annotations.List.HasSelection();

			if (enable)
			{
				foreach (AnnotationObject obj in annotations.List.Selection)
				{
					var	objEnable	= (AnnotationFlags)obj.GetAttribute(StdAttr.Enable, 0);
					allEnable	&= objEnable;

					if ((objEnable & AnnotationFlags.Editable) == 0)
						enable	= false;
				}
			}

			for (int i = (int)AnnCommandID.Cut; i <= (int)AnnCommandID.AttachElastic; ++i)
				barCommands[i].Enabled	= enable;

			for (int i = (int)AnnCommandID.Delete; i <= (int)AnnCommandID.LoadPicture; ++i)
				barCommands[i].Enabled	= enable;

			barCommands[(int)AnnCommandID.Delete].Enabled	= enable;

			bool	apply	=	(allEnable & AnnotationFlags.Editable) != 0;
			barCommands[(int)AnnCommandID.FillColor].Enabled	= apply;
			barCommands[(int)AnnCommandID.BorderColor].Enabled	= apply;
			barCommands[(int)AnnCommandID.Paste].Enabled		= haveClipboard;

			bool	canGroup	= annotations.List.IsMultiSelection();

			// Palette positions are synced only when there is no editable selection or just one
			// selected object: from the first object's colours when enable is set, otherwise from
			// the list defaults.
			if (!enable || !canGroup)
			{
				System.Drawing.Color	fillColor;
				System.Drawing.Color	borderColor;

				if (enable)
				{
					var		first	= annotations.List.Selection[0];
					fillColor	= first.Color;
					borderColor	= first.Border.Color;
				}
				else
				{
					fillColor	= annotations.List.DefaultFillColor;
					borderColor	= annotations.List.DefaultBorderColor;
				}

				if (host != null)
				{
					System.Drawing.Color[]	cpal	= host.GetPaletteColors();

					// Array.IndexOf uses Color equality, which also compares the named-colour
					// state, so a colour whose ARGB matches but whose name state differs is not
					// found and the index is left unchanged.
					int	colorIndex	= System.Array.IndexOf<System.Drawing.Color>(cpal, fillColor);
					if (colorIndex >= 0)
						barCommands[(int)AnnCommandID.FillColor].SubCommands.SelectedIndex	= colorIndex;

					colorIndex	= System.Array.IndexOf<System.Drawing.Color>(cpal, borderColor);
					if (colorIndex >= 0)
						barCommands[(int)AnnCommandID.BorderColor].SubCommands.SelectedIndex	= colorIndex;
				}
			}

			// The rest applies only to a selection in which every object is editable.
			if (!enable)
				return;

			bool	canUngroup	= annotations.List.CanEditSelection();
			barCommands[(int)AnnCommandID.Group].Enabled	= canGroup;
			barCommands[(int)AnnCommandID.Ungroup].Enabled	= canUngroup;
			barCommands[(int)AnnCommandID.Group].Checked	= canUngroup;
			barCommands[(int)AnnCommandID.Lock].Checked		= (allEnable & AnnotationFlags.Movable) == 0;

			// The values below are per object, so they are set only when a single object is
			// selected.
			if (!canGroup)
			{
				var		obj	= annotations.List.Selection[0];

				int	attachPos	= (int)obj.AttachedPosition;
				barCommands[(int)AnnCommandID.Detach + attachPos].Checked	= true;

				barCommands[(int)AnnCommandID.BorderWidth].SubCommands.SelectedIndex	= obj.Border.Width - 1;
				barCommands[(int)AnnCommandID.BorderStyle].SubCommands.SelectedIndex	= (int)obj.Border.Style;

				barCommands[(int)AnnCommandID.ChangeFont].Enabled		= obj is AnnotationText;
				barCommands[(int)AnnCommandID.LoadPicture].Enabled		= obj is AnnotationPicture;
			}

			((DravoTec.WinForms.Internal.ICommandCollection)barCommands).OnCommandChange(null, -1, -1, -1, -1);
		}

		internal void	ShowContextMenu
		(
			System.Drawing.Point		point,
			AnnotationDragMode	mode
		)
		{
			// The states are refreshed first so the menu reflects the current selection; host must
			// already be attached because its Window is used as the owner.
			UpdateCommandStates();

			((DravoTec.WinForms.Internal.ICommandCollection)barCommands).ShowCommandMenu(null, 28, host.Window, point,
				null, 0, null);
		}

		#endregion
	}
}
