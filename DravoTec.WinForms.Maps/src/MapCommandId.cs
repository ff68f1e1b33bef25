/*
 * Lists map command identifiers, numbered from zero in declaration order.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace DravoTec.WinForms.Maps
{
    public enum MapCommandId { ZoomTo, DrillDown, CancelDrillDown, DetailLevel, LessDetailed, MoreDetailed, ContextMenuMap }
}
