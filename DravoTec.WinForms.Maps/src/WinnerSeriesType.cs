/*
 * Declares winner series types, marked as flags, with Min as zero.
 */
using System;

namespace DravoTec.WinForms.Maps
{
    [Flags]
    public enum WinnerSeriesType { Min = 0, Max = 1 }
}
