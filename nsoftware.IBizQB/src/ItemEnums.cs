namespace nsoftware.IBizQB {
	/// <summary>
	/// The item types of qbXML, in the order an ItemQueryRs lists them: each names its requests and
	/// its Ret aggregate (itService: ItemServiceAdd, ItemServiceRet, ...).
	/// </summary>
	public enum ItemItemTypes { itService = 0, itNonInventory, itOtherCharge, itInventory, itSubtotal, itDiscount, itPayment, itSalesTax, itSalesTaxGroup, itGroup }
}
