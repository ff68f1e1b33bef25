using nsoftware.IBizQB;
using Xunit;

/// <summary>
/// The Employee component against the QuickBooks stand-in, each test on a company file of its own.
/// </summary>
public class EmployeeTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this initializer gives each test a fresh
	/// company file.
	/// </summary>
	readonly string file = QuickBooks.NewCompanyFile();

	Employee NewEmployee()
	{
		return QuickBooks.Employee(file);
	}

	/// <summary>
	/// Email is set only here, so later tests can check that an Update which does not touch it
	/// keeps it.
	/// </summary>
	Employee Added(string name)
	{
		var employee = NewEmployee();
		employee.EmployeeName = name;
		employee.Email = "someone@example.com";
		employee.Add();
		return employee;
	}

	[Fact]
	public void Add_FromTheProperties_ThenGetByIdAndByName()
	{
		var employee = NewEmployee();
		employee.EmployeeName = "Ada Lovelace";
		employee.EmployeeType = EmployeeEmployeeTypes.etOfficer;
		employee.Gender = EmployeeGenders.gFemale;
		employee.HiredDate = "1843-07-01";
		employee.PayPeriod = EmployeePayPeriods.ppBiweekly;
		employee.PayrollClassName = "Analysts";
		employee.SickTimeAccrualPeriod = EmployeeSickTimeAccrualPeriods.stapEveryPaycheck;
		employee.SickTimeAvailable = "PT16H0M";
		employee.VacationTimeResetsEachYear = true;
		employee.UseTimeDataToCreatePaychecks = EmployeeUseTimeDataToCreatePaychecks.utdUseTimeData;
		employee.Add();
		// Add fills RefId with the ListID that QuickBooks assigned.
		Assert.NotEqual("", employee.RefId);

		var byId = NewEmployee();
		byId.Get(employee.RefId);
		Assert.Equal("Ada Lovelace", byId.EmployeeName);
		Assert.Equal(EmployeeEmployeeTypes.etOfficer, byId.EmployeeType);
		Assert.Equal(EmployeeGenders.gFemale, byId.Gender);
		Assert.Equal("1843-07-01", byId.HiredDate);
		Assert.Equal(EmployeePayPeriods.ppBiweekly, byId.PayPeriod);
		Assert.Equal("Analysts", byId.PayrollClassName);
		Assert.Equal(EmployeeSickTimeAccrualPeriods.stapEveryPaycheck, byId.SickTimeAccrualPeriod);
		Assert.Equal("PT16H0M", byId.SickTimeAvailable);
		Assert.True(byId.VacationTimeResetsEachYear);
		// A flag that was never set reads back as false.
		Assert.False(byId.SickTimeResetsEachYear);
		Assert.Equal(EmployeeUseTimeDataToCreatePaychecks.utdUseTimeData, byId.UseTimeDataToCreatePaychecks);

		var byName = NewEmployee();
		// Lower case on purpose: the lookup by name ignores case.
		byName.GetByName("ada lovelace");
		Assert.Equal(employee.RefId, byName.RefId);
	}

	[Fact]
	public void Update_SendsAChangedProperty()
	{
		var employee = Added("Grace Hopper");
		employee.ReleasedDate = "1986-08-14";
		employee.Update();

		var other = NewEmployee();
		other.Get(employee.RefId);
		Assert.Equal("1986-08-14", other.ReleasedDate);
		Assert.Equal("someone@example.com", other.Email);
	}

	[Fact]
	public void Delete_RemovesTheEmployeeFromQuickBooks()
	{
		var employee = Added("Alan Turing");
		string id = employee.RefId;
		employee.Delete();
		// Delete clears RefId, and the old id no longer resolves.
		Assert.Equal("", employee.RefId);
		Assert.Throws<IBizQBEmployeeException>(() => NewEmployee().Get(id));
	}

	[Fact]
	public void RequestAggregates_AreTheQbXmlOfAnAddAndOfAnUpdate_WithEnumsAsQbXmlValues()
	{
		var employee = NewEmployee();
		employee.Gender = EmployeeGenders.gMale;
		employee.PayPeriod = EmployeePayPeriods.ppMonthly;
		employee.EmployeeName = "Edsger Dijkstra";
		employee.EmployeeType = EmployeeEmployeeTypes.etRegular;
		// Gender was set before Name, yet the elements come in a fixed order: Name, EmployeeType,
		// Gender, then the payroll block.
		Assert.Equal("<EmployeeAdd><Name>Edsger Dijkstra</Name><EmployeeType>Regular</EmployeeType><Gender>Male</Gender>"
			+ "<EmployeePayrollInfo><PayPeriod>Monthly</PayPeriod></EmployeePayrollInfo></EmployeeAdd>", employee.QBAddRequestAggregate);

		employee.Add();
		// Setting etNone removes EmployeeType from the Mod. EditSequence changes with every write,
		// so only the text around it is compared.
		employee.EmployeeType = EmployeeEmployeeTypes.etNone;
		employee.Notes = "On shortest paths";
		Assert.StartsWith("<EmployeeMod><ListID>" + employee.RefId + "</ListID><EditSequence>", employee.QBUpdateRequestAggregate);
		Assert.EndsWith("</EditSequence><Name>Edsger Dijkstra</Name><Gender>Male</Gender><Notes>On shortest paths</Notes>"
			+ "<EmployeePayrollInfo><PayPeriod>Monthly</PayPeriod></EmployeePayrollInfo></EmployeeMod>", employee.QBUpdateRequestAggregate);
	}

	[Fact]
	public void SettingAStoredResponse_FillsTheProperties_WithNoConnection()
	{
		var employee = NewEmployee();
		employee.QBResponseAggregate = "<EmployeeRet><ListID>80000005-1</ListID><EditSequence>4</EditSequence><Name>Barbara Liskov</Name>"
			+ "<EmployeeAddress><Addr1>77 Massachusetts Ave</Addr1></EmployeeAddress><SSN>123-45-6789</SSN><Gender>Female</Gender>"
			+ "<EmployeePayrollInfo><PayPeriod>Weekly</PayPeriod><UseTimeDataToCreatePaychecks>NotSet</UseTimeDataToCreatePaychecks>"
			+ "<VacationHours><AccrualPeriod>BeginningOfYear</AccrualPeriod><HoursUsed>PT8H0M</HoursUsed></VacationHours></EmployeePayrollInfo></EmployeeRet>";
		Assert.Equal("80000005-1", employee.RefId);
		// Address gives the inner XML of EmployeeAddress as it stands.
		Assert.Equal("<Addr1>77 Massachusetts Ave</Addr1>", employee.Address);
		Assert.Equal("123-45-6789", employee.SSN);
		Assert.Equal(EmployeeGenders.gFemale, employee.Gender);
		Assert.Equal(EmployeePayPeriods.ppWeekly, employee.PayPeriod);
		Assert.Equal(EmployeeUseTimeDataToCreatePaychecks.utdNotSet, employee.UseTimeDataToCreatePaychecks);
		Assert.Equal(EmployeeVacationTimeAccrualPeriods.vtapBeginningOfYear, employee.VacationTimeAccrualPeriod);
		Assert.Equal("PT8H0M", employee.VacationTimeUsed);
		// Without an EmployeeType element the type reads etNone, and without Earnings elements the
		// count is 0.
		Assert.Equal(EmployeeEmployeeTypes.etNone, employee.EmployeeType);
		Assert.Equal(0, employee.EarningsCount);
	}

	[Fact]
	public void EarningsLines_GoToQuickBooks_AndComeBack()
	{
		var employee = NewEmployee();
		employee.EmployeeName = "Ken Thompson";
		// The count has to be set before the lines are indexed. Each line names its wage item by
		// FullName or by ListID, and gives either Rate or RatePercent.
		employee.EarningsCount = 2;
		employee.EarningsWageName[0] = "Salary";
		employee.EarningsRate[0] = 52000;
		employee.EarningsWageId[1] = "80000010-1";
		employee.EarningsRatePercent[1] = 15;
		Assert.Contains("<EmployeePayrollInfo><Earnings><PayrollItemWageRef><FullName>Salary</FullName></PayrollItemWageRef><Rate>52000</Rate></Earnings>"
			+ "<Earnings><PayrollItemWageRef><ListID>80000010-1</ListID></PayrollItemWageRef><RatePercent>15</RatePercent></Earnings></EmployeePayrollInfo>", employee.QBAddRequestAggregate);
		employee.Add();

		var other = NewEmployee();
		other.Get(employee.RefId);
		Assert.Equal(2, other.EarningsCount);
		Assert.Equal("Salary", other.EarningsWageName[0]);
		Assert.Equal(52000, other.EarningsRate[0]);
		Assert.Equal("80000010-1", other.EarningsWageId[1]);
		Assert.Equal(15, other.EarningsRatePercent[1]);
		// A wage id that was never set reads "", and an index at or past EarningsCount throws.
		Assert.Equal("", other.EarningsWageId[0]);
		Assert.Throws<IBizQBEmployeeException>(() => other.EarningsRate[2]);

		// Lowering the count and updating drops the second line in the company file as well.
		other.EarningsCount = 1;
		other.Update();
		employee.Get(employee.RefId);
		Assert.Equal(1, employee.EarningsCount);
	}

	[Fact]
	public void QuickBooksError_RaisesOnError_AndThrows()
	{
		var employee = NewEmployee();
		int code = 0;
		// OnError fires before the exception is thrown, with code 500 for the unknown name.
		employee.OnError += (s, e) => code = e.ErrorCode;
		var error = Assert.Throws<IBizQBEmployeeException>(() => employee.GetByName("Nobody"));
		Assert.Equal(500, code);
		Assert.Contains("Nobody", error.Message);
	}
}
