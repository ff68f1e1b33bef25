/*
 * Chooses between hiding drill-down (0) and showing its default form (1).
 */
namespace DravoTec.WinForms.Maps
{
    public enum DrillDownMode
    {
        Hide = 0,
        ShowDefault = 1
    }
}
