/*
 * Drives the annotation extension against real charts. Objects are added to an Annotations list
 * bound to a chart, the chart is painted or shown, and pixels are counted or averaged by colour to
 * find where each object landed. Other tests send mouse and keyboard input to the extension's
 * IMouseX and IKeyboardX interfaces or through the chart's own window handlers, and raise commands
 * through ICommandCollection. The rest save and load objects with the chart's persisters or with
 * Export and Import. Each test builds and disposes its own chart, and the private helpers keep no
 * state, so tests share nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;
using Xunit;

/// <summary>
/// The annotation extension on a real chart: objects painted where they are put, anchored to data,
/// its command table and toolbar, and its objects saved with the chart.
/// </summary>
public class AnnotationTests
{
	// Pixels of the colour inside the rectangle.
	private static int Count(Bitmap bitmap, Rectangle r, Color colour)
	{
		// Pixels are matched by exact ARGB, so blended edge pixels of a shape are not counted; the
		// rectangle must lie inside the bitmap, since GetPixel throws for coordinates outside it.
		int n = 0;
		for (int x = r.Left; x < r.Right; x++)
			for (int y = r.Top; y < r.Bottom; y++)
				if (bitmap.GetPixel(x, y).ToArgb() == colour.ToArgb())
					n++;
		return n;
	}

	[Fact]
	public void AddedObjectsArePaintedAtTheirPlace()
	{
		using (Chart chart = Charts.New())
		{
			// Every test binds the extension by setting Chart; the objects then added to List are
			// what the chart paints and what the mouse and commands act on.
			Annotations annotations = new Annotations { Chart = chart };
			// The picture is filled solid magenta so the AnnotationPicture can be found by colour;
			// Magenta is fifth in colours below, matching the picture's slot in objects.
			Bitmap picture = new Bitmap(30, 30);
			using (Graphics g = Graphics.FromImage(picture))
				g.Clear(Color.Magenta);
			// The arrow and the arc get no fill colour here; they are found by their 5 pixel
			// borders, purple and brown.
			AnnotationArrow arrow = new AnnotationArrow { Left = 200, Top = 100, Width = 60, Height = 60 };
			arrow.Border.Color = Color.Purple;
			arrow.Border.Width = 5;
			AnnotationArc arc = new AnnotationArc { Left = 180, Top = 180, Width = 60, Height = 60 };
			arc.Border.Color = Color.Brown;
			arc.Border.Width = 5;
			// Order matters: objects[i] is checked against colours[i] in the loop below, so a new
			// object needs its colour at the same index. The group's two cyan rectangles are
			// checked together against the group's bounds.
			var objects = new AnnotationObject[]
			{
				new AnnotationRectangle { Left = 20, Top = 20, Width = 40, Height = 30, Color = Color.Red },
				new AnnotationCircle { Left = 80, Top = 20, Width = 40, Height = 40, Color = Color.Blue },
				new AnnotationPolygon(new[] { new Point(140, 20), new Point(190, 20), new Point(190, 60), new Point(140, 60) }) { Color = Color.Lime },
				new AnnotationBalloon { Left = 220, Top = 20, Width = 60, Height = 40, Color = Color.Yellow },
				new AnnotationPicture(picture) { Left = 100, Top = 180, Width = 30, Height = 30 },
				new AnnotationText("Text") { Left = 100, Top = 100, Width = 60, Height = 30, Color = Color.Orange },
				new AnnotationGroup(new AnnotationObject[]
				{
					new AnnotationRectangle { Left = 20, Top = 100, Width = 30, Height = 30, Color = Color.Cyan },
					new AnnotationRectangle { Left = 20, Top = 140, Width = 30, Height = 30, Color = Color.Cyan },
				}),
				arrow,
				arc,
			};
			var colours = new[] { Color.Red, Color.Blue, Color.Lime, Color.Yellow, Color.Magenta, Color.Orange, Color.Cyan, Color.Purple, Color.Brown };
			foreach (AnnotationObject o in objects)
				annotations.List.Add(o);
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				// Each object is looked for inside its own ObjectBounds; more than 10 pixels of
				// its colour counts as painted there, which leaves room for thin borders and
				// shapes that do not fill their box.
				for (int i = 0; i < objects.Length; i++)
				{
					Rectangle bounds = objects[i].ObjectBounds;
					Assert.True(Count(bitmap, bounds, colours[i]) > 10, objects[i].GetType().Name + " " + bounds);
				}
			}
		}
		using (Chart chart = Charts.New())
		{
			// A balloon's arrow leaves from inside its tail corner, here the top left one, and
			// runs up to the point it marks above that corner.
			Annotations annotations = new Annotations { Chart = chart };
			AnnotationBalloon balloon = new AnnotationBalloon { Left = 250, Top = 180, Width = 100, Height = 50, UseArrow = true, ArrowX = 250, ArrowY = 40 };
			balloon.Border.Color = Color.Navy;
			balloon.Border.Width = 3;
			annotations.List.Add(balloon);
			// The probe, x 240 to 265 and y 80 to 140, lies on the stretch between the arrow point
			// at y 40 and the balloon's top at 180, around x 250, so navy there can only come from
			// the arrow.
			using (Bitmap bitmap = Charts.Paint(chart))
				Assert.True(Count(bitmap, new Rectangle(240, 80, 25, 60), Color.Navy) > 10);
		}
	}

	// The middle of the pixels painted in the colour, or an empty point when there are none.
	private static Point Centre(Bitmap bitmap, Color colour)
	{
		// Coordinates are averaged with integer division, so the centre is truncated: pixels at x
		// 10 and 13 give 11. Callers read Point.Empty as "colour not found", which the export test
		// checks for.
		int n = 0, sx = 0, sy = 0;
		for (int x = 0; x < bitmap.Width; x++)
			for (int y = 0; y < bitmap.Height; y++)
				if (bitmap.GetPixel(x, y).ToArgb() == colour.ToArgb())
				{
					n++; sx += x; sy += y;
				}
		return n == 0 ? Point.Empty : new Point(sx / n, sy / n);
	}

	// Gives the chart one series of three points at 10 on a 0 to 100 axis, and annotations.
	private static Annotations Annotate(Chart chart)
	{
		// Fixing Min and Max at 0 and 100 pins the Y scale, so an attached value has a known
		// place: 0 at the bottom of the axis and 50 halfway up, whatever the chart's size.
		chart.Data.Series = 1;
		chart.Data.Points = 3;
		for (int point = 0; point < 3; point++)
			chart.Data[0, point] = 10;
		chart.AxisY.Min = 0;
		chart.AxisY.Max = 100;
		// The returned extension is already bound to the chart; callers add their objects to its
		// List.
		return new Annotations { Chart = chart };
	}

	// How far apart objects attached to values 0 and 50 of the second point are painted, on a
	// chart of the size given.
	private static int AttachedDistance(Size size)
	{
		using (Chart chart = Charts.New())
		{
			// The same size is set on the chart and passed to Paint, so the layout and the bitmap
			// agree.
			chart.Size = size;
			Annotations annotations = Annotate(chart);
			AnnotationRectangle zero = new AnnotationRectangle { Width = 10, Height = 10, Color = Color.Red };
			AnnotationRectangle fifty = new AnnotationRectangle { Width = 10, Height = 10, Color = Color.Blue };
			annotations.List.Add(zero);
			annotations.List.Add(fifty);
			// Neither square gets Left or Top; both take their place from Attach, to the same
			// point at different values, so only the value axis separates them.
			zero.Attach(2, 0);
			fifty.Attach(2, 50);
			using (Bitmap bitmap = Charts.Paint(chart, size.Width, size.Height))
			{
				// With one coordinate equal, the two centres lie on a line along the value axis,
				// whichever way that axis runs, and the sum of the two differences is just the
				// distance along it: centres (150, 180) and (150, 110) give 70.
				Point z = Centre(bitmap, Color.Red), f = Centre(bitmap, Color.Blue);
				Assert.True(z.X == f.X || z.Y == f.Y, z + " " + f);
				return Math.Abs(f.X - z.X) + Math.Abs(f.Y - z.Y);
			}
		}
	}

	[Fact]
	public void AttachedObjectsMoveWithTheScale()
	{
		// A larger chart spreads the axis over more pixels and the attached objects follow it.
		int small = AttachedDistance(new Size(300, 200));
		// Doubling both dimensions should roughly double the span. The test asks only for more
		// than one and a half times: with small = 60, large must exceed 60 * 3 / 2 = 90. small >
		// 20 rules out the two squares being painted on top of each other.
		int large = AttachedDistance(new Size(600, 400));
		Assert.True(small > 20, small.ToString());
		Assert.True(large > small * 3 / 2, small + " " + large);
	}

	[Fact]
	public void CommandTableAndToolbarLoadAndCommandsDriveTheAnnotations()
	{
		using (Chart chart = Charts.New())
		{
			Annotations annotations = new Annotations { EnableUI = true, Chart = chart };
			CommandCollection commands = annotations.Commands;
			// The count, text and image index pin the loaded command table exactly, so any edit of
			// that table has to be matched here.
			Assert.Equal(33, commands.Count);
			Assert.Equal("Text", commands[(int)AnnCommandID.NewText].Text);
			Assert.Equal(6, commands[(int)AnnCommandID.NewText].ImageIndex);
			Assert.Contains((int)AnnCommandID.Cut, commands[(int)AnnCommandID.Object].SubCommands.Cast<int>());
			Assert.True(((IToolBar)annotations.ToolBar).HasItems);

			// The chart's Toolbars menu gets a toggle that shows the annotation toolbar.
#pragma warning disable 0612
			Command toolbars = chart.Commands[29478];
			// The toggle is taken as the last sub-command, so the test expects the annotation
			// entry to be appended after the menu's other entries.
			int toggle = toolbars.SubCommands.Cast<int>().Last();
			Assert.Equal("Annotation Toolbar", chart.Commands[toggle].Text);
#pragma warning restore 0612

			// A tool picks what a click creates, unless an InternalCommand handler handles it.
			var seen = new List<int>();
			// The handler records every id it sees and marks only FirstCommand + 7 as handled.
			// FirstCommand + 3 passes through and sets NewObjectType to the arrow. The handled + 7
			// leaves it unchanged, which is why the arrow type is asserted again afterwards.
			annotations.InternalCommand += (sender, e) => { seen.Add(e.CommandId); e.Handled = e.CommandId == (int)AnnCommandID.FirstCommand + 7; };
			ICommandCollection bar = commands;
			// Commands are raised through ICommandCollection, as a toolbar or menu click raises
			// them.
			bar.OnCommandEvent(new CommandsEventArgs((int)AnnCommandID.FirstCommand, 3));
			Assert.Equal(typeof(AnnotationArrow), annotations.NewObjectType);
			bar.OnCommandEvent(new CommandsEventArgs((int)AnnCommandID.FirstCommand, 7));
			Assert.Equal(typeof(AnnotationArrow), annotations.NewObjectType);
			// Both ids reach the handler in the order raised, whether handled or not.
			Assert.Equal(new[] { (int)AnnCommandID.FirstCommand + 3, (int)AnnCommandID.FirstCommand + 7 }, seen);
		}
	}

	[Fact]
	public void AnnotationsAreSavedAndLoadedWithTheChartExtensions()
	{
		// Written and read as the chart writes and reads its "Extensions" entry.
		MemoryStream stream = new MemoryStream();
		using (Chart chart = Charts.New())
		{
			Annotations annotations = new Annotations { Chart = chart };
			annotations.List.Add(new AnnotationRectangle { Left = 40, Top = 40, Width = 60, Height = 40, Color = Color.Red });
			annotations.List.Add(new AnnotationText("Note") { Left = 200, Top = 150, Width = 60, Height = 20 });
			// The writer is started on the chart with a format tag and the chart's FileContents,
			// and then only the Extensions collection is serialized. The reader below has to
			// repeat Start and FileContents with the same values to read it back.
			CompactPersister writer = new CompactPersister(stream);
			((IPersistBase)writer).Start(chart, "CFX7", 0);
			writer.FileContents = (int)chart.FileContents;
			((IPersistBase)writer).Serialize("Extensions", chart.Extensions, "ExtensionCollection", ObjFlags.Default);
			// The stream is not disposed with the writer's chart; it outlives the first chart and
			// is read by the second.
			writer.Dispose();
		}
		using (Chart chart = Charts.New())
		{
			// Writing left the position at the end of the stream, so it is rewound before reading.
			stream.Position = 0;
			BinaryPersistReader reader = new BinaryPersistReader(stream);
			Assert.True(((IPersistBase)reader).Start(chart, "CFX7", 0));
			reader.FileContents = (int)chart.FileContents;
			ExtensionCollection extensions = (ExtensionCollection)((IPersistBase)reader).Serialize("Extensions", chart.Extensions, "ExtensionCollection", ObjFlags.Default);
			Annotations loaded = (Annotations)extensions.Find(typeof(Annotations));
			Assert.Equal(2, loaded.List.Count);
			Assert.Equal("Note", ((AnnotationText)loaded.List[1]).Text);
			// Chart is assigned before painting so the loaded objects draw on this chart.
			loaded.Chart = chart;
			// Pixel (70, 60) lies inside the saved red rectangle, which spans x 40 to 100 and y 40
			// to 80.
			using (Bitmap bitmap = Charts.Paint(chart))
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(70, 60).ToArgb());
		}
	}

	[Fact]
	public void MouseCreatesMovesAndDeletesObjects()
	{
		using (Chart chart = Charts.New())
		{
			Annotations annotations = new Annotations { Chart = chart, EnableUI = true };
			var events = new List<string>();
			annotations.ObjectCreated += (s, e) => events.Add("Created " + e.Object.GetType().Name);
			annotations.SelectionChanged += (s, e) => events.Add("SelectionChanged");
			annotations.SelectionDeleted += (s, e) => events.Add("SelectionDeleted");
			// The extension is driven directly through its mouse interface, not through a window.
			IMouseX mouse = annotations;

			// A drag with a new object type creates the object over the dragged rectangle.
			annotations.DefaultFillColor = Color.Yellow;
			annotations.NewObjectType = typeof(AnnotationRectangle);
			// Dragged from (50, 50) to (120, 100), the new object is 70 wide and 50 high.
			// NewObjectType is cleared afterwards, so the next drag acts on the object instead of
			// creating another.
			mouse.MouseDown(new MouseEventArgs(MouseButtons.Left, 1, 50, 50, 0));
			mouse.MouseMove(new MouseEventArgs(MouseButtons.Left, 0, 120, 100, 0));
			mouse.MouseUp(new MouseEventArgs(MouseButtons.Left, 1, 120, 100, 0));
			Assert.Equal(1, annotations.List.Count);
			AnnotationObject created = annotations.List[0];
			Assert.Equal(new Rectangle(50, 50, 70, 50), created.ObjectBounds);
			Assert.Null(annotations.NewObjectType);

			// A drag from inside it moves it.
			mouse.MouseMove(new MouseEventArgs(MouseButtons.None, 0, 80, 70, 0));
			// The press at (80, 70) is inside the created rectangle, which spans 50 to 120 by 50
			// to 100, and is preceded by a buttonless move there, as a real mouse gives.
			mouse.MouseDown(new MouseEventArgs(MouseButtons.Left, 1, 80, 70, 0));
			mouse.MouseMove(new MouseEventArgs(MouseButtons.Left, 0, 100, 90, 0));
			mouse.MouseUp(new MouseEventArgs(MouseButtons.Left, 1, 100, 90, 0));
			// A drag of (+20, +20) moves Left and Top from 50 to 70 and keeps the size.
			Assert.Equal(new Rectangle(70, 70, 70, 50), created.ObjectBounds);

			// Delete removes the selection.
			Assert.True(((IKeyboardX)annotations).KeyDown(new KeyEventArgs(Keys.Delete)));
			Assert.Equal(0, annotations.List.Count);
			// Two SelectionChanged events arrive between the creation and the deletion.
			Assert.Equal(new[] { "Created AnnotationRectangle", "SelectionChanged", "SelectionChanged", "SelectionDeleted" }, events);
		}
	}

	// A press at from, a drag to to and a release, through the chart's own mouse handlers.
	private static void Drag(Chart chart, Point from, Point to)
	{
		// The argument sets pair up with the handler names by index: a buttonless move to from, a
		// press there, a move to to with the button down, and a release there. Charts.Raise calls
		// each handler on the chart's DrawWindow.
		var args = new[] { new MouseEventArgs(MouseButtons.None, 0, from.X, from.Y, 0), new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0), new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0), new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0) };
		var handlers = new[] { "OnMouseMove", "OnMouseDown", "OnMouseMove", "OnMouseUp" };
		for (int i = 0; i < 4; i++)
			Charts.Raise(chart.DrawWindow, handlers[i], args[i]);
	}

	[Fact]
	public void APressAndDragMovesAnUnselectedShape()
	{
		using (Chart chart = Charts.New())
		using (Form form = Charts.Show(chart))
		{
			Annotations annotations = new Annotations { Chart = chart, EnableUI = true };
			annotations.List.Add(new AnnotationRectangle { Left = 40, Top = 40, Width = 60, Height = 40, Color = Color.Red });
			annotations.List.Add(new AnnotationCircle { Left = 150, Top = 40, Width = 40, Height = 40, Color = Color.Blue });
			// The circle spans 150 to 190 by 40 to 80, so (170, 60) is its centre. A drag of (+30,
			// +100) puts the centre at (200, 160), which must be blue, while the old centre must
			// not be. The rectangle at (70, 60) must stay red, since only the pressed shape moves.
			Drag(chart, new Point(170, 60), new Point(200, 160));
			using (Bitmap screen = Charts.Screen(chart))
			{
				Assert.Equal(Color.Blue.ToArgb(), screen.GetPixel(200, 160).ToArgb());
				Assert.NotEqual(Color.Blue.ToArgb(), screen.GetPixel(170, 60).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(70, 60).ToArgb());
			}
		}
	}

	[Fact]
	public void ATextMovesByItsFrameAndAClickInItsTextOpensItsEditor()
	{
		using (Chart chart = Charts.New())
		using (Form form = Charts.Show(chart))
		{
			Annotations annotations = new Annotations { Chart = chart, EnableUI = true };
			AnnotationText text = new AnnotationText("Note") { Left = 40, Top = 40, Width = 80, Height = 30, Color = Color.Orange };
			annotations.List.Add(text);
			// A press just outside its edge grabs the frame.
			Drag(chart, new Point(38, 55), new Point(138, 155));
			// (38, 55) is two pixels left of the text's left edge at 40; moved by (+100, +100),
			// Left and Top go from 40 to 140.
			Assert.Equal(new Rectangle(140, 140, 80, 30), text.ObjectBounds);
			// A press and release at one point, (180, 155), inside the moved text at 140 to 220 by
			// 140 to 170, is a click. It must open exactly one TextBox on the DrawWindow, holding
			// the text and covering the clicked point.
			Drag(chart, new Point(180, 155), new Point(180, 155));
			TextBox editor = chart.DrawWindow.Controls.OfType<TextBox>().Single();
			Assert.True(editor.Visible);
			Assert.Equal("Note", editor.Text);
			Assert.True(editor.Bounds.Contains(180, 155), editor.Bounds.ToString());
		}
	}

	[Fact]
	public void OnScreenAClickOnAnAnnotationToolbarButtonPicksItsTool()
	{
		using (Chart chart = Charts.New())
		using (Form form = Charts.Show(chart))
		{
			Annotations annotations = new Annotations { EnableUI = true, Chart = chart };
			annotations.ToolBar.Visible = true;
			var bar = (Control)((IDockableBar)annotations.ToolBar).Control;
			// Pending window messages are handled before the item bounds are read. The click goes
			// to the middle of the item for FirstCommand + 3, the id that picked the arrow in the
			// command test.
			Application.DoEvents();
			Rectangle arrow = annotations.ToolBar.Cast<ToolBarItem>().Single(item => item.CommandId == (int)AnnCommandID.FirstCommand + 3).bounds;
			Charts.Click(bar, new Point(arrow.X + arrow.Width / 2, arrow.Y + arrow.Height / 2));
			Assert.Equal(typeof(AnnotationArrow), annotations.NewObjectType);
			form.Close();
		}
	}

	[Fact]
	public void CopiedObjectsArePastedBesideTheirOriginals()
	{
		using (Chart chart = Charts.New())
		{
			Annotations annotations = new Annotations { Chart = chart, EnableUI = true };
			annotations.List.Add(new AnnotationRectangle { Left = 40, Top = 40, Width = 60, Height = 40, Color = Color.Red });
			IMouseX mouse = annotations;
			// A buttonless move, a press and a release at (60, 60), inside the rectangle, select
			// it before the copy.
			mouse.MouseMove(new MouseEventArgs(MouseButtons.None, 0, 60, 60, 0));
			mouse.MouseDown(new MouseEventArgs(MouseButtons.Left, 1, 60, 60, 0));
			mouse.MouseUp(new MouseEventArgs(MouseButtons.Left, 1, 60, 60, 0));

			IKeyboardX keyboard = annotations;
			keyboard.KeyDown(new KeyEventArgs(Keys.Control | Keys.C));
			keyboard.KeyDown(new KeyEventArgs(Keys.Control | Keys.V));

			Assert.Equal(2, annotations.List.Count);
			// The pasted copy is appended after the original, 10 pixels further right and down,
			// from (40, 40) to (50, 50), with the same size.
			Assert.Equal(new Rectangle(50, 50, 60, 40), annotations.List[1].ObjectBounds);
		}
	}

	[Fact]
	public void TheChartsToolbarToggleShowsAndHidesTheAnnotationToolbar()
	{
		using (Chart chart = Charts.New())
		{
			Annotations annotations = new Annotations { EnableUI = true, Chart = chart };
#pragma warning disable 0612
			// The toggle is found as in the command test, as the last sub-command of that menu.
			int toggle = chart.Commands[29478].SubCommands.Cast<int>().Last();
#pragma warning restore 0612
			ICommandCollection commands = chart.Commands;
			Assert.False(annotations.ToolBar.Visible);

			// Clicked as the chart's menu raises its commands.
			commands.OnCommandEvent(new CommandsEventArgs(toggle, 0));
			Assert.True(annotations.ToolBar.Visible);
			// The chart paints the shown bar above it: its colour buttons hold the palette's first colour.
			using (Bitmap bitmap = Charts.Paint(chart))
			using (Bitmap top = bitmap.Clone(new Rectangle(0, 0, 400, 30), bitmap.PixelFormat))
				Assert.True(Charts.Count(top, Charts.Blue) > 100);
			// Raising the same toggle a second time hides the bar again.
			commands.OnCommandEvent(new CommandsEventArgs(toggle, 0));
			Assert.False(annotations.ToolBar.Visible);
			using (Bitmap bitmap = Charts.Paint(chart))
				Assert.NotEqual(Color.White.ToArgb(), bitmap.GetPixel(200, 20).ToArgb());
		}
	}

	// A chart with a rectangle, a text, a triangle, a group of two circles and a circle attached to
	// the value 40 of the third point.
	private static Chart Annotated()
	{
		// Each shape has its own colour so the export test can find its centre; the group's
		// children are cyan and magenta, and the attached circle is blue.
		Chart chart = Charts.New();
		Annotations annotations = Annotate(chart);
		annotations.List.Add(new AnnotationRectangle { Left = 40, Top = 40, Width = 60, Height = 40, Color = Color.Red });
		annotations.List.Add(new AnnotationText("Text") { Left = 120, Top = 40, Width = 60, Height = 30, Color = Color.Orange });
		annotations.List.Add(new AnnotationPolygon(new[] { new Point(200, 20), new Point(260, 20), new Point(230, 70) }) { Color = Color.Lime });
		annotations.List.Add(new AnnotationGroup(new AnnotationObject[]
		{
			new AnnotationCircle { Left = 40, Top = 120, Width = 40, Height = 40, Color = Color.Cyan },
			new AnnotationCircle { Left = 100, Top = 120, Width = 40, Height = 40, Color = Color.Magenta },
		}));
		// The attached circle has only a size; its place comes from Attach(2, 40) on the fixed 0
		// to 100 axis set by Annotate.
		AnnotationCircle attached = new AnnotationCircle { Width = 20, Height = 20, Color = Color.Blue };
		annotations.List.Add(attached);
		attached.Attach(2, 40);
		// The chart is returned undisposed; the caller owns it.
		return chart;
	}

	[Theory]
	[InlineData(FileFormat.Xml)]
	[InlineData(FileFormat.Binary)]
	public void AnnotationsAreExportedAndImportedWithTheChart(FileFormat format)
	{
		MemoryStream stream = new MemoryStream();
		// One colour per shape in Annotated, with the group's two children counted separately, so
		// six centres are compared.
		var colours = new[] { Color.Red, Color.Orange, Color.Lime, Color.Cyan, Color.Magenta, Color.Blue };
		Point[] saved;
		using (Chart chart = Annotated())
		using (Form form = Charts.Show(chart))
		using (Bitmap screen = Charts.Screen(chart))
		{
			// Centres are taken from the shown chart's screen image before the export.
			saved = colours.Select(c => Centre(screen, c)).ToArray();
			chart.Export(format, stream);
		}
		// The same data and scale (XML keeps the settings, not the data), with the objects taken away.
		using (Chart chart = Annotated())
		{
			((Annotations)chart.Extensions.Find(typeof(Annotations))).List.Clear();
			// Import reads from a fresh MemoryStream over the written bytes, which starts at
			// position zero without rewinding.
			chart.Import(format, new MemoryStream(stream.ToArray()));
			Annotations loaded = (Annotations)chart.Extensions.Find(typeof(Annotations));
			Assert.Same(chart, loaded.Chart);
			// Import refills the cleared list: five top-level objects, with the polygon keeping
			// its three vertices and the group its two children.
			Assert.Equal(5, loaded.List.Count);
			Assert.Equal(3, ((AnnotationPolygon)loaded.List[2]).Vertices.Count);
			Assert.Equal(2, ((AnnotationGroup)loaded.List[3]).List.Count);
			using (Form form = Charts.Show(chart))
			using (Bitmap screen = Charts.Screen(chart))
				Assert.Equal(saved, colours.Select(c => Centre(screen, c)).ToArray());
			// No colour may be missing, or a shape absent on both sides would still compare equal
			// as Point.Empty.
			Assert.DoesNotContain(Point.Empty, saved);
		}
	}
}
