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
}
