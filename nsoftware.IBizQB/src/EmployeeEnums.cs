namespace nsoftware.IBizQB {
	// Employee's enums. Each member after the first is the qbXML value of its name, in the order qbXML
	// lists them; the first (0, the default) is "not given", so the element is left out.
	public enum EmployeeEmployeeTypes { etNone = 0, etOfficer, etOwner, etRegular, etStatutory }
	public enum EmployeeGenders { gNone = 0, gMale, gFemale }
	public enum EmployeePayPeriods { ppNone = 0, ppDaily, ppWeekly, ppBiweekly, ppSemimonthly, ppMonthly, ppQuarterly, ppYearly }
	public enum EmployeeSickTimeAccrualPeriods { stapNone = 0, stapBeginningOfYear, stapEveryHourOnPaycheck, stapEveryPaycheck }
	public enum EmployeeVacationTimeAccrualPeriods { vtapNone = 0, vtapBeginningOfYear, vtapEveryHourOnPaycheck, vtapEveryPaycheck }
	// qbXML's own first value, NotSet, is the one left out.
	public enum EmployeeUseTimeDataToCreatePaychecks { utdNotSet = 0, utdUseTimeData, utdDoNotUseTimeData }
}
