namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// An extension component linked to a chart; LinkedExtensionDesigner sets its Chart.
	/// </summary>
	public interface ILinkedExtension
	{
		Chart Chart { get; set; }
	}
}
