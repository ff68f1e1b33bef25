/*
 * Holds a static Write method taking a chart element, message and format arguments.
 */
namespace DravoTec.WinForms
{
	internal class ChartTrace
	{
		const string cs = "DravoTec ";
		public static void Write(ChartElement cv, string msg,params object[] prms)
		{
		}
	}
}
