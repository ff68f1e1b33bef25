using nsoftware.IBizQB;
using Xunit;

/// <summary>The Company component against the QuickBooks stand-in.</summary>
public class CompanyTests
{
	[Fact]
	public void Get_FillsTheCompanysInformation()
	{
		string file = QuickBooks.NewCompanyFile();
		// Set in QuickBooks by its user.
		Stubs.QBRequestProcessor.CompanyFile(file).Company.InnerXml = "<CompanyName>Analytical Engines</CompanyName>"
			+ "<LegalCompanyName>Analytical Engines Ltd</LegalCompanyName><Address><Addr1>12 St James's Square</Addr1><City>London</City></Address>"
			+ "<Phone>555-0100</Phone><CompanyWebSite>http://engines.example/</CompanyWebSite><FirstMonthFiscalYear>April</FirstMonthFiscalYear>"
			+ "<EIN>12-3456789</EIN><TaxForm>Form1120</TaxForm>";
		// Get fills every property from the company record set above.
		var company = QuickBooks.Company(file);
		company.Get();
		Assert.Equal("Analytical Engines", company.CompanyName);
		Assert.Equal("Analytical Engines Ltd", company.LegalName);
		// The address comes back as the inner XML of its element, not as flattened text.
		Assert.Equal("<Addr1>12 St James's Square</Addr1><City>London</City>", company.Address);
		Assert.Equal("555-0100", company.Phone);
		Assert.Equal("http://engines.example/", company.Website);
		Assert.Equal("April", company.FirstMonthFiscal);
		Assert.Equal("12-3456789", company.EIN);
		Assert.Equal("Form1120", company.TaxForm);
		// An element absent from the record reads as an empty string.
		Assert.Equal("", company.SSN);
	}
}
