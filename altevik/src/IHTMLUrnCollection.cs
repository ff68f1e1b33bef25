namespace altevik
{
	/// <summary>
	/// A collection of URNs, read by index.
	/// </summary>
	public interface IHTMLUrnCollection
	{
		string item(int index);
	}

	/// <summary>
	/// Coclass interface of HTMLUrnCollectionClass.
	/// </summary>
	public interface HTMLUrnCollection : IHTMLUrnCollection
	{
	}
}
