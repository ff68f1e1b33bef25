using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Resources;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using Xunit;

/// <summary>
/// The chart's command table as CommandCollection.Init and Merge read it, the commands saved with
/// a chart, and the helpers the persisters resolve saved names with.
/// </summary>
public class ChartCommandTests
{
	// A command table: the record count, then per record style, state, glyph, sub-command count
	// and the sub-commands' record indexes (-1 a separator).
	private static byte[] Table(params int[][] records)
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(records.Length);
		foreach (int[] record in records)
			foreach (int value in record)
				writer.Write(value);
		return stream.ToArray();
	}

	private static ResourceSet Resources(byte[] table, string[] texts, int glyphs)
	{
		MemoryStream stream = new MemoryStream();
		ResourceWriter writer = new ResourceWriter(stream);
		writer.AddResource("Commands", table);
		for (int i = 0; i < texts.Length; i++)
			writer.AddResource(i.ToString(), texts[i]);
		writer.AddResource("Image", new Bitmap(16 * glyphs, 16));
		writer.Generate();
		stream.Position = 0;
		return new ResourceSet(stream);
	}

	private static readonly ResourceSet ChartTable = Resources(Table(
		new[] { 0, 0, 0, 0 },
		new[] { (int)CommandStyles.Selector, 0, 1, 3, 2, -1, 3 },
		new[] { 0, (int)CommandStates.Unavailable, -1, 0 },
		new[] { 0, 0, 2, 0 },
		new[] { (int)CommandStyles.VirtualList, 0, -1, 3, 0, 1, 2 }), new[] { "Zero", "Pick", "Two", "Three", "List" }, 3);

	private static CommandCollection LoadChartTable()
	{
		CommandCollection commands = new CommandCollection();
		((ICommandCollection)commands).Init(ChartTable, 16, 29440, 30207, 29952, null);
		return commands;
	}

	[Fact]
	public void TableRecordsBecomeCommandsInAnyOrderAndMergedTablesTakeReservedIds()
	{
		CommandCollection commands = LoadChartTable();
		ICommandCollection collection = commands;
		Assert.Equal(5, commands.Count);

		// Records are read lazily, later ones first here.
		Command two = commands[29442];
		Assert.Equal("Two", two.Text);
		Assert.False(two.Enabled);
		Assert.Equal(-1, two.ImageIndex);
		Command pick = collection.GetCommandFromIndex(1);
		Assert.Equal(29441, pick.ID);
		Assert.Equal(1, pick.ImageIndex);
		Assert.Equal(new[] { 29442, -1, 29443 }, ToArray(pick.SubCommands));
		Assert.Equal("Zero", collection.GetCommandFromIndex(0).Text);
		// A virtual list's entries are item positions, not records.
		Assert.Equal(new[] { 0, 1, 2 }, ToArray(commands[29444].SubCommands));

		// An add-on table: its records get the reserved ids, its glyphs follow the chart's three,
		// and a selector's items get the selector's slot as parent.
		int first = collection.Merge(Resources(Table(
			new[] { (int)CommandStyles.Selector, 0, 0, 1, 1 },
			new[] { 0, 0, 1, 0 }), new[] { "AddA", "AddB" }, 2), 2);
		Assert.Equal(29952, first);
		Command a = commands[first], b = commands[first + 1];
		Assert.Equal("AddA", a.Text);
		Assert.Equal(3, a.ImageIndex);
		Assert.Equal(new[] { first + 1 }, ToArray(a.SubCommands));
		Assert.Equal(4, b.ImageIndex);
		Assert.Equal(5, ((ICommand)b).ParentIndex);
	}

	[Fact]
	public void ChangedCommandsAreSavedWithTheChartAndOthersAreNot()
	{
		CommandCollection commands = LoadChartTable();
		Command user = new Command(30000);
		commands.Add(user);
		user.Text = "User";
		user.SubCommands.Add(29441);
		// State changes alone do not mark a command to be saved.
		commands[29440].Checked = true;

		MemoryStream stream = new MemoryStream();
		CompactPersister writer = new CompactPersister(stream);
		((IPersistBase)writer).Start(commands, "CFX7", 0);
		((IPersistable)commands).Serialize(true, writer);
		writer.Dispose();

		CommandCollection loaded = LoadChartTable();
		stream.Position = 0;
		BinaryPersistReader reader = new BinaryPersistReader(stream);
		Assert.True(((IPersistBase)reader).Start(loaded, "CFX7", 0));
		((IPersistable)loaded).Serialize(false, reader);

		Command restored = loaded[30000];
		Assert.Equal("User", restored.Text);
		Assert.Equal(new[] { 29441 }, ToArray(restored.SubCommands));
		Assert.False(loaded[29440].Checked);
	}

	[Fact]
	public void SavedAssemblyNamesOfTheChartAndItsAddOnsResolveToTheChartAssembly()
	{
		string own = typeof(Chart).Assembly.FullName;
		Assert.Equal(own, AssemblyNameFormatter.Format("DravoTec.WinForms.Maps, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"));
		Assert.Equal(own, AssemblyNameFormatter.Format("DravoTec.WinForms, Version=6.2.0.0, Culture=neutral, PublicKeyToken=null"));
		// Other assemblies, lookalike names and names without a version are kept.
		Assert.Equal("DravoTec.WinFormsX, Version=1.0.0.0", AssemblyNameFormatter.Format("DravoTec.WinFormsX, Version=1.0.0.0"));
		Assert.Equal("DravoTec.WinForms.Res", AssemblyNameFormatter.Format("DravoTec.WinForms.Res"));
		Assert.Same(typeof(Bitmap).Assembly, AssemblyNameFormatter.LoadAssembly("System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", true));
	}

	[Fact]
	public void ResettingReadsDefaultsAndResetsNestedObjects()
	{
		PersistContext reset = new PersistContext(PersFlags.None);
		reset.SetContentMask(0xFFFFF);
		IPersistBase store = reset;
		int width = 5;
		Assert.False(store.Serialize("Width", ref width, 1));
		Assert.Equal(1, width);
		Assert.Equal(0xFFFFF, store.FileContents);

		Command command = new Command(30001);
		command.SubCommands.Add(29441);
		Assert.Same(command, store.Serialize("Command", command, null, ObjFlags.None));
		Assert.Equal(0, command.ID);
		Assert.Equal(-1, command.ImageIndex);
	}

	private static int[] ToArray(IEnumerable ids)
	{
		ArrayList list = new ArrayList();
		foreach (int id in ids)
			list.Add(id);
		return (int[])list.ToArray(typeof(int));
	}
}
