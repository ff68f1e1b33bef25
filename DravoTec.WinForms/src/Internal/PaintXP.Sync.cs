using System;
using System.Drawing;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal
{
	public sealed partial class PaintXP
	{
		/// <summary>
		/// Loads the brushes, pens and colors of both schemes from the system colors, and the
		/// shared paint data of owner-drawn menu items (cmdPaintDummy) with <paramref name="cmdStyle"/>.
		/// Without <paramref name="force"/> nothing is reloaded once loaded.
		/// </summary>
		public void SyncSystem(bool force, CommandStyles cmdStyle)
		{
			if (fSynced && !force)
				return;
			fSynced = true;

			// Generic scheme: the highlight color blended toward white, stronger when pressed;
			// a checked item that is not hovered gets the lightest.
			if (brushBar != null)
			{
				brushBar.Dispose();
				brushBarPressed.Dispose();
				brushBarDisabled.Dispose();
				penMenuBorder.Dispose();
			}
			brushBar = BlendBrush(SystemColors.Highlight, 70);
			brushBarPressed = BlendBrush(SystemColors.Highlight, 130);
			brushBarDisabled = BlendBrush(SystemColors.Highlight, 30);

			// Luna scheme: the professional (Office) gradients.
			colrSelectorStart = ProfessionalColors.ButtonSelectedGradientBegin;
			colrSelectorMiddle = ProfessionalColors.ButtonSelectedGradientMiddle;
			colrSelectorEnd = ProfessionalColors.ButtonSelectedGradientEnd;
			colrMenuPressedStart = ProfessionalColors.ButtonPressedGradientBegin;
			colrMenuPressedMiddle = ProfessionalColors.ButtonPressedGradientMiddle;
			colrMenuPressedEnd = ProfessionalColors.ButtonPressedGradientEnd;
			colrMenuSelectedStart = ProfessionalColors.ToolStripGradientBegin;
			colrMenuSelectedMiddle = ProfessionalColors.ToolStripGradientMiddle;
			colrMenuSelectedEnd = ProfessionalColors.ToolStripGradientEnd;
			colrBarBack = ProfessionalColors.ButtonCheckedGradientBegin;
			penMenuBorder = new Pen(scheme == ColorScheme.Generic ? Opaque(SystemColors.Highlight) : ProfessionalColors.ButtonSelectedBorder);

			// Menu items keep no room for the check mark that image-only items do not show.
			nArrowGap = CommandUi.MenuCheckSize.Width;

			cmdPaintDummy.Dispose();
			cmdPaintDummy = new CommandPaint();
			cmdPaintDummy.brushBack = new SolidBrush(scheme == ColorScheme.Generic ? SystemColors.Menu : ProfessionalColors.ToolStripDropDownBackground);
			cmdPaintDummy.brushText = SystemBrushes.MenuText;
			cmdPaintDummy.brushTextDisabled = new SolidBrush(SystemColors.GrayText);
			cmdPaintDummy.fontText = fontStandard != null ? fontStandard : CommandUi.MenuFont;
			cmdPaintDummy.cmdStyle = cmdStyle;
			cmdPaintDummy.xGapText = ListGapText;
			cmdPaintDummy.imageGap = -1;
		}
	}
}
