namespace nsoftware.IBizQB {
	// Objsearch's enums. ActiveStatus and PaidStatus are qbXML's values of those names in the order qbXML
	// lists them; the first (0, the default) is qbXML's default, so it is left out of the query.
	public enum ObjsearchActiveStatus { asActiveOnly = 0, asInactiveOnly, asAll }
	public enum ObjsearchPaidStatus { psAll = 0, psPaidOnly, psNotPaidOnly }
	// The queries a search makes: the lists of the Customer, Employee, Item and Vendor components, then the
	// transactions: Salesreceipt's and the two that PaidStatus and IncludeLinkedTxns apply to.
	public enum ObjsearchQueryTypes { qtCustomer = 0, qtEmployee, qtItem, qtVendor, qtSalesReceipt, qtInvoice, qtBill }
	// The item types of an item search: all (0), or one type, in the order of ItemItemTypes.
	public enum ObjsearchItemTypes { itAll = 0, itService, itNonInventory, itOtherCharge, itInventory, itSubtotal, itDiscount, itPayment, itSalesTax, itSalesTaxGroup, itGroup }
}
