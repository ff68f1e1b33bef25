/*
 * Builds and maintains a chart's command set and toolbars. InitializeCommands prepares the shared
 * context-menu command UI and loads the command resources into the chart's collection. FillToolBar
 * and BuildToolBar give a toolbar one of three fixed id lists. AddGalleryCommands and
 * RemoveSubCommand add or drop extension gallery commands under the command at index 27, with the
 * collection's IgnoreDirty flag set for the duration and then restored.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Resources;

namespace  DravoTec.WinForms.Internal {

	#region CommandBuilder

	internal sealed class CommandBuilder
	{
		internal static bool IsBarVisible(IDockableBar bar)
		{
			if (bar == null)
				return false;
			return bar.Visible;
		}

		internal static Command GetGalleryCommand(ICommandCollection commands, Gallery gallery)
		{
			// Gallery values map onto consecutive indices starting at 41, so a gallery whose value
			// is 1 resolves to index 41 and a value of 3 to index 43.
			return commands.GetCommandFromIndex((int)gallery - 1 + 41);
		}

		/// <summary>
		/// Creates the shared CmdUI only once; later calls keep the existing instance.
		/// </summary>
		internal static void EnsureCommandUI()
		{
			if (CommandCollection.CmdUI == null)
				CommandCollection.CmdUI = new ContextMenuCommandUI();
		}

		internal static void InitializeCommands(Chart chart, bool keyBoard, bool partial)
		{
			// The order matters: the command UI exists before any command is built, Init runs on
			// the loaded resource set, and only then is the chart repainted with its legend and
			// bitmap refreshed.
			EnsureCommandUI();
			ResourceSet	set = chart.LoadResourceSet("Tools.Commands", null);
			chart.UpdateToolBar(keyBoard);
			CommandCollection commands = chart.Commands;
			((ICommandCollection)(commands)).Init(set, 16, 29440, 30207, 29952,
				chart);
			chart.RepaintChart(RepaintFlags.RepaintLegend|RepaintFlags.UpdateBitmap);
			// Extension commands are added only when the chart has extensions to serialize and
			// this is not a partial initialisation.
			if (chart.ShouldSerializeExtensions() && !partial)
				chart.Extensions.InitializeCommands(commands);
		}

		internal static void FillToolBar(ICommandCollection commands, IToolBar tool, bool keyBoard, bool file)
		{
			int[]	CommandList;

			// The keyboard list takes precedence, so the file flag is only consulted when keyBoard
			// is false; the file list differs from the default one only in its final entries.
			if (keyBoard)
			{
				CommandList = new int[]{29470, 29457, 29471, 29458, 29472};
			}
			else if (!file)
			{
				CommandList = new int[]{29513, 29457, 29443, -1,
											29467, 29517, 29518, -1,
											29445, 29521, 29519, 29520, 29447, -1,
											29522, 29466, 29453, 29456, 29448, -1,
											29449};
			}
			else
			{
				CommandList = new int[]{29513, 29457, 29443, -1,
											29467, 29517, 29518, -1,
											29445, 29521, 29519, 29520, 29447, -1,
											29522, 29466, 29453, 29456, 29553};
			}
			// Commands is set before Init so the toolbar has the collection in place when it
			// receives the id list.
			tool.Commands = commands;
			tool.Init(CommandList);
		}

		internal static void BuildToolBar(ICommandCollection commands, IToolBar tool, bool keyBoard, bool file)
		{
			// Filling only an empty toolbar means repeated calls do not add the same items twice;
			// a null toolbar is ignored.
			if (tool != null && !tool.HasItems)
				FillToolBar(commands, tool, keyBoard, file);
		}

		internal static void AddGalleryCommands(Chart chart, IGalleryType g)
		{
			string[]	strings;
			int			numTypes;
			Bitmap		extensionBm  = (Bitmap)g.GetAttr(0, GalleryAttribute.GalleryBitmap, 0, null);

			// A gallery type without a bitmap adds no commands at all.
			if (extensionBm == null)
				return;

			strings = (string[])g.GetAttr(0, GalleryAttribute.GalleryStrings, 0, null);
			numTypes  = (int)g.GetAttr(0, GalleryAttribute.NumTypes, 0, null);

			CommandCollection	commandsCollection = chart.Commands;
			ICommandCollection	commands = commandsCollection;
			bool preDefault = commands.IgnoreDirty;

			commands.IgnoreDirty = true;

			// The bitmap is appended to the image list before being disposed; AppendImage returns
			// the first image index used by the new sub-commands.
			int index = commandsCollection.AppendImage(extensionBm);
			string title = (string)extensionBm.Tag;
			extensionBm.Dispose();
			Command commandExt = commands.GetCommandFromIndex(27);
			// For example, with numTypes 3 and reserved id 500, commands 500, 501 and 502 are
			// created with image indices index, index+1 and index+2, each registered with the
			// gallery at positions 0, 1 and 2.
			int commandIndex = commands.ReserveCommands(numTypes);
			int[] extCommands = new int[numTypes];

			for (int i=0; i<numTypes; i++)
			{
				Command	commandSub = new Command(commandIndex);
				commandsCollection.Add (commandSub);
				commandSub.ImageIndex = index++;
				commandSub.Text = strings[i];
				chart.Extensions.RegisterGallery(commandIndex, g, i);
				extCommands[i] = commandIndex;
				++commandIndex;
			}

			// All new ids are attached to command 27 in one call after the loop.
			commandExt.SubCommands.AddRange(extCommands);
			commands.IgnoreDirty = preDefault;
		}

		internal static void RemoveSubCommand(Chart chart, int index)
		{
			CommandCollection	commandsCollection = chart.Commands;
			ICommandCollection	commands = commandsCollection;
			bool preDefault = commands.IgnoreDirty;

			commands.IgnoreDirty = true;
			Command	commandExt = commands.GetCommandFromIndex(27);
			// The id is removed from command 27's sub-commands only if it is listed there, but the
			// command itself is removed from the collection in either case.
			int	ind = commandExt.SubCommands.IndexOf (index);
			if (ind >= 0)
				commandExt.SubCommands.RemoveAt(ind);
			commands.Remove(index);
			commands.IgnoreDirty = preDefault;
		}
	}

	#endregion
}
