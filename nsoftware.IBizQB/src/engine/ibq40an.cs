using System;
using nsoftware.IBizQB;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// Employee's engine: the qbXML Employee list entity. Each property is the element at its path
	/// in the EmployeeRet aggregate, the payroll ones in its EmployeePayrollInfo, the earnings lines
	/// its Earnings; the paths Add and Update send are listed in qbXML order.
	/// </summary>
	internal class ibq40an : EntityEngine {
		/// <summary>
		/// The earnings paths in the constructor and every Line path start with this. EarningsCount
		/// passes it to Lines and SetLines as the repeated aggregate's path.
		/// </summary>
		const string Earnings = "EmployeePayrollInfo/Earnings";
		// The qbXML values of the enums, by the enum's value; "" is "not given".
		static readonly string[] Types = { "", "Officer", "Owner", "Regular", "Statutory" };
		static readonly string[] Genders = { "", "Male", "Female" };
		static readonly string[] PayPeriods = { "", "Daily", "Weekly", "Biweekly", "Semimonthly", "Monthly", "Quarterly", "Yearly" };
		static readonly string[] AccrualPeriods = { "", "BeginningOfYear", "EveryHourOnPaycheck", "EveryPaycheck" };
		/// <summary>
		/// Unlike the other tables, index 0 here holds "NotSet" rather than "". WriteEnum still
		/// writes 0 as "", so "NotSet" is never sent. Reading either "NotSet" or an unknown value
		/// gives 0.
		/// </summary>
		static readonly string[] UseTimeData = { "NotSet", "UseTimeData", "DoNotUseTimeData" };

		/// <summary>
		/// "ListID" is the id element, and RefId reads it. It is not in the path list, so it has no
		/// setter. Keep the list in qbXML element order. qbXML validates element order against its
		/// schema, so a request whose elements are out of order is rejected.
		/// </summary>
		internal ibq40an(Employee owner, ibq40dc sink) : base("Employee", "ListID", sink,
			"Name", "IsActive", "EmployeeAddress", "Phone", "AltPhone", "SSN", "Email", "EmployeeType", "Gender",
			"HiredDate", "ReleasedDate", "AccountNumber", "Notes", "EmployeePayrollInfo/PayPeriod",
			"EmployeePayrollInfo/ClassRef/ListID", "EmployeePayrollInfo/ClassRef/FullName",
			Earnings + "/PayrollItemWageRef/ListID", Earnings + "/PayrollItemWageRef/FullName", Earnings + "/Rate",
			Earnings + "/RatePercent", "EmployeePayrollInfo/UseTimeDataToCreatePaychecks",
			"EmployeePayrollInfo/SickHours/HoursAvailable", "EmployeePayrollInfo/SickHours/AccrualPeriod",
			"EmployeePayrollInfo/SickHours/HoursAccrued", "EmployeePayrollInfo/SickHours/MaximumHours",
			"EmployeePayrollInfo/SickHours/IsResettingHoursEachNewYear", "EmployeePayrollInfo/SickHours/HoursUsed",
			"EmployeePayrollInfo/SickHours/AccrualStartDate", "EmployeePayrollInfo/VacationHours/HoursAvailable",
			"EmployeePayrollInfo/VacationHours/AccrualPeriod", "EmployeePayrollInfo/VacationHours/HoursAccrued",
			"EmployeePayrollInfo/VacationHours/MaximumHours", "EmployeePayrollInfo/VacationHours/IsResettingHoursEachNewYear",
			"EmployeePayrollInfo/VacationHours/HoursUsed", "EmployeePayrollInfo/VacationHours/AccrualStartDate") {}

		int ReadEnum(string path, string[] values) {
			// An absent or unknown value gives 0, because IndexOf returns -1 and Max lifts it. For
			// example, "Contractor" in Types gives 0, not an error.
			return Math.Max(0, Array.IndexOf(values, Read(path)));
		}

		void WriteEnum(string path, string[] values, int value) {
			// Only indexes into the table are accepted. For Types, 0 to 4 pass and 5 or -1 throw.
			if (value < 0 || value >= values.Length) throw new ibq40d8("Invalid value " + value + " for " + path + ".");
			// 0 writes "", which stands for "not given", whatever the table holds at index 0. For
			// example, Types value 3 writes "Regular".
			Write(path, value == 0 ? "" : values[value]);
		}

		// The path of a field of the earnings line at index i.
		static string Line(int i, string field) {
			// For example, Line(2, "Rate") is "EmployeePayrollInfo/Earnings[2]/Rate".
			return Earnings + "[" + i + "]/" + field;
		}

		// AccountNumber
		public ibq40n n() { return Text("AccountNumber"); }
		public void d(ibq40n value) { SetText("AccountNumber", value); }

		// Address
		public ibq40n l() { return Text("EmployeeAddress"); }
		public void e(ibq40n value) { SetText("EmployeeAddress", value); }

		// AltPhone
		public ibq40n h() { return Text("AltPhone"); }
		public void x(ibq40n value) { SetText("AltPhone", value); }

		// EarningsCount
		public int a() { return Lines(Earnings); }
		public void d(int value) { SetLines(Earnings, value); }

		// EarningsRate[i]
		public int c(int i) { return ReadInt(Line(i, "Rate")); }
		public void b(int i, int value) { WriteInt(Line(i, "Rate"), value); }

		// EarningsRatePercent[i]
		public int a(int i) { return ReadInt(Line(i, "RatePercent")); }
		public void a(int i, int value) { WriteInt(Line(i, "RatePercent"), value); }

		// EarningsWageId[i]
		public ibq40n b(int i) { return Text(Line(i, "PayrollItemWageRef/ListID")); }
		public void a(int i, ibq40n value) { SetText(Line(i, "PayrollItemWageRef/ListID"), value); }

		// EarningsWageName[i]
		public ibq40n j(int i) { return Text(Line(i, "PayrollItemWageRef/FullName")); }
		public void b(int i, ibq40n value) { SetText(Line(i, "PayrollItemWageRef/FullName"), value); }

		// Email
		public ibq40n k() { return Text("Email"); }
		public void q(ibq40n value) { SetText("Email", value); }

		// EmployeeName
		public ibq40n c() { return Text("Name"); }
		public void j(ibq40n value) { SetText("Name", value); }

		// EmployeeType
		public int d() { return ReadEnum("EmployeeType", Types); }
		/// <summary>
		/// The value is the index into Types: 1 is Officer and 4 is Statutory. 0 leaves the type
		/// not given.
		/// </summary>
		public void i(int value) { WriteEnum("EmployeeType", Types, value); }

		// Gender
		public int u() { return ReadEnum("Gender", Genders); }
		public void f(int value) { WriteEnum("Gender", Genders, value); }

		// HiredDate
		public ibq40n x() { return Text("HiredDate"); }
		public void n(ibq40n value) { SetText("HiredDate", value); }

		// IsActive
		public bool p() { return ReadBool("IsActive", true); }
		public void c(bool value) { WriteBool("IsActive", value); }

		// Notes
		public ibq40n g() { return Text("Notes"); }
		public void a(ibq40n value) { SetText("Notes", value); }

		// PayPeriod
		public int t() { return ReadEnum("EmployeePayrollInfo/PayPeriod", PayPeriods); }
		/// <summary>
		/// The value is the index into PayPeriods: 1 is Daily and 7 is Yearly. 0 leaves it not
		/// given.
		/// </summary>
		public void h(int value) { WriteEnum("EmployeePayrollInfo/PayPeriod", PayPeriods, value); }

		// PayrollClassId
		public ibq40n v() { return Text("EmployeePayrollInfo/ClassRef/ListID"); }
		public void w(ibq40n value) { SetText("EmployeePayrollInfo/ClassRef/ListID", value); }

		// PayrollClassName
		public ibq40n s() { return Text("EmployeePayrollInfo/ClassRef/FullName"); }
		public void y(ibq40n value) { SetText("EmployeePayrollInfo/ClassRef/FullName", value); }

		// Phone
		public ibq40n ac() { return Text("Phone"); }
		public void g(ibq40n value) { SetText("Phone", value); }

		// RefId (read only)
		public ibq40n af() { return Text("ListID"); }

		// ReleasedDate
		public ibq40n aa() { return Text("ReleasedDate"); }
		public void i(ibq40n value) { SetText("ReleasedDate", value); }

		// SickAccrualStartDate
		public ibq40n j() { return Text("EmployeePayrollInfo/SickHours/AccrualStartDate"); }
		public void f(ibq40n value) { SetText("EmployeePayrollInfo/SickHours/AccrualStartDate", value); }

		// SickMaximumTime
		public ibq40n w() { return Text("EmployeePayrollInfo/SickHours/MaximumHours"); }
		public void u(ibq40n value) { SetText("EmployeePayrollInfo/SickHours/MaximumHours", value); }

		// SickTimeAccrualPeriod
		public int r() { return ReadEnum("EmployeePayrollInfo/SickHours/AccrualPeriod", AccrualPeriods); }
		/// <summary>
		/// Sick and vacation time share AccrualPeriods, so the same index means the same period for
		/// both.
		/// </summary>
		public void g(int value) { WriteEnum("EmployeePayrollInfo/SickHours/AccrualPeriod", AccrualPeriods, value); }

		// SickTimeAccrued
		public ibq40n i() { return Text("EmployeePayrollInfo/SickHours/HoursAccrued"); }
		public void o(ibq40n value) { SetText("EmployeePayrollInfo/SickHours/HoursAccrued", value); }

		// SickTimeAvailable
		public ibq40n z() { return Text("EmployeePayrollInfo/SickHours/HoursAvailable"); }
		public void t(ibq40n value) { SetText("EmployeePayrollInfo/SickHours/HoursAvailable", value); }

		// SickTimeResetsEachYear
		public bool e() { return ReadBool("EmployeePayrollInfo/SickHours/IsResettingHoursEachNewYear", false); }
		public void a(bool value) { WriteBool("EmployeePayrollInfo/SickHours/IsResettingHoursEachNewYear", value); }

		// SickTimeUsed
		public ibq40n y() { return Text("EmployeePayrollInfo/SickHours/HoursUsed"); }
		public void h(ibq40n value) { SetText("EmployeePayrollInfo/SickHours/HoursUsed", value); }

		// SSN
		public ibq40n am() { return Text("SSN"); }
		public void v(ibq40n value) { SetText("SSN", value); }

		// UseTimeDataToCreatePaychecks
		public int f() { return ReadEnum("EmployeePayrollInfo/UseTimeDataToCreatePaychecks", UseTimeData); }
		/// <summary>
		/// The value is the index into UseTimeData. 1 writes "UseTimeData" and 2 writes
		/// "DoNotUseTimeData".
		/// </summary>
		public void e(int value) { WriteEnum("EmployeePayrollInfo/UseTimeDataToCreatePaychecks", UseTimeData, value); }

		// VacationAccrualStartDate
		public ibq40n aj() { return Text("EmployeePayrollInfo/VacationHours/AccrualStartDate"); }
		public void r(ibq40n value) { SetText("EmployeePayrollInfo/VacationHours/AccrualStartDate", value); }

		// VacationMaximumTime
		public ibq40n al() { return Text("EmployeePayrollInfo/VacationHours/MaximumHours"); }
		public void k(ibq40n value) { SetText("EmployeePayrollInfo/VacationHours/MaximumHours", value); }

		// VacationTimeAccrualPeriod
		public int q() { return ReadEnum("EmployeePayrollInfo/VacationHours/AccrualPeriod", AccrualPeriods); }
		public void k(int value) { WriteEnum("EmployeePayrollInfo/VacationHours/AccrualPeriod", AccrualPeriods, value); }

		// VacationTimeAccrued
		public ibq40n o() { return Text("EmployeePayrollInfo/VacationHours/HoursAccrued"); }
		public void l(ibq40n value) { SetText("EmployeePayrollInfo/VacationHours/HoursAccrued", value); }

		// VacationTimeAvailable
		public ibq40n m() { return Text("EmployeePayrollInfo/VacationHours/HoursAvailable"); }
		public void s(ibq40n value) { SetText("EmployeePayrollInfo/VacationHours/HoursAvailable", value); }

		// VacationTimeResetsEachYear
		public bool b() { return ReadBool("EmployeePayrollInfo/VacationHours/IsResettingHoursEachNewYear", false); }
		public void b(bool value) { WriteBool("EmployeePayrollInfo/VacationHours/IsResettingHoursEachNewYear", value); }

		// VacationTimeUsed
		public ibq40n an() { return Text("EmployeePayrollInfo/VacationHours/HoursUsed"); }
		public void m(ibq40n value) { SetText("EmployeePayrollInfo/VacationHours/HoursUsed", value); }
	}
}
