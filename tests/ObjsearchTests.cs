using System.Linq;
using nsoftware.IBizQB;
using Xunit;

/// <summary>
/// The Objsearch component against the QuickBooks stand-in, each test on a company file of its own.
/// </summary>
public class ObjsearchTests
{
	readonly string file = QuickBooks.NewCompanyFile();

	Objsearch NewSearch()
	{
		return QuickBooks.Objsearch(file);
	}

	void AddCustomers(params string[] names)
	{
		foreach (string name in names) {
			var customer = QuickBooks.Customer(file);
			customer.CustomerName = name;
			customer.Add();
		}
	}

	void AddCustomer(string name, int openingBalance)
	{
		// The request is sent directly so that each customer starts with an opening balance.
		QuickBooks.Send(file, "<CustomerAddRq><CustomerAdd><Name>" + name + "</Name><OpenBalance>" + openingBalance + "</OpenBalance></CustomerAdd></CustomerAddRq>");
	}

	static string[] Names(Objsearch search)
	{
		// Takes the text between the first <Name> and </Name> of each result; 6 is the length of
		// "<Name>".
		return Enumerable.Range(0, search.ResultCount).Select(i => search.ResultAggregate[i])
			.Select(r => r.Substring(r.IndexOf("<Name>") + 6, r.IndexOf("</Name>") - r.IndexOf("<Name>") - 6)).ToArray();
	}

	[Fact]
	public void Search_FindsCustomersByANameFilter()
	{
		AddCustomers("Ada Lovelace", "Grace Hopper", "Adele Goldberg");
		var search = NewSearch();
		search.QueryType = ObjsearchQueryTypes.qtCustomer;
		// Lower case on purpose: the prefix match ignores case.
		search.NameStartsWith = "ad";
		search.Search();
		Assert.Equal(new[] { "Ada Lovelace", "Adele Goldberg" }, Names(search));
		Assert.StartsWith("<CustomerRet><ListID>" + search.ResultId[0] + "</ListID>", search.ResultAggregate[0]);
		Assert.Equal(0, search.RemainingResults);
	}

	[Fact]
	public void Search_FindsCustomersByABalanceRange()
	{
		AddCustomer("Ada Lovelace", 50);
		AddCustomer("Grace Hopper", 120);
		AddCustomer("Adele Goldberg", 300);
		var search = NewSearch();
		// No QueryType is set, so customers are searched. Only the balance of 120 lies in 100 to
		// 200.
		search.TotalBalanceMinimum = 100;
		search.TotalBalanceMaximum = 200;
		search.Search();
		Assert.Equal(new[] { "Grace Hopper" }, Names(search));
	}

	[Fact]
	public void MaxResults_LeavesRemainingResults_WhichGetNextResultsFetches()
	{
		AddCustomers("Ada Lovelace", "Grace Hopper", "Adele Goldberg");
		var search = NewSearch();
		// Two of the three customers come back. QBOpenCompanyFile stays set while results remain
		// and is "" after the last batch.
		search.MaxResults = 2;
		search.Search();
		Assert.Equal(new[] { "Ada Lovelace", "Grace Hopper" }, Names(search));
		Assert.Equal(1, search.RemainingResults);
		Assert.NotEqual("", search.QBOpenCompanyFile);

		search.GetNextResults();
		Assert.Equal(new[] { "Adele Goldberg" }, Names(search));
		Assert.Equal(0, search.RemainingResults);
		Assert.Equal("", search.QBOpenCompanyFile);
	}

	[Fact]
	public void Search_FindsTransactionsByADateRange_WithTheirLines()
	{
		foreach (string date in new[] { "2026-01-10", "2026-02-10", "2026-03-10" }) {
			var receipt = QuickBooks.Salesreceipt(file);
			receipt.CustomerName = "Ada Lovelace";
			receipt.TransactionDate = date;
			receipt.ItemCount = 2;
			receipt.ItemName[0] = "Widget";
			receipt.ItemAmount[0] = 20;
			receipt.ItemName[1] = "Consulting";
			receipt.ItemAmount[1] = 30;
			receipt.Add();
		}
		var search = NewSearch();
		search.QueryType = ObjsearchQueryTypes.qtSalesReceipt;
		// Only the February receipt falls in the range. Its total is 20 + 30 = 50.
		search.TransactionDateStart = "2026-02-01";
		search.TransactionDateEnd = "2026-02-28";
		search.Search();
		Assert.Equal(1, search.ResultCount);

		var found = QuickBooks.Salesreceipt(file);
		// A search result fills a Salesreceipt without another request.
		found.QBResponseAggregate = search.ResultAggregate[0];
		Assert.Equal(search.ResultId[0], found.RefId);
		Assert.Equal("2026-02-10", found.TransactionDate);
		Assert.Equal(2, found.ItemCount);
		Assert.Equal(50, found.TotalAmount);
	}

	[Fact]
	public void Search_RefusesTwoNameFiltersAtOnce()
	{
		var search = NewSearch();
		// Two name filters are refused at Search, not when the second one is set.
		search.NameContains = "a";
		search.NameRangeStart = "A";
		Assert.Throws<IBizQBObjsearchException>(() => search.Search());
	}
}
