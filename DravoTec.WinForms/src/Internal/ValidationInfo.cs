namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// The data the chart's wizard is about to use, handed to the gallery
	/// (IGalleryTypeEx.OverrideWizardValidation), which may refuse it with a problem and a solution
	/// text, or choose how the data is read.
	/// </summary>
	public class ValidationInfo
	{
		/// <summary>How many columns of each kind the data has.</summary>
		public struct ColumnCounts
		{
			public int Dates;
			public int Strings;
			public int Integrals;
			public int Numerics;
		}

		public ColumnCounts Columns;
		/// <summary>How the data is read; bits 1 and 2 ask for X values and from values.</summary>
		public int Styles;
		public bool IsStillValid;
		public string ErrorMessageProblem;
		public string ErrorMessageSolution;
		public bool TryCrosstab;
		/// <summary>The series layout the wizard goes on with (e.g. "Simple").</summary>
		public string SeriesConfigPath;
	}
}
