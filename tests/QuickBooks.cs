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
}
