/*
 * Binds three kinds of data providers to a chart and checks the series values, axis labels and x
 * values that result. The cross-tab provider pivots a table according to FieldMap entries, the XML
 * provider reads typed columns, and the list provider reads objects, primitives or nested lists.
 * Cross-tab tests add their field mappings to DataSourceSettings first and assign the provider as
 * the data source last. Values flattens the chart's data into one array per series so that whole
 * grids can be compared at once, and Sales supplies a shared four-row table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using DravoTec.WinForms;
using DravoTec.WinForms.DataProviders;
using Xunit;

/// <summary>The cross-tab, XML and list providers of DravoTec.WinForms.DataProviders bound to a chart.</summary>
public class DataProviderTests
{
	/// <summary>
	/// Row type for the list provider test; the assertions expect the string Month to become the x
	/// labels and the numeric Apples (double) and Pears (int) to each become a series.
	/// </summary>
	public class Sale
	{
		public string Month { get; set; }
		public double Apples { get; set; }
		public int Pears { get; set; }
	}

	/// <summary>
	/// Copies chart.Data into a jagged array indexed [series][point] so xUnit's Assert.Equal can
	/// compare every value structurally; for example, 2 series of 3 points give two arrays of
	/// length 3.
	/// </summary>
	static double[][] Values(Chart chart)
	{
		DataValues data = chart.Data;
		var values = new double[data.Series][];
		for (int s = 0; s < data.Series; s++)
		{
			values[s] = new double[data.Points];
			for (int p = 0; p < data.Points; p++)
				values[s][p] = data[s, p];
		}
		return values;
	}

	/// <summary>
	/// Apples has a row in both months and Pears only in Jan, while the Feb row has a null Product;
	/// the cross-tab test expects that row in a third series and reads missing cells as 0.
	/// </summary>
	static DataTable Sales()
	{
		var table = new DataTable();
		table.Columns.Add("Product", typeof(string));
		table.Columns.Add("Month", typeof(string));
		table.Columns.Add("Sales", typeof(double));
		table.Rows.Add("Apples", "Jan", 10.0);
		table.Rows.Add("Pears", "Jan", 20.0);
		table.Rows.Add("Apples", "Feb", 30.0);
		table.Rows.Add(null, "Feb", 5.0);
		return table;
	}

	[Fact]
	public void CrosstabTurnsRowHeadingsIntoPointsAndColumnHeadingsIntoSeries()
	{
		using (Chart chart = Charts.New())
		{
			// Month rows become points, Product columns become series, and Sales fills the cells.
			chart.DataSourceSettings.Fields.Add(new FieldMap("Month", FieldUsage.RowHeading));
			chart.DataSourceSettings.Fields.Add(new FieldMap("Product", FieldUsage.ColumnHeading));
			chart.DataSourceSettings.Fields.Add(new FieldMap("Sales", FieldUsage.Value));
			chart.DataSourceSettings.DataSource = new CrosstabDataProvider(Sales());

			// Apples gets 10 and 30, Pears gets 20 in Jan and 0 for its missing Feb cell, and the
			// null-product series gets 0 in Jan and 5 in Feb.
			Assert.Equal(new[] { new[] { 10.0, 30.0 }, new[] { 20.0, 0.0 }, new[] { 0.0, 5.0 } }, Values(chart));
			// a row without a column heading goes to the series named by the string table's "Other"
			Assert.Equal(new[] { "Apples", "Pears", "Other" }, new[] { chart.Series[0].Text, chart.Series[1].Text, chart.Series[2].Text });
			Assert.Equal(new[] { "Jan", "Feb" }, new[] { chart.AxisX.Labels[0], chart.AxisX.Labels[1] });
		}
	}

	[Fact]
	public void CrosstabFromValuesReachTheChartsYFrom()
	{
		var table = new DataTable();
		table.Columns.Add("Region", typeof(string));
		table.Columns.Add("Month", typeof(string));
		table.Columns.Add("High", typeof(double));
		table.Columns.Add("Low", typeof(double));
		table.Rows.Add("North", "Jan", 10.0, 2.0);
		table.Rows.Add("North", "Feb", 30.0, 7.0);
		using (Chart chart = Charts.New())
		{
			chart.DataSourceSettings.Fields.Add(new FieldMap("Region", FieldUsage.RowHeading));
			chart.DataSourceSettings.Fields.Add(new FieldMap("Month", FieldUsage.ColumnHeading));
			chart.DataSourceSettings.Fields.Add(new FieldMap("High", FieldUsage.Value));
			// Low is mapped as FromValue, so it fills Data.YFrom beside each High value instead of
			// adding a series.
			chart.DataSourceSettings.Fields.Add(new FieldMap("Low", FieldUsage.FromValue));
			chart.DataSourceSettings.DataSource = new CrosstabDataProvider(table);

			// Region is the row heading and Month the column heading here, so Jan and Feb become
			// two series of one point each: highs 10 and 30 with lows 2 and 7.
			Assert.Equal(new[] { new[] { 10.0 }, new[] { 30.0 } }, Values(chart));
			Assert.Equal(new[] { 2.0, 7.0 }, new[] { chart.Data.YFrom[0, 0], chart.Data.YFrom[1, 0] });
		}
	}

	[Fact]
	public void ACrosstabBoundAgainReadsItsNewSourceAndFieldsFromTheStart()
	{
		var table = new DataTable();
		table.Columns.Add("Region", typeof(string));
		table.Columns.Add("Day", typeof(DateTime));
		table.Columns.Add("Year", typeof(int));
		table.Columns.Add("Sales", typeof(double));
		table.Rows.Add("North", new DateTime(2024, 1, 1), 2024, 1.0);
		// The second row's Year is DBNull, which the label assertion below expects to be dropped
		// from the joined label.
		table.Rows.Add("North", new DateTime(2024, 1, 2), DBNull.Value, 2.0);
		using (Chart chart = Charts.New())
		{
			DataSourceSettings settings = chart.DataSourceSettings;
			settings.Fields.Add(new FieldMap("Region", FieldUsage.ColumnHeading));
			settings.Fields.Add(new FieldMap("Sales", FieldUsage.Value));
			// Day and Year are both row headings; their formatted values are joined with the
			// provider's Separator.
			settings.Fields.Add(new FieldMap("Day", FieldUsage.RowHeading));
			settings.Fields.Add(new FieldMap("Year", FieldUsage.RowHeading));
			// The provider is built on Sales() and then given the region table before it is bound,
			// so only the region table's rows may appear.
			var crosstab = new CrosstabDataProvider(Sales()) { Separator = " ", DateFormat = "MMM d" };
			// a new source replaces the one read before
			crosstab.DataSource = table;
			settings.DataSource = crosstab;
			// two row headings are joined into one label; a database null part is left out
			Assert.Equal(new[] { new[] { 1.0, 2.0 } }, Values(chart));
			Assert.Equal(new[] { "Jan 1 2024", "Jan 2" }, new[] { chart.AxisX.Labels[0], chart.AxisX.Labels[1] });

			// with one date heading left, the dates are x values again
			settings.Fields.RemoveAt(3);
			// The provider is assigned again so that the changed field list is read.
			settings.DataSource = crosstab;
			// X[0, 1] is series 0, point 1: the second row's day converted to an OLE Automation
			// date.
			Assert.Equal(new DateTime(2024, 1, 2).ToOADate(), chart.Data.X[0, 1]);

			// compressed x values number each series' points from 0 on every reading
			crosstab.RowHeadingSettings = RowHeadingSettings.CompressedXValues;
			settings.DataSource = crosstab;
			settings.DataSource = crosstab;
			// After two readings the values are still the first reading's 1 and 2.
			Assert.Equal(new[] { new[] { 1.0, 2.0 } }, Values(chart));
		}
	}

	[Fact]
	public void XmlRowsAreReadFromAttributesOrChildElementsByColumnType()
	{
		using (Chart chart = Charts.New())
		{
			var xml = new XmlDataProvider();
			// COLUMNS declares each column's name and type, and each ROW gives its values as
			// attributes named after those columns; the string Month column supplies the labels,
			// while Sales and Units each become a series.
			xml.LoadXml("<ROOT><COLUMNS><COLUMN NAME=\"Month\" TYPE=\"string\"/><COLUMN NAME=\"Sales\" TYPE=\"double\" DESCRIPTION=\"Sales in euros\"/><COLUMN NAME=\"Units\" TYPE=\"integer\"/></COLUMNS>"
				+ "<ROW Month=\"Jan\" Sales=\"10.5\" Units=\"3\"/><ROW Month=\"Feb\" Sales=\"20\" Units=\"4\"/></ROOT>");
			chart.DataSource = xml;
			Assert.Equal(new[] { new[] { 10.5, 20.0 }, new[] { 3.0, 4.0 } }, Values(chart));
			Assert.Equal("Feb", chart.AxisX.Labels[1]);
			// a column's DESCRIPTION names its series, else its NAME
			Assert.Equal(new[] { "Sales in euros", "Units" }, new[] { chart.Series[0].Text, chart.Series[1].Text });

			xml = new XmlDataProvider();
			// The same layout is used here, but the values come from child elements; the boolean
			// column yields 1 for true and 0 for false.
			xml.LoadXml("<ROOT><COLUMNS><COLUMN NAME=\"Day\" TYPE=\"date\"/><COLUMN NAME=\"Sales\" TYPE=\"float\"/><COLUMN NAME=\"Open\" TYPE=\"boolean\"/></COLUMNS>"
				+ "<ROW><Day>1/2/2024</Day><Sales>1.5</Sales><Open>true</Open></ROW><ROW><Day>1/3/2024</Day><Sales>2.5</Sales><Open>false</Open></ROW></ROOT>");
			chart.DataSource = xml;
			Assert.Equal(new[] { new[] { 1.5, 2.5 }, new[] { 1.0, 0.0 } }, Values(chart));
			// dates in the en-US short date pattern become the x values
			Assert.Equal(new DateTime(2024, 1, 3).ToOADate(), chart.Data.X[0, 1]);
		}
	}

	[Fact]
	public void ListsOfObjectsPrimitivesAndListsBecomeSeries()
	{
		using (Chart chart = Charts.New())
		{
			// Month is the only string property and supplies the labels; Apples and Pears become
			// the two series, and the int Pears is read as double.
			chart.DataSource = new ListProvider(new List<Sale> { new Sale { Month = "Jan", Apples = 1.5, Pears = 2 }, new Sale { Month = "Feb", Apples = 3, Pears = 4 } });
			Assert.Equal(new[] { new[] { 1.5, 3.0 }, new[] { 2.0, 4.0 } }, Values(chart));
			Assert.Equal("Feb", chart.AxisX.Labels[1]);

			// A plain array of doubles becomes a single series.
			chart.DataSource = new ListProvider(new double[] { 5, 6, 7 });
			Assert.Equal(new[] { new[] { 5.0, 6.0, 7.0 } }, Values(chart));

			// each inner list is a series; the shorter one ends in hidden points
			chart.DataSource = new ListProvider(new ArrayList { new double[] { 1, 2, 3 }, new double[] { 4, 5 } });
			// The second list has no third value, so its third point holds DataValues.Hidden
			// rather than 0.
			Assert.Equal(new[] { new[] { 1.0, 2.0, 3.0 }, new[] { 4.0, 5.0, DataValues.Hidden } }, Values(chart));
		}
	}

	[Fact]
	public void MistakesGiveTheMessagesOfTheStringTable()
	{
		using (Chart chart = Charts.New())
		{
			chart.DataSourceSettings.Fields.Add(new FieldMap("Product", FieldUsage.ColumnHeading));
			chart.DataSourceSettings.Fields.Add(new FieldMap("Sales", FieldUsage.Value));
			// The mappings have no RowHeading, so binding fails; ThrowsAny accepts any exception
			// type, and only the message is checked.
			Exception e = Assert.ThrowsAny<Exception>(() => chart.DataSourceSettings.DataSource = new CrosstabDataProvider(Sales()));
			Assert.Equal("No field is mapped with FieldUsage.RowHeading.", e.Message);
		}
		using (Chart chart = Charts.New())
		{
			var xml = new XmlDataProvider();
			// money is not among the TYPE values that the expected message lists.
			xml.LoadXml("<ROOT><COLUMNS><COLUMN NAME=\"Sales\" TYPE=\"money\"/></COLUMNS><ROW Sales=\"1\"/></ROOT>");
			Exception e = Assert.ThrowsAny<Exception>(() => chart.DataSource = xml);
			Assert.Equal("Unknown column TYPE: use string, integer, double, short, float, boolean, byte or date.", e.Message);
		}
	}
}
