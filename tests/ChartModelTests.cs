using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using Xunit;

/// <summary>
/// The chart's attribute, label and data-source model classes, used as the chart uses them.
/// </summary>
public class ChartModelTests
{
	[Fact]
	public void PointOverridesApplyOverChartDefaultsMostSpecificLast()
	{
		var chartWide = new AttributesBase();
		var points = new PointAttributesCollection(null);
		// Series -1 sets point 2 of every series. The entry for series 1 then overrides it.
		points[-1, 2].SetAttribute(AttributeCode.Color, Color.Red);
		points[1, 2].SetAttribute(AttributeCode.Color, Color.Blue);
		points[1, 2].SetAttribute(AttributeCode.MarkerSize, (short) 7);

		// Each series works on a clone, so point overrides never reach the chart-wide attributes.
		Attributes series1 = chartWide.GetClone();
		Assert.True(points.ApplyPointAttributes(1, 2, series1));
		Assert.Equal(Color.Blue, series1.color);
		Assert.Equal(7, series1.markerSize);
		// multiMask records which attributes a point override changed.
		Assert.NotEqual((MultiFlag) 0, series1.multiMask & MultiFlag.Color);

		Attributes series0 = chartWide.GetClone();
		points.ApplyPointAttributes(0, 2, series0);
		Assert.Equal(Color.Red, series0.color);
		// Only the colour comes from the series -1 entry, so the marker size keeps its default of
		// 3.
		Assert.Equal(3, series0.markerSize);

		// The clones leave the chart-wide values alone, and a point without overrides applies none.
		Assert.Equal(Color.Empty, chartWide.color);
		Assert.False(points.ApplyPointAttributes(0, 3, chartWide.GetClone()));
		// The indexer creates entries on demand. GetAtOrNull only looks, so reading a point leaves
		// none behind.
		Assert.Null(points.GetAtOrNull(0, 3));
	}

	[Fact]
	public void AttributeCodesMapOntoFieldsAndFlags()
	{
		var attributes = new AttributesBase();
		// No pattern is set until one is given; Pattern travels as short.
		Assert.True((int) attributes.pattern < 0);
		attributes.SetAttribute(AttributeCode.Pattern, (short) HatchStyle.Cross);
		Assert.Equal(HatchStyle.Cross, attributes.pattern);
		Assert.Equal((short) HatchStyle.Cross, attributes.GetAttribute(AttributeCode.Pattern));

		attributes.SetAttribute(AttributeCode.Visible, false);
		Assert.True(attributes.IsFlag(AttributesFlags.HideSeries));
		// Visible is stored inverted, as the HideSeries flag.
		Assert.Equal(false, attributes.GetAttribute(AttributeCode.Visible));

		// Borders are visible by default. Hiding them sets NoBorders.
		Assert.Equal(true, attributes.GetAttribute(AttributeCode.Border_Visible));
		attributes.SetAttribute(AttributeCode.Border_Visible, false);
		Assert.True(attributes.IsFlag(AttributesFlags.NoBorders));

		attributes.SetAttribute(AttributeCode.Border_Width, (short) 4);
		Assert.Equal(4, attributes.border.width);

		// Colour setters pass null for "not set".
		attributes.SetAttribute(AttributeCode.Color, Color.Green);
		attributes.SetAttribute(AttributeCode.Color, null);
		Assert.Equal(Color.Empty, attributes.color);
	}

	[Fact]
	public void TablesViewsAndDataSetsAreReadRowByRow()
	{
		var table = new DataTable("Sales");
		table.Columns.Add("Month", typeof(string));
		table.Columns.Add("Amount", typeof(double));
		table.Rows.Add("Jan", 10.0);
		table.Rows.Add("Feb", 30.0);
		table.Rows.Add("Mar", 20.0);

		// A table is read row by row, with each row's columns in column order.
		Assert.Equal(new object[] { "Jan", 10.0, "Feb", 30.0, "Mar", 20.0 }, ReadAll(DataSourceSettings.DetectDataProvider(table, null)));

		var view = new DataView(table, null, "Amount DESC", DataViewRowState.CurrentRows);
		// A view is read in its own sort order, Amount descending, not the table's order.
		Assert.Equal(new object[] { "Feb", 30.0, "Mar", 20.0, "Jan", 10.0 }, ReadAll(DataSourceSettings.DetectDataProvider(view, null)));

		var set = new DataSet();
		set.Tables.Add(table);
		// A data set is read through its table: 3 rows of 2 values.
		Assert.Equal(6, ReadAll(DataSourceSettings.DetectDataProvider(set, null)).Length);
	}

	static object[] ReadAll(IDataProvider provider)
	{
		var values = new ArrayList();
		PropertyDescriptorCollection columns = provider.GetItemProperties();
		// A provider starts before the first row, at -1, and ends on the last row, Count - 1.
		Assert.Equal(-1, provider.Position);
		while (provider.MoveNext())
			foreach (PropertyDescriptor column in columns)
				values.Add(column.GetValue(provider.Current));
		Assert.Equal(provider.Count - 1, provider.Position);
		return values.ToArray();
	}

	[Fact]
	public void CustomStepsSpaceLabelsByTheStepsThenRepeatTheLast()
	{
		var scale = new CustomStepsScaleData(null, new[] { 1.0, 2.0, 5.0 });
		bool centered = false, first, label;
		double value = 0;
		// GetLabelPosition begins a painting pass and resets the step sequence.
		Assert.Equal(0, scale.GetLabelPosition(0, 0, 1, ref centered));
		var steps = new double[5];
		for (int i = 0; i < steps.Length; i++)
			steps[i] = scale.GetLabelValue(0, 100, out first, out label, ref value);
		// Past the last given step, 5 repeats.
		Assert.Equal(new[] { 1.0, 2.0, 5.0, 5.0, 5.0 }, steps);

		// Each painting pass starts the sequence again.
		scale.GetLabelPosition(0, 0, 1, ref centered);
		Assert.Equal(1.0, scale.GetLabelValue(0, 100, out first, out label, ref value));
	}

	/// <summary>
	/// The interface asks for no members, so instances serve only as distinct keys.
	/// </summary>
	class ItemSource : ILegendBoxItemCollection
	{
	}

	[Fact]
	public void LegendListsStyledCollectionsFirstAndHidesPerItem()
	{
		var styles = new LegendItemAttributesCollection(null);
		ItemSource series = new ItemSource(), axis = new ItemSource(), lines = new ItemSource();
		styles[lines].Inverted = true;
		styles[series, 4].Visible = false;

		var sources = new ArrayList { series, axis, lines };
		sources.Sort(styles.GetItemComparer());
		// The collection with styles of its own sorts first. Per-item styles on series do not
		// count.
		Assert.Same(lines, sources[0]);

		// Styles set on item 4 alone give neither the collection nor its other items any styles.
		Assert.Null(styles.GetLabelStyles(series));
		Assert.False(styles.GetLabelStyles(series, 4).Visible);
		Assert.Null(styles.GetLabelStyles(series, 3));
		Assert.True(styles.GetLabelStyles(lines).Inverted);
	}

	[Fact]
	public void TitlesAreFoundBySideAndFlag()
	{
		var titles = new TitleCollection();
		var plain = new TitleDockable();
		var embedded = new TitleDockable();
		embedded.Flags |= TitleFlags.Embedded;
		titles.Add(plain);
		titles.Add(embedded);

		Assert.Same(embedded, titles.Find(DockArea.Top, TitleFlags.Embedded));
		// A title with no dock set is found at Top.
		Assert.Null(titles.Find(DockArea.Bottom, TitleFlags.Embedded));

		titles.RemoveAt(1);
		Assert.Null(titles.Find(DockArea.Top, TitleFlags.Embedded));
		Assert.Same(plain, titles[0]);
	}
	class LinkHost : ILinkHost
	{
		public bool HasUrls { get; set; }
		public int GetExtensionIndex(object extension) { return -1; }
		/// <summary>
		/// "%p" expands to 3, and ResolveUrl prefixes the base.
		/// </summary>
		public string ExpandMacros(string text, IUIObject hostObject) { return text.Replace("%p", "3"); }
		public string GetCrossPostUrl(string url, string argument) { return null; }
		public string GetPostBackUrl(string argument, bool validate) { return "postback:" + argument; }
		public string ResolveUrl(string url) { return "http://host/" + url; }
	}

	[Fact]
	public void LinksExpandTheirUrlThroughTheHost()
	{
		var host = new LinkHost();
		var link = new Link(new PointAttributes(), host, false);
		Assert.Null(((ILink) link).FinalUrl);
		Assert.False(host.HasUrls);

		link.Url = "point%p.html";
		// Setting a URL marks the host as having URLs.
		Assert.True(host.HasUrls);
		Assert.Equal("http://host/point3.html", ((ILink) link).FinalUrl);

		// A shared link handed to a point keeps its settings.
		link.PostBack = true;
		Link own = link.GetLinkHost(new PointAttributes(), host);
		// With PostBack on, the expanded URL becomes the postback argument.
		Assert.Equal("postback:point3.html", ((ILink) own).FinalUrl);

		// An element whose host raises events posts back even without a URL.
		Assert.Equal("postback:", ((ILink) new Link(new PointAttributes(), host, true)).FinalUrl);
	}
	[Fact]
	public void ViewLinesLinksAndLabelsSurviveSaveAndLoad()
	{
		var view = new Attributes3D(null);
		view.Enabled = true;
		view.AngleX = 300;
		view.Depth = 40;
		var line = new Line(ElementColor.Axis);
		line.Color = Color.Red;
		line.Width = 3;
		line.Style = DashStyle.Dash;
		var link = new Link();
		link.Url = "detail.html";
		link.PostBack = true;
		var labels = new LabelCollection(null);
		labels[1] = "Feb";

		var stream = new System.IO.MemoryStream();
		var writer = new CompactPersister(stream);
		((IPersistBase) writer).Start(view, "CFX7", 0);
		((IPersistable) view).Serialize(true, writer);
		((IPersistable) line).Serialize(true, writer);
		((IPersistable) link).Serialize(true, writer);
		((IPersistable) labels).Serialize(true, writer);
		// Disposing ends the write before the stream is rewound and read.
		writer.Dispose();

		var loadedView = new Attributes3D(null);
		var loadedLine = new Line(ElementColor.Axis);
		var loadedLink = new Link();
		var loadedLabels = new LabelCollection(null);
		// A label present before loading must not survive it.
		loadedLabels[5] = "old";
		stream.Position = 0;
		var reader = new BinaryPersistReader(stream);
		Assert.True(((IPersistBase) reader).Start(loadedView, "CFX7", 0));
		((IPersistable) loadedView).Serialize(false, reader);
		((IPersistable) loadedLine).Serialize(false, reader);
		((IPersistable) loadedLink).Serialize(false, reader);
		((IPersistable) loadedLabels).Serialize(false, reader);

		Assert.True(loadedView.Enabled);
		Assert.Equal(300, loadedView.AngleX);
		Assert.Equal(40, loadedView.Depth);
		// AngleY was never set, so 30 is its default, written and read back.
		Assert.Equal(30, loadedView.AngleY);
		Assert.Equal(Color.Red.ToArgb(), loadedLine.Color.ToArgb());
		Assert.Equal(3, loadedLine.Width);
		Assert.Equal(DashStyle.Dash, loadedLine.Style);
		Assert.Equal("detail.html", loadedLink.Url);
		Assert.True(loadedLink.PostBack);
		Assert.Null(loadedLink.Target);
		// Setting index 1 gives a count of 2. The label at 5 from before loading is gone.
		Assert.Equal(2, loadedLabels.Count);
		Assert.Equal("Feb", loadedLabels[1]);
	}
}
