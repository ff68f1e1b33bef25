/*
 * Flags for where label links are searched.
 */
namespace DravoTec.WinForms.Maps
{
    using System;

    [Flags]
    public enum LabelLinkSearchTypes
    {
        FromDisplay = 2,
        /// <summary>
        /// FromData is zero, so it means that neither other bit is set. A bitwise test cannot
        /// detect it on its own.
        /// </summary>
        FromData = 0,
        FromSvg = 1
    }
}
