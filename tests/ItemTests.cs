using nsoftware.IBizQB;
using Xunit;

/// <summary>
/// The Item component against the QuickBooks stand-in, each test on a company file of its own.
/// </summary>
public class ItemTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so each test gets its own company file.
	/// </summary>
	readonly string file = QuickBooks.NewCompanyFile();

	Item NewItem()
	{
		return QuickBooks.Item(file);
	}

	Item Added(string name)
	{
		var item = NewItem();
		item.ItemName = name;
		item.Description = "Consulting";
		item.Add();
		return item;
	}

	[Fact]
	public void Add_FromTheProperties_ThenGetByIdAndByName_WhichGiveTheType()
	{
		var item = NewItem();
		// ItemType selects the qbXML element: this item is sent as ItemInventoryAdd.
		item.ItemType = ItemItemTypes.itInventory;
		item.ItemName = "Gear";
		item.Price = 12;
		item.AccountName = "Sales";
		item.PurchaseCost = 7;
		item.PurchaseCOGSAccountName = "Cost of Goods Sold";
		item.PurchaseAssetAccountName = "Inventory Asset";
		item.PurchasePreferredVendorName = "Babbage Supplies";
		item.InventoryQuantityOnHand = 40;
		item.InventoryReorderPoint = 10;
		item.Add();
		Assert.NotEqual("", item.RefId);

		var byId = NewItem();
		byId.Get(item.RefId);
		Assert.Equal(ItemItemTypes.itInventory, byId.ItemType);
		Assert.Equal("Gear", byId.ItemName);
		Assert.Equal(12, byId.Price);
		Assert.Equal("Sales", byId.AccountName);
		Assert.Equal(7, byId.PurchaseCost);
		Assert.Equal("Cost of Goods Sold", byId.PurchaseCOGSAccountName);
		Assert.Equal("Inventory Asset", byId.PurchaseAssetAccountName);
		Assert.Equal("Babbage Supplies", byId.PurchasePreferredVendorName);
		Assert.Equal(40, byId.InventoryQuantityOnHand);
		Assert.Equal(10, byId.InventoryReorderPoint);

		var byName = NewItem();
		// The lookup ignores case, and the response also sets ItemType.
		byName.GetByName("gear");
		Assert.Equal(item.RefId, byName.RefId);
		Assert.Equal(ItemItemTypes.itInventory, byName.ItemType);
	}

	[Fact]
	public void Update_SendsAChangedProperty()
	{
		var item = Added("Advice");
		item.Price = 90;
		item.Update();

		var other = NewItem();
		other.Get(item.RefId);
		Assert.Equal(90, other.Price);
		// Description was set only at Add; changing Price and updating keeps it.
		Assert.Equal("Consulting", other.Description);
	}

	[Fact]
	public void Delete_RemovesTheItemFromQuickBooks()
	{
		var item = Added("Tuition");
		string id = item.RefId;
		item.Delete();
		Assert.Equal("", item.RefId);
		Assert.Throws<IBizQBItemException>(() => NewItem().Get(id));
	}

	[Fact]
	public void RequestAggregates_AreTheQbXmlOfAnAddAndOfAnUpdate_OfTheType()
	{
		var item = NewItem();
		item.ItemType = ItemItemTypes.itInventory;
		item.InventoryQuantityOnHand = 5;
		item.ItemName = "Bolt";
		item.Price = 2;
		// The elements come in a fixed order (Name, SalesPrice, QuantityOnHand), whatever order
		// the properties were set in.
		Assert.Equal("<ItemInventoryAdd><Name>Bolt</Name><SalesPrice>2</SalesPrice><QuantityOnHand>5</QuantityOnHand></ItemInventoryAdd>", item.QBAddRequestAggregate);

		// The quantity on hand is the Add's only.
		item.Add();
		Assert.StartsWith("<ItemInventoryMod><ListID>" + item.RefId + "</ListID><EditSequence>", item.QBUpdateRequestAggregate);
		Assert.EndsWith("</EditSequence><Name>Bolt</Name><SalesPrice>2</SalesPrice></ItemInventoryMod>", item.QBUpdateRequestAggregate);
	}

	[Fact]
	public void APurchaseField_MakesAServiceSoldAndBought_KeepingItsSalesFields()
	{
		var item = NewItem();
		// With no ItemType set the item is a service, and with sales fields only it is sent as
		// SalesOrPurchase with Desc, Price and AccountRef.
		item.ItemName = "Repair";
		item.Description = "Repair work";
		item.Price = 60;
		item.AccountName = "Service Income";
		Assert.Equal("<ItemServiceAdd><Name>Repair</Name><SalesOrPurchase><Desc>Repair work</Desc><Price>60</Price>"
			+ "<AccountRef><FullName>Service Income</FullName></AccountRef></SalesOrPurchase></ItemServiceAdd>", item.QBAddRequestAggregate);

		// Any purchase field switches the item to SalesAndPurchase. The values already set move
		// over under new names: Desc becomes SalesDesc, Price becomes SalesPrice and AccountRef
		// becomes IncomeAccountRef.
		item.PurchaseCost = 35;
		Assert.Equal("<ItemServiceAdd><Name>Repair</Name><SalesAndPurchase><SalesDesc>Repair work</SalesDesc><SalesPrice>60</SalesPrice>"
			+ "<IncomeAccountRef><FullName>Service Income</FullName></IncomeAccountRef><PurchaseCost>35</PurchaseCost></SalesAndPurchase></ItemServiceAdd>", item.QBAddRequestAggregate);
		Assert.Equal("Repair work", item.Description);
	}

	[Fact]
	public void AFieldTheTypeLacks_IsRefused_AndChangingTheTypeMovesTheFields()
	{
		var item = NewItem();
		item.ItemType = ItemItemTypes.itSubtotal;
		item.Description = "Subtotal";
		// A subtotal has neither a price nor lines. A refused setter throws and leaves the value
		// at 0.
		Assert.Throws<IBizQBItemException>(() => item.Price = 5);
		Assert.Throws<IBizQBItemException>(() => item.LineItemCount = 1);
		Assert.Equal(0, item.Price);

		// Description carries over to the new type as ItemDesc, and PricePercent is written as
		// DiscountRatePercent.
		item.ItemType = ItemItemTypes.itDiscount;
		item.PricePercent = 10;
		Assert.Equal("<ItemDiscountAdd><ItemDesc>Subtotal</ItemDesc><DiscountRatePercent>10</DiscountRatePercent></ItemDiscountAdd>", item.QBAddRequestAggregate);
	}

	[Fact]
	public void SettingAStoredResponse_FillsTheProperties_WithNoConnection()
	{
		var item = NewItem();
		// The name of the Ret element decides ItemType, so ItemGroupRet gives itGroup. A line may
		// hold both ListID and FullName, or FullName alone.
		item.QBResponseAggregate = "<ItemGroupRet><ListID>80000009-1</ListID><EditSequence>1</EditSequence><Name>Starter Kit</Name><ItemDesc>Kit</ItemDesc>"
			+ "<ItemGroupLine><ItemRef><ListID>80000001-1</ListID><FullName>Gear</FullName></ItemRef><Quantity>4</Quantity></ItemGroupLine>"
			+ "<ItemGroupLine><ItemRef><FullName>Bolt</FullName></ItemRef><Quantity>12</Quantity></ItemGroupLine></ItemGroupRet>";
		Assert.Equal(ItemItemTypes.itGroup, item.ItemType);
		Assert.Equal("80000009-1", item.RefId);
		Assert.Equal("Kit", item.Description);
		Assert.Equal(2, item.LineItemCount);
		Assert.Equal("80000001-1", item.LineItemId[0]);
		Assert.Equal("Bolt", item.LineItemName[1]);
		Assert.Equal(12, item.LineItemQuantity[1]);
		Assert.Equal(0, item.SalesTaxItemCount);
	}

	[Fact]
	public void Lines_GoToQuickBooks_AndComeBack()
	{
		var group = NewItem();
		group.ItemType = ItemItemTypes.itGroup;
		group.ItemName = "Toolbox";
		// Each group line names its item by FullName or by ListID and has its own quantity.
		group.LineItemCount = 2;
		group.LineItemName[0] = "Hammer";
		group.LineItemQuantity[0] = 1;
		group.LineItemId[1] = "80000002-1";
		group.LineItemQuantity[1] = 3;
		group.Add();

		var taxes = NewItem();
		taxes.ItemType = ItemItemTypes.itSalesTaxGroup;
		taxes.ItemName = "County and State";
		// Sales tax lines carry no quantity, only an ItemSalesTaxRef by FullName or by ListID.
		taxes.SalesTaxItemCount = 2;
		taxes.SalesTaxItemName[0] = "County";
		taxes.SalesTaxItemId[1] = "80000004-1";
		Assert.Equal("<ItemSalesTaxGroupAdd><Name>County and State</Name><ItemSalesTaxRef><FullName>County</FullName></ItemSalesTaxRef>"
			+ "<ItemSalesTaxRef><ListID>80000004-1</ListID></ItemSalesTaxRef></ItemSalesTaxGroupAdd>", taxes.QBAddRequestAggregate);
		taxes.Add();

		var other = NewItem();
		other.Get(group.RefId);
		Assert.Equal(2, other.LineItemCount);
		Assert.Equal("Hammer", other.LineItemName[0]);
		Assert.Equal(1, other.LineItemQuantity[0]);
		Assert.Equal("80000002-1", other.LineItemId[1]);
		Assert.Equal(3, other.LineItemQuantity[1]);
		// Reusing the same object: GetByName replaces its type and its lines.
		other.GetByName("County and State");
		Assert.Equal(ItemItemTypes.itSalesTaxGroup, other.ItemType);
		Assert.Equal(2, other.SalesTaxItemCount);
		Assert.Equal("County", other.SalesTaxItemName[0]);
		Assert.Equal("80000004-1", other.SalesTaxItemId[1]);
	}

	[Fact]
	public void QuickBooksError_RaisesOnError_AndThrows()
	{
		// The first Widget is a service. The second has another type but the same name, and
		// QuickBooks refuses it with code 3100.
		Added("Widget");
		var item = NewItem();
		item.ItemType = ItemItemTypes.itNonInventory;
		item.ItemName = "Widget";
		int code = 0;
		item.OnError += (s, e) => code = e.ErrorCode;
		var error = Assert.Throws<IBizQBItemException>(() => item.Add());
		Assert.Equal(3100, code);
		Assert.Contains("already in use", error.Message);
	}
}
