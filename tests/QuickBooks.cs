using System;
using System.Runtime.Serialization;
using nsoftware.core;
using nsoftware.IBizQB;

/// <summary>
/// IBizQB components made behind their licence check (no licence is valid here): the component
/// uninitialized and given the engine its constructor makes, on a company file of its own in the
/// QuickBooks stand-in.
/// </summary>
static class QuickBooks
{
	public static string NewCompanyFile()
	{
		return Guid.NewGuid().ToString("N") + ".QBW";
	}

	public static Customer Customer(string companyFile)
	{
		var customer = (Customer)FormatterServices.GetUninitializedObject(typeof(Customer));
		customer.obj = new ibq40ca(customer, customer);
		customer.QBConnectionString = "CompanyFile=" + companyFile;
		return customer;
	}

	public static Employee Employee(string companyFile)
	{
		var employee = (Employee)FormatterServices.GetUninitializedObject(typeof(Employee));
		employee.obj = new ibq40an(employee, employee);
		employee.EarningsRate = new Employee.EarningsRateIndexer(employee.obj);
		employee.EarningsRatePercent = new Employee.EarningsRatePercentIndexer(employee.obj);
		employee.EarningsWageId = new Employee.EarningsWageIdIndexer(employee.obj);
		employee.EarningsWageName = new Employee.EarningsWageNameIndexer(employee.obj);
		employee.QBConnectionString = "CompanyFile=" + companyFile;
		return employee;
	}

	public static Vendor Vendor(string companyFile)
	{
		var vendor = (Vendor)FormatterServices.GetUninitializedObject(typeof(Vendor));
		vendor.obj = new ibq40e1(vendor, vendor);
		vendor.QBConnectionString = "CompanyFile=" + companyFile;
		return vendor;
	}

	public static Item Item(string companyFile)
	{
		var item = (Item)FormatterServices.GetUninitializedObject(typeof(Item));
		item.myobj = new ibq40ce(item, item);
		item.LineItemId = new Item.LineItemIdIndexer(item.myobj);
		item.LineItemName = new Item.LineItemNameIndexer(item.myobj);
		item.LineItemQuantity = new Item.LineItemQuantityIndexer(item.myobj);
		item.SalesTaxItemId = new Item.SalesTaxItemIdIndexer(item.myobj);
		item.SalesTaxItemName = new Item.SalesTaxItemNameIndexer(item.myobj);
		item.QBConnectionString = "CompanyFile=" + companyFile;
		return item;
	}

	public static Salesreceipt Salesreceipt(string companyFile)
	{
		var receipt = (Salesreceipt)FormatterServices.GetUninitializedObject(typeof(Salesreceipt));
		receipt.obj = new ibq40c1(receipt, receipt);
		receipt.ItemName = new Salesreceipt.ItemNameIndexer(receipt.obj);
		receipt.ItemId = new Salesreceipt.ItemIdIndexer(receipt.obj);
		receipt.ItemAmount = new Salesreceipt.ItemAmountIndexer(receipt.obj);
		receipt.ItemClassName = new Salesreceipt.ItemClassNameIndexer(receipt.obj);
		receipt.ItemClassId = new Salesreceipt.ItemClassIdIndexer(receipt.obj);
		receipt.ItemDescription = new Salesreceipt.ItemDescriptionIndexer(receipt.obj);
		receipt.ItemGroupName = new Salesreceipt.ItemGroupNameIndexer(receipt.obj);
		receipt.ItemGroupId = new Salesreceipt.ItemGroupIdIndexer(receipt.obj);
		receipt.ItemQuantity = new Salesreceipt.ItemQuantityIndexer(receipt.obj);
		receipt.ItemRate = new Salesreceipt.ItemRateIndexer(receipt.obj);
		receipt.ItemRatePercent = new Salesreceipt.ItemRatePercentIndexer(receipt.obj);
		receipt.ItemPriceLevelId = new Salesreceipt.ItemPriceLevelIdIndexer(receipt.obj);
		receipt.ItemPriceLevelName = new Salesreceipt.ItemPriceLevelNameIndexer(receipt.obj);
		receipt.ItemTaxCodeId = new Salesreceipt.ItemTaxCodeIdIndexer(receipt.obj);
		receipt.ItemTaxCodeName = new Salesreceipt.ItemTaxCodeNameIndexer(receipt.obj);
		receipt.ItemServiceDate = new Salesreceipt.ItemServiceDateIndexer(receipt.obj);
		receipt.QBConnectionString = "CompanyFile=" + companyFile;
		return receipt;
	}

	public static Objsearch Objsearch(string companyFile)
	{
		var search = (Objsearch)FormatterServices.GetUninitializedObject(typeof(Objsearch));
		search.obj = new ObjsearchCore(search, search);
		search.ResultAggregate = new Objsearch.ResultAggregateIndexer(search.obj);
		search.ResultId = new Objsearch.ResultIdIndexer(search.obj);
		search.QBConnectionString = "CompanyFile=" + companyFile;
		return search;
	}

	public static Company Company(string companyFile)
	{
		var company = (Company)FormatterServices.GetUninitializedObject(typeof(Company));
		company.obj = new CompanyEngine(company, company);
		company.QBConnectionString = "CompanyFile=" + companyFile;
		return company;
	}

	/// <summary>Sends QuickBooks a request as another application would, to add what no component adds.</summary>
	public static void Send(string companyFile, string request)
	{
		string answer = Stubs.QBRequestProcessor.CompanyFile(companyFile).Process("<?xml version=\"1.0\"?><QBXML><QBXMLMsgsRq onError=\"stopOnError\">" + request + "</QBXMLMsgsRq></QBXML>");
		if (!answer.Contains("statusCode=\"0\"")) throw new InvalidOperationException(answer);
	}
}
