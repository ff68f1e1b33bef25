using nsoftware.IBizQB;
using Xunit;

/// <summary>
/// The Vendor component against the QuickBooks stand-in, each test on a company file of its own.
/// </summary>
public class VendorTests
{
	readonly string file = QuickBooks.NewCompanyFile();

	Vendor NewVendor()
	{
		return QuickBooks.Vendor(file);
	}

	Vendor Added(string name)
	{
		var vendor = NewVendor();
		vendor.VendorName = name;
		vendor.Phone = "555-0100";
		vendor.Add();
		return vendor;
	}

	[Fact]
	public void Add_FromTheProperties_ThenGetByIdAndByName()
	{
		var vendor = NewVendor();
		vendor.VendorName = "Babbage Supplies";
		vendor.NameOnCheck = "Babbage Supplies Ltd";
		vendor.EligibleFor1099 = true;
		vendor.TaxIdentity = "12-3456789";
		vendor.CreditLimit = 9000;
		vendor.Address = "<Addr1>1 Dorset Street</Addr1><City>London</City>";
		vendor.Add();
		Assert.NotEqual("", vendor.RefId);

		var byId = NewVendor();
		byId.Get(vendor.RefId);
		Assert.Equal("Babbage Supplies Ltd", byId.NameOnCheck);
		Assert.True(byId.EligibleFor1099);
		Assert.Equal("12-3456789", byId.TaxIdentity);
		Assert.Equal(9000, byId.CreditLimit);
		Assert.Equal(vendor.Address, byId.Address);

		var byName = NewVendor();
		byName.GetByName("babbage supplies");
		Assert.Equal(vendor.RefId, byName.RefId);
	}

	[Fact]
	public void Update_SendsAChangedProperty()
	{
		var vendor = Added("Hollerith Cards");
		vendor.TermsName = "Net 15";
		vendor.Update();

		var other = NewVendor();
		other.Get(vendor.RefId);
		Assert.Equal("Net 15", other.TermsName);
		Assert.Equal("555-0100", other.Phone);
	}

	[Fact]
	public void Delete_RemovesTheVendorFromQuickBooks()
	{
		var vendor = Added("Jacquard Looms");
		string id = vendor.RefId;
		vendor.Delete();
		Assert.Equal("", vendor.RefId);
		Assert.Throws<IBizQBVendorException>(() => NewVendor().Get(id));
	}

	[Fact]
	public void RequestAggregates_AreTheQbXmlOfAnAddAndOfAnUpdate()
	{
		var vendor = NewVendor();
		vendor.VendorTypeName = "Suppliers";
		vendor.ContactName = "Charles";
		vendor.VendorName = "Difference Engines";
		Assert.Equal("<VendorAdd><Name>Difference Engines</Name><Contact>Charles</Contact><VendorTypeRef><FullName>Suppliers</FullName></VendorTypeRef></VendorAdd>", vendor.QBAddRequestAggregate);

		vendor.Add();
		vendor.IsActive = false;
		Assert.StartsWith("<VendorMod><ListID>" + vendor.RefId + "</ListID><EditSequence>", vendor.QBUpdateRequestAggregate);
		Assert.EndsWith("</EditSequence><Name>Difference Engines</Name><IsActive>false</IsActive><Contact>Charles</Contact><VendorTypeRef><FullName>Suppliers</FullName></VendorTypeRef></VendorMod>", vendor.QBUpdateRequestAggregate);
	}

	[Fact]
	public void SettingAStoredResponse_FillsTheProperties_WithNoConnection()
	{
		var vendor = NewVendor();
		vendor.QBResponseAggregate = "<VendorRet><ListID>80000003-1</ListID><EditSequence>2</EditSequence><Name>Pascaline</Name>"
			+ "<TermsRef><ListID>80000001-1</ListID><FullName>Net 30</FullName></TermsRef><IsVendorEligibleFor1099>true</IsVendorEligibleFor1099><Balance>1200.50</Balance></VendorRet>";
		Assert.Equal("80000003-1", vendor.RefId);
		Assert.Equal("Pascaline", vendor.VendorName);
		Assert.Equal("80000001-1", vendor.TermsId);
		Assert.True(vendor.EligibleFor1099);
		Assert.True(vendor.IsActive);
		Assert.Equal(1200, vendor.Balance);
	}

	[Fact]
	public void QuickBooksError_RaisesOnError_AndThrows()
	{
		Added("Leibniz Wheels");
		var vendor = NewVendor();
		vendor.VendorName = "Leibniz Wheels";
		int code = 0;
		vendor.OnError += (s, e) => code = e.ErrorCode;
		var error = Assert.Throws<IBizQBVendorException>(() => vendor.Add());
		Assert.Equal(3100, code);
		Assert.Contains("already in use", error.Message);
	}
}
