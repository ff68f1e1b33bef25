/*
 * Defines four named choices: Auto, DatesAsLabels, XValues and CompressedXValues.
 */
namespace DravoTec.WinForms.DataProviders
{
	using DravoTec.WinForms.Internal;

	public enum RowHeadingSettings { Auto, DatesAsLabels, XValues, CompressedXValues }
}
