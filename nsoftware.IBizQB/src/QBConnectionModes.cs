namespace nsoftware.IBizQB {
	/// <summary>How each component reaches QuickBooks: qbmLocalOrNetwork, its request processor on this machine or network.</summary>
	public enum CustomerQBConnectionModes { qbmLocalOrNetwork = 0 }
	public enum EmployeeQBConnectionModes { qbmLocalOrNetwork = 0 }
	public enum ItemQBConnectionModes { qbmLocalOrNetwork = 0 }
	public enum VendorQBConnectionModes { qbmLocalOrNetwork = 0 }
	public enum SalesreceiptQBConnectionModes { qbmLocalOrNetwork = 0 }
	public enum ObjsearchQBConnectionModes { qbmLocalOrNetwork = 0 }
	public enum CompanyQBConnectionModes { qbmLocalOrNetwork = 0 }
}
