/*
 * Lists three internal view modes with explicit values zero to two.
 */
namespace DravoTec.WinForms.Maps
{
    internal enum ViewMode { Primary = 0, Secondary = 1, Tertiary = 2 }
}
