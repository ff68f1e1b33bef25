using System.Linq;
using System.Text.RegularExpressions;
using nsoftware.IBizQB;
using Xunit;

/// <summary>
/// The Salesreceipt component against the QuickBooks stand-in, each test on a company file of its own.
/// </summary>
public class SalesreceiptTests
{
	readonly string file = QuickBooks.NewCompanyFile();

	Salesreceipt NewReceipt()
	{
		return QuickBooks.Salesreceipt(file);
	}

	/// <summary>Two widgets at 25, taxed at the state's 8 %, and 30 of consulting, untaxed.</summary>
	Salesreceipt Added()
	{
		QuickBooks.Send(file, "<ItemSalesTaxAddRq><ItemSalesTaxAdd><Name>State Tax</Name><TaxRate>8</TaxRate></ItemSalesTaxAdd></ItemSalesTaxAddRq>");
		var receipt = NewReceipt();
		receipt.CustomerName = "Ada Lovelace";
		receipt.TransactionDate = "2026-12-01";
		receipt.TaxItemName = "State Tax";
		receipt.Memo = "Counter sale";
		receipt.ItemCount = 2;
		receipt.ItemName[0] = "Widget";
		receipt.ItemQuantity[0] = 2;
		receipt.ItemRate[0] = 25;
		receipt.ItemTaxCodeName[0] = "Tax";
		receipt.ItemName[1] = "Consulting";
		receipt.ItemAmount[1] = 30;
		receipt.ItemTaxCodeName[1] = "Non";
		receipt.Add();
		return receipt;
	}

	[Fact]
	public void Add_WithTwoItemLines_ReadsBackTheTotalsQuickBooksComputed()
	{
		var receipt = Added();
		Assert.NotEqual("", receipt.RefId);
		Assert.Equal(50, receipt.ItemAmount[0]);
		Assert.Equal(80, receipt.Subtotal);
		Assert.Equal(4, receipt.SalesTaxTotal);
		Assert.Equal(84, receipt.TotalAmount);
	}

	[Fact]
	public void Get_FillsTheReceiptWithItsLines()
	{
		var receipt = Added();
		var other = NewReceipt();
		other.Get(receipt.RefId);
		Assert.Equal("Ada Lovelace", other.CustomerName);
		Assert.Equal("2026-12-01", other.TransactionDate);
		Assert.Equal(2, other.ItemCount);
		Assert.Equal(2, other.ItemQuantity[0]);
		Assert.Equal("Consulting", other.ItemName[1]);
		Assert.Equal(84, other.TotalAmount);
	}

	[Fact]
	public void WebExport_OfAReceiptGot_UpdatesItsLine_AndQuickBooksComputesTheTotalsAgain()
	{
		var receipt = Added();
		var other = NewReceipt();
		other.Get(receipt.RefId);
		other.ItemQuantity[0] = 3;
		other.ItemAmount[0] = 75;
		other.WebExport();
		Assert.Contains("statusCode=\"0\"", other.CheckRequestStatus(other.QBRequestId));

		other.Get(receipt.RefId);
		var lineIds = new Regex("<TxnLineID>[^<]*");
		Assert.Equal(lineIds.Matches(receipt.QBResponseAggregate).Cast<Match>().Select(m => m.Value), lineIds.Matches(other.QBResponseAggregate).Cast<Match>().Select(m => m.Value));
		Assert.Equal(3, other.ItemQuantity[0]);
		Assert.Equal("Widget", other.ItemName[0]);
		Assert.Equal(105, other.Subtotal);
		Assert.Equal(6, other.SalesTaxTotal);
		Assert.Equal(111, other.TotalAmount);
	}

	[Fact]
	public void Cancel_VoidsTheReceipt_WhichQuickBooksKeepsWithNoAmounts()
	{
		var receipt = Added();
		receipt.Cancel();
		Assert.Equal(0, receipt.TotalAmount);
		Assert.Equal(0, receipt.ItemAmount[0]);
		Assert.Equal("VOID: Counter sale", receipt.Memo);

		var other = NewReceipt();
		other.Get(receipt.RefId);
		Assert.Equal(0, other.TotalAmount);
		Assert.Equal(2, other.ItemCount);
	}

	[Fact]
	public void Delete_RemovesTheReceiptFromQuickBooks()
	{
		var receipt = Added();
		string id = receipt.RefId;
		receipt.Delete();
		Assert.Equal("", receipt.RefId);
		Assert.Throws<IBizQBSalesreceiptException>(() => NewReceipt().Get(id));
	}

	[Fact]
	public void ALineGivenAnItemGroup_IsSentAsAGroupLine_InItsPlace()
	{
		var receipt = NewReceipt();
		receipt.ItemCount = 2;
		receipt.ItemGroupName[0] = "Starter Kit";
		receipt.ItemQuantity[0] = 1;
		receipt.ItemName[1] = "Widget";
		Assert.Equal("<SalesReceiptAdd><SalesReceiptLineGroupAdd><ItemGroupRef><FullName>Starter Kit</FullName></ItemGroupRef><Quantity>1</Quantity></SalesReceiptLineGroupAdd>"
			+ "<SalesReceiptLineAdd><ItemRef><FullName>Widget</FullName></ItemRef></SalesReceiptLineAdd></SalesReceiptAdd>", receipt.QBAddRequestAggregate);
		Assert.Throws<IBizQBSalesreceiptException>(() => receipt.ItemName[2]);
	}
}
