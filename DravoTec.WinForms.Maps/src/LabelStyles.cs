/*
 * Declares label display options that can be combined as bit flags.
 */
using System;

namespace DravoTec.WinForms.Maps
{
    [Flags]
    public enum LabelStyles { ShowThisLevelOnly = 1, DontShowParentLevels = 2, ShowRegionBorders = 4, ShowNothing = 8 }
}
