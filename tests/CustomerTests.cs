using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using nsoftware.IBizQB;
using Xunit;

/// <summary>
/// The Customer component against the QuickBooks stand-in, each test on a company file of its own.
/// </summary>
public class CustomerTests
{
	/// <summary>
	/// xUnit creates the class afresh for each test, so every test gets its own company file and
	/// sees no other test's customers.
	/// </summary>
	readonly string file = QuickBooks.NewCompanyFile();

	Customer NewCustomer()
	{
		return QuickBooks.Customer(file);
	}

	Customer Added(string name)
	{
		var customer = NewCustomer();
		customer.CustomerName = name;
		customer.Email = "someone@example.com";
		customer.Add();
		return customer;
	}

	[Fact]
	public void Add_FromTheProperties_ThenGetByIdAndByName()
	{
		var customer = NewCustomer();
		customer.CustomerName = "Ada Lovelace";
		customer.CompanyName = "Analytical Engines";
		customer.CreditLimit = 1500;
		customer.BillingAddress = "<Addr1>12 St James's Square</Addr1><City>London</City>";
		customer.Add();
		// Add fills RefId from the id the add returned.
		Assert.NotEqual("", customer.RefId);

		var byId = NewCustomer();
		byId.Get(customer.RefId);
		Assert.Equal("Ada Lovelace", byId.CustomerName);
		Assert.Equal("Analytical Engines", byId.CompanyName);
		Assert.Equal(1500, byId.CreditLimit);
		Assert.Equal(customer.BillingAddress, byId.BillingAddress);

		var byName = NewCustomer();
		// Lookup by name ignores case.
		byName.GetByName("ada lovelace");
		Assert.Equal(customer.RefId, byName.RefId);
	}

	[Fact]
	public void Update_SendsAChangedProperty()
	{
		var customer = Added("Grace Hopper");
		customer.Phone = "555-0199";
		customer.Update();

		var other = NewCustomer();
		other.Get(customer.RefId);
		Assert.Equal("555-0199", other.Phone);
		Assert.Equal("Grace Hopper", other.CustomerName);
	}

	[Fact]
	public void Get_ReadsTheOpenBalanceQuickBooksWasGiven_AsTheBalance()
	{
		QuickBooks.Send(file, "<CustomerAddRq><CustomerAdd><Name>Claude Shannon</Name><OpenBalance>412.60</OpenBalance></CustomerAdd></CustomerAddRq>");
		var customer = NewCustomer();
		customer.GetByName("Claude Shannon");
		// Balance is whole: 412.60 reads as 412, the fraction dropped.
		Assert.Equal(412, customer.Balance);
	}

	[Fact]
	public void Delete_RemovesTheCustomerFromQuickBooks()
	{
		var customer = Added("Alan Turing");
		string id = customer.RefId;
		customer.Delete();
		Assert.Equal("", customer.RefId);
		Assert.Throws<IBizQBCustomerException>(() => NewCustomer().Get(id));
	}

	[Fact]
	public void RequestAggregates_AreTheQbXmlOfAnAddAndOfAnUpdate()
	{
		var customer = NewCustomer();
		customer.TermsName = "Net 30";
		customer.CustomerName = "Edsger Dijkstra";
		// Name comes before TermsRef whatever order the properties were set in.
		Assert.Equal("<CustomerAdd><Name>Edsger Dijkstra</Name><TermsRef><FullName>Net 30</FullName></TermsRef></CustomerAdd>", customer.QBAddRequestAggregate);

		customer.Add();
		customer.Notes = "On shortest paths";
		// An update carries ListID and EditSequence first. The sequence value varies, so only the
		// two ends are checked.
		Assert.StartsWith("<CustomerMod><ListID>" + customer.RefId + "</ListID><EditSequence>", customer.QBUpdateRequestAggregate);
		Assert.EndsWith("</EditSequence><Name>Edsger Dijkstra</Name><TermsRef><FullName>Net 30</FullName></TermsRef><Notes>On shortest paths</Notes></CustomerMod>", customer.QBUpdateRequestAggregate);
	}

	[Fact]
	public void SettingAStoredResponse_FillsTheProperties_WithNoConnection()
	{
		var customer = NewCustomer();
		var statuses = new List<string>();
		customer.OnStatus += (s, e) => statuses.Add(e.Message);
		// Setting the response parses it locally. No request is sent and no status is raised.
		customer.QBResponseAggregate = "<CustomerRet><ListID>80000007-1</ListID><EditSequence>3</EditSequence><Name>Barbara Liskov</Name><IsActive>false</IsActive>"
			+ "<CreditCardInfo><CreditCardNumber>4111111111111111</CreditCardNumber><ExpirationMonth>12</ExpirationMonth></CreditCardInfo><TotalBalance>250.75</TotalBalance></CustomerRet>";
		Assert.Equal("80000007-1", customer.RefId);
		Assert.Equal("Barbara Liskov", customer.CustomerName);
		Assert.False(customer.IsActive);
		Assert.Equal("4111111111111111", customer.CreditCardNumber);
		Assert.Equal(12, customer.CreditCardExpMonth);
		// 250.75 reads as 250, the fraction dropped.
		Assert.Equal(250, customer.Balance);
		Assert.Empty(statuses);
	}

	[Fact]
	public void CustomFields_AreSetInQuickBooks_AndReadBack()
	{
		var customer = Added("Ken Thompson");
		customer.SetCustomField("Region", "West");
		Assert.Equal("West", customer.GetCustomField("Region"));

		var other = NewCustomer();
		other.Get(customer.RefId);
		Assert.Equal("West", other.GetCustomField("Region"));
		// An unset custom field reads as an empty string.
		Assert.Equal("", other.GetCustomField("Unset"));
	}

	[Fact]
	public void AXMExport_ThenAXMImport_RoundTripsTheObject()
	{
		var customer = Added("Dennis Ritchie");
		var copy = NewCustomer();
		copy.AXMImport(customer.AXMExport());
		Assert.Equal(customer.RefId, copy.RefId);
		Assert.Equal("Dennis Ritchie", copy.CustomerName);
		Assert.Equal("someone@example.com", copy.Email);

		// The import carries the id and edit sequence, so the copy can update the customer.
		copy.Email = "dmr@example.com";
		copy.Update();
		customer.Get(customer.RefId);
		Assert.Equal("dmr@example.com", customer.Email);
	}

	[Fact]
	public void OpenQBConnection_KeepsOneSessionForTheRequests_UntilClose()
	{
		var customer = NewCustomer();
		var statuses = new List<string>();
		customer.OnStatus += (s, e) => statuses.Add(e.Message);
		customer.OpenQBConnection();
		Assert.Equal(file, customer.QBOpenCompanyFile);
		customer.CustomerName = "Barbara Liskov";
		customer.Add();
		customer.Get(customer.RefId);
		customer.CloseQBConnection();
		Assert.Equal("", customer.QBOpenCompanyFile);
		// Add and Get share the session opened here: one open and one close in all.
		Assert.Single(statuses, m => m.StartsWith("Session opened"));
		Assert.Single(statuses, m => m.StartsWith("Session closed"));
	}

	[Fact]
	public void Config_ReadsAndSetsIgnoreEventErrors_WhichDropsHandlerExceptions()
	{
		var customer = NewCustomer();
		customer.CustomerName = "Niklaus Wirth";
		customer.OnStatus += (s, e) => throw new InvalidOperationException("handler failed");
		Assert.Equal("false", customer.Config("IgnoreEventErrors"));
		// By default a handler's exception fails the call.
		Assert.Throws<IBizQBCustomerException>(() => customer.Add());

		// Setting a value returns an empty string. An unknown name throws below.
		Assert.Equal("", customer.Config("IgnoreEventErrors=true"));
		Assert.Equal("true", customer.Config("IgnoreEventErrors"));
		customer.Add();
		Assert.NotEqual("", customer.RefId);
		Assert.Throws<IBizQBCustomerException>(() => customer.Config("NoSuchSetting"));
	}

	[Fact]
	public void CheckRequestStatus_AnswersForARequestSentWithAnId_AndNotForOneNeverSent()
	{
		var customer = NewCustomer();
		customer.CustomerName = "Frances Allen";
		customer.QBRequestId = "add-frances";
		customer.Add();
		string status = customer.CheckRequestStatus("add-frances");
		Assert.Contains("statusCode=\"0\"", status);
		Assert.Contains(customer.RefId, status);
		// An id never sent yields an empty string, not an error.
		Assert.Equal("", customer.CheckRequestStatus("never-sent"));
	}

	[Fact]
	public void WebExport_CommitsTheObject_WhoseOutcomeIsCheckedLater()
	{
		var customer = NewCustomer();
		customer.CustomerName = "John Backus";
		customer.WebExport();
		Assert.NotEqual("", customer.QBRequestId);
		// WebExport gives the request an id but fills no RefId. The customer is found later by
		// name.
		Assert.Equal("", customer.RefId);
		Assert.Contains("<Name>John Backus</Name>", customer.CheckRequestStatus(customer.QBRequestId));

		var other = NewCustomer();
		other.GetByName("John Backus");
		Assert.NotEqual("", other.RefId);
	}

	[Fact]
	public void QuickBooksError_RaisesOnError_AndThrows_LeavingTheFieldsBlank()
	{
		var customer = NewCustomer();
		customer.CustomerName = "left over";
		int code = 0;
		string description = null;
		customer.OnError += (s, e) => { code = e.ErrorCode; description = e.Description; };
		var error = Assert.Throws<IBizQBCustomerException>(() => customer.Get("80000099-1"));
		// The failed lookup reports code 500 and names the id, both in the event and in the
		// exception.
		Assert.Equal(500, code);
		Assert.Contains("80000099-1", description);
		Assert.Contains("80000099-1", error.Message);
		// A failed Get clears the fields rather than keeping the earlier name.
		Assert.Equal("", customer.CustomerName);
	}

	[Fact]
	public void EventsThroughInvokeThrough_RunOnTheControlsThread()
	{
		Form form = null;
		int uiThread = 0;
		var ready = new ManualResetEventSlim();
		var ui = new Thread(() => {
			form = new Form();
			// Reading Handle creates the window on this thread, so calls can be marshalled to it
			// before Run starts.
			IntPtr handle = form.Handle;
			uiThread = Thread.CurrentThread.ManagedThreadId;
			ready.Set();
			Application.Run(form);
		});
		// Windows Forms needs a single-threaded apartment.
		ui.SetApartmentState(ApartmentState.STA);
		// A background thread cannot keep the test process alive if the form never closes.
		ui.IsBackground = true;
		ui.Start();
		ready.Wait();
		try {
			var customer = NewCustomer();
			customer.InvokeThrough = form;
			int handlerThread = 0;
			customer.OnError += (s, e) => handlerThread = Thread.CurrentThread.ManagedThreadId;
			var error = Assert.Throws<IBizQBCustomerException>(() => customer.Get("80000099-1"));
			Assert.Contains("QuickBooks error 500", error.Message);
			Assert.Equal(uiThread, handlerThread);
		} finally {
			// BeginInvoke closes the form on its own thread, which ends Application.Run so Join
			// returns.
			form.BeginInvoke(new Action(form.Close));
			ui.Join();
		}
	}

	[Fact]
	public void Constructors_WithoutALicence_ThrowLicenseException()
	{
		// Both constructors check the licence, with or without a runtime key.
		Assert.Throws<LicenseException>(() => new Customer());
		Assert.Throws<LicenseException>(() => new Customer("a runtime licence"));
	}
}
