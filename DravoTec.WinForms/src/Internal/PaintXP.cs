/*
 * Paints toolbar buttons, menu and list items, separators and combo entries from one horizontal
 * strip of equally sized glyph images. Selected, pressed and checked backgrounds are solid fills
 * or three-stop vertical gradients, depending on the colour scheme. SetImage supplies the strip
 * and glyph size, from which the outer button size is derived. Paint is the main entry and draws
 * the background, then the glyph or owner-drawn content, then the caption; OnMeasureItem and
 * OnDrawItem route menu events into it through a static shared CommandPaint. Attributes, the keyed
 * strip copy, the check bitmap and the string formats are created on first use and then reused,
 * and SyncSystem runs on demand before highlighted painting.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using DravoTec.WinForms;
using DravoTec.WinForms.Adornments;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// Rendering implementation of the Windows XP 'Luna' theme
	/// </summary>
	public sealed partial class PaintXP : ICommandPaint, IUIPaint
	{
		const int nGapDelta = 11;
		
		/// <summary>
		/// Margin between the button edge and the glyph; it is used wherever a caller passes a
		/// negative gap.
		/// </summary>
		int nGap;
		/// <summary>
		/// Space reserved for a separator; the separator line is drawn at its middle, nSepGap / 2.
		/// </summary>
		int nSepGap;
		/// <summary>
		/// Outer button size from CalcSize; wFull adds 2 and is the width of the image column and
		/// the default text indent in list items. It is 22 and 24 until SetImage recomputes it.
		/// </summary>
		int wOuter, hOuter, wFull;
		int wImg, hImg;
		/// <summary>
		/// Colour-keyed copy of the strip, built by the first translucent glyph and released by
		/// DisposeComponents and SetImage.
		/// </summary>
		Bitmap bmDis;
		Image bmStrip;
		internal Bitmap CheckBitmap;
		Font fontStandard;
		CommandPaintStyle style;
		/// <summary>
		/// One cached ImageAttributes per ImageMode index, filled lazily by PaintGlyph.
		/// </summary>
		ImageAttributes[] iaAttribs;
		Brush brushBar, brushBarPressed, brushBarDisabled;
		Color colrBarBorder, colrSelectorStart, colrBarBorderDisabled;
		Color colrSelectorMiddle, colrSelectorEnd;
		Color colrMenuPressedStart, colrMenuPressedMiddle, colrMenuPressedEnd;
		Color colrMenuSelectedStart, colrMenuSelectedMiddle, colrMenuSelectedEnd;
		Color colrBarBack;
		Pen penMenuBorder;
		/// <summary>
		/// Checked by PaintImage before it paints a highlighted background.
		/// </summary>
		bool fSynced;
		ColorScheme scheme;
		static StringFormat SF_horzBar, SF_vertBar, SF_horzList;
		/// <summary>
		/// Shared by every OnDrawItem call and passed to Paint by ref, so pens Paint creates on it
		/// persist across calls and instances.
		/// </summary>
		static CommandPaint cmdPaintDummy;
		/// <summary>
		/// Subtracted from measured button widths in OnMeasureItem.
		/// </summary>
		static int nArrowGap;
		internal static ICommandUI CommandUi;

		/// <summary>
		/// Constructor for the Windows XP "Luna Blue" rendering
		/// </summary>
		public PaintXP()
		{
			nGap = 2;
			nSepGap = 4;
			wOuter = hOuter = 22;
			wFull = wOuter + 2;
			// One slot each for Normal, Translucent and Grayscale.
			iaAttribs = new ImageAttributes[3];
			style = CommandPaintStyle.Translucent;
			scheme = ColorScheme.LunaBlue;
		}

		#region IDisposable Members

		/// <summary>
		/// Cleanup the resources allocated for style
		/// </summary>
		public void Dispose()
		{
			// DisposeComponents releases only the keyed strip copy, so the check bitmap is
			// released here as well.
			DisposeComponents();
			if (CheckBitmap != null)
			{
				CheckBitmap.Dispose();
				CheckBitmap = null;
			}
		}

		void DisposeComponents()
		{
			if (bmDis != null)
			{
				bmDis.Dispose();
				bmDis = null;
			}
		}

		#endregion

		#region ICommandPaint Members

		Font ICommandPaint.Font
		{
			get { return fontStandard; }
			set { fontStandard = value; }
		}

		CommandPaintStyle ICommandPaint.Style
		{
			get { return style; }
			set { style = value; }
		}

		#endregion

		#region IDrawCmdImage Members

		/// <summary>
		/// Paints one strip glyph in a button rectangle over the highlight or plain background, and
		/// adds the dropdown arrow when the command is pushed.
		/// </summary>
		void IUIPaint.PaintImage(
			IGraphicsEx gx, int nImg, HiliteFlags flags, CommandStates state,
			ref Rectangle r, ref CommandPaint cmdPaint)
		{
			bool fSel = (flags & HiliteFlags.On) != 0;
			bool fPushed = (flags & HiliteFlags.Pushed) != 0;
			bool fChecked = (state & CommandStates.Active1) != 0;
			bool fDisabled = (state & CommandStates.Unavailable) != 0;
			// Selected or checked buttons get the highlight background; otherwise only the Off
			// flag repaints the plain background.
			if (fSel || fChecked)
			{
				if (!fSynced)
					SyncSystem(false, DravoTec.WinForms.CommandStyles.None);
				PaintBackground(gx, r.X, r.Y, r.Width, r.Height, fSel, fPushed, fChecked, false);
			}
			else
			if ((flags & HiliteFlags.Off) != 0)
			{
				// The fill is one pixel larger for its edge; r is restored afterwards, so the
				// caller's rectangle returns unchanged.
				r.Width += 1;
				r.Height += 1;
				cmdPaint.DrawBackground(gx, r);
				r.Width -= 1;
				r.Height -= 1;
			}
			// Index -1 means the background only.
			if (nImg == -1)
				return;
			int gap = cmdPaint.imageGap;
			if (gap < 0)
				gap = nGap;
			// align to standard bounds
			Rectangle rIcon = new Rectangle(
				r.X + gap + 1, r.Y + gap + 1,
				wImg, hImg);
			// Left edge of the glyph in the strip: index 3 with 16-pixel glyphs starts at x 48.
			int xImg = nImg * wImg;
			ImageMode mode;
			if ((state & CommandStates.Unavailable) == 0)
				mode = ImageMode.Normal;
			else
				mode = ImageMode.Grayscale;
			PaintGlyph(gx, ref rIcon, xImg, mode);
			if ((state & CommandStates.Pushed) != 0)
				PaintDropDown(null, gx, r.X, r.Y, r.Width, r.Height, fSel, fDisabled);
		}


		/// <summary>
		/// Compute the size of a toolbar button of the pass margin
		/// </summary>
		/// <param name="nGap">margin</param>
		/// <returns>Size of a toolbar button</returns>
		Size IUIPaint.CalcSize(int nGap)
		{
			// A negative margin selects the instance default nGap.
			return this.CalcSize(nGap<0?this.nGap:nGap);
		}

		/// <summary>
		/// Compute the size of a toolbar button of the pass margin
		/// </summary>
		/// <param name="nGap">margin</param>
		/// <returns>Size of a toolbar button</returns>
		Size CalcSize(int nGap)
		{
			// Worked example: 16x16 glyphs with gap 2 give 22x22, the constructor's default size.
			return new Size(wImg + 2 * nGap + 2, hImg + 2 * nGap + 2);
		}

		#endregion

		/// <summary>
		/// Specify a big glyph strip image
		/// </summary>
		/// <param name="img"></param>
		/// <param name="wImg">width of each picture within the strip</param>		
		public void SetImage(Image img, int wImg, int hImg)
		{
			// Glyphs cannot be drawn before this call, because wImg and hImg start at 0.
			this.bmStrip = img;
			this.wImg = wImg;
			this.hImg = hImg;
			Size size = this.CalcSize(nGap);
			this.wOuter = size.Width;
			this.hOuter = size.Height;
			this.wFull = this.wOuter + 2;
			// Drops the keyed copy of any previous strip so the next translucent draw rebuilds it
			// from the new image.
			DisposeComponents();
		}

		#region Painting support methods

		private void PaintDropDown(
			ICommandCollection cmds,
			IGraphicsEx gx, int x, int y, int w, int h,
			bool fSel, bool fDisabled)
		{
			// The arrow takes the right 11 pixels, the same width as SelectorBox; when selected, a
			// border line splits it from the button.
			int xArrow = x + w - 11;
			PaintGlyph(cmds, gx, InGlyph.Arrow, xArrow, y, 11, h, fDisabled);
			if (fSel)
				gx.DrawLine(penMenuBorder, xArrow, y, xArrow, y + h);
		}

		void Sep(IGraphicsEx gx, int x, int y, int xTo, int yTo, ref CommandPaint cmdPaint)
		{
			// The dark line is always drawn; under LunaBlue, a light line one pixel down and right
			// gives an etched edge.
			gx.DrawLine(cmdPaint.penSeparatorDark, x, y, xTo, yTo);
			if (scheme != ColorScheme.LunaBlue) return;
			x++;
			xTo++;
			y++;
			yTo++;
			gx.DrawLine(cmdPaint.penSeparatorLight, x, y, xTo, yTo);
		}

		/// <summary>
		/// Paint a command, also performs CommandState checks
		/// </summary>
		/// <param name="cmds">collection owning the command</param>
		/// <param name="gx">graphical context</param>
		/// <param name="r">bounds of the command item, invariant if drawing
		/// a vert. separator or gap</param>
		/// <param name="flags">Paint flags, invariant for all commands</param>
		/// <param name="cmd">command to draw. Must not be passed for gaps and
		/// separators</param>
		/// <param name="hiliteFlags">highlight flags</param>
		/// <param name="cmdPaint">standard pens and brushes, with size etc</param>
		/// <param name="nCmd">index of the draw item</param>
		/// <param name="nParam">param passed to itemdraw event</param>
		public void Paint(
			ICommandCollection cmds,
			IGraphicsEx gx, ref Rectangle r, CommandPaintFlags flags,
			ICommand cmd, HiliteFlags hiliteFlags,
			ref CommandPaint cmdPaint, int nCmd, int nParam)
		{
			int x = r.X, y = r.Y;
			int w = r.Width, h = r.Height;
			Rectangle rIcon;
			bool fList = (flags & CommandPaintFlags.List) != 0;
			bool fCombo = (flags & CommandPaintFlags.Combo) != 0;
			bool fEdit = (flags & CommandPaintFlags.ComboEdit) != 0;
			if (fList)
			{
				Brush brush;
				bool fDispose;
				// The fill normally covers the image column; MenuFixes shifts it 4 pixels left and
				// spans the whole item instead.
				int wFill = wFull;
				if ((flags & CommandPaintFlags.MenuFixes) != 0)
				{
					x -= 4;
					w += 4;
					wFill = w + 1;
				}
				fDispose = false;
				// Image column fill: the plain back brush, a horizontal gradient for menu bars in
				// coloured schemes (disposed below), or the system control brush.
				if ((flags & CommandPaintFlags.MenuBar) == 0)
					brush = cmdPaint.brushBack;
				else
				if (scheme != ColorScheme.Generic)
				{
					fDispose = true;
					brush = BrushGradient(false, x, y, wFill, h,
						colrMenuSelectedStart,
						colrMenuSelectedMiddle,
						colrMenuSelectedEnd);
				}
				else
					brush = SystemBrushes.Control;
				gx.FillRectangle(brush, x, y, wFill, h);
				if (fDispose)
					brush.Dispose();
			}

			if (cmd == null)
			{
				// Pens are created once on the ref CommandPaint and reused later; Sep uses the
				// light pen only under LunaBlue, so the generic scheme gets just the dark one.
				if (cmdPaint.penSeparatorDark == null)
				{
					if (scheme != ColorScheme.Generic)
					{
						cmdPaint.penSeparatorDark = new Pen(System.Windows.Forms.ProfessionalColors.SeparatorDark);
						cmdPaint.penSeparatorLight = new Pen(System.Windows.Forms.ProfessionalColors.SeparatorLight);
					}
					else
						cmdPaint.penSeparatorDark = new Pen(SystemColors.ControlDark);
				}
				if (fList)
				{
					// In lists, the separator repaints the area right of the image column; with a
					// caption, it draws a line along the top from the text start.
					int x2 = x + wFull;
					rIcon = new Rectangle(x2, y, w - x2 + 1, h + 1);
					gx.FillRectangle(cmdPaint.brushBack, rIcon);
					if ((flags & CommandPaintFlags.Text) != 0)
						// line between box & caption
						gx.DrawLine(cmdPaint.penSeparatorDark, x + cmdPaint.xGapText, y, r.Right, y);
					return;
				}
				if ((flags & CommandPaintFlags.Horz) != 0)
				{
					// On horizontal bars the line runs vertically, centred in the gap, from y + 3
					// to y + hOuter - 5; with hOuter 22 that is y + 3 to y + 17.
					int xCenter = x + nSepGap / 2;
					Sep(gx, xCenter, y + 3, xCenter, y + hOuter - 5, ref cmdPaint);
				}
				else
				{
					int yCenter = y + nSepGap / 2;
					Sep(gx, x, yCenter, x + wOuter, yCenter, ref cmdPaint);
				}
				return;
			}

			CommandStyles style;
			CommandStates state;
			ISubCommandList subs;
			bool fChecked, fDisabled, fSel, fPushed, fSelector, fText;

			// Non-combo items lose two pixels of height, which the highlight rectangle and border
			// are drawn within.
			if (!fCombo)
				h -= 2;
			style = cmd.Style;
			state = cmd.State;
			subs = cmd.SubCommands;
			// NoCheck and NoSelector let the caller suppress states; ForceDisabled forces grey,
			// and a disabled item is never highlighted.
			fChecked = (state & CommandStates.Active1) != 0 && (flags & CommandPaintFlags.NoCheck) == 0;
			fDisabled = (state & CommandStates.Unavailable) != 0 || (flags & CommandPaintFlags.ForceDisabled) != 0;
			fSel = (hiliteFlags & HiliteFlags.On) != 0;
			fPushed = (hiliteFlags & HiliteFlags.Pushed) != 0;
			fSelector = (style & CommandStyles.Selector) != 0 && (flags & CommandPaintFlags.NoSelector) == 0;
			if (fDisabled)
				fSel = false;

			// draw background
			if (fSel || fChecked)
			{
				// A null pressed brush means the colours have not been synced yet.
				if (brushBarPressed == null)
					SyncSystem(false, DravoTec.WinForms.CommandStyles.None);
				// A checked list item gets the highlight or plain fill, then a square of side
				// min(w, h) over the image column in the checked colours.
				if (fChecked && fList)
				{
					if (fSel)
						PaintBackground(gx, x, y, w, h, true, false, false, fCombo);
					else
						gx.FillRectangle(cmdPaint.brushBack, x + wFull, y, w + 1 - wFull, h + 1);
					// image/check/menu icon
					PaintBackground(gx, x, y, Math.Min(w, h), h,
						fSel, false, fChecked, fCombo);
				}
				else
				{
					cmdPaint.DrawBackground(gx, r);
					PaintBackground(gx, x, y, w, h, fSel, fPushed, fChecked, fCombo);
				}
			}
			else
			if ((hiliteFlags & HiliteFlags.Off) != 0)
			{
				// Unhighlighted items are repainted one pixel wider; in lists the image column is
				// left untouched.
				rIcon = new Rectangle(x, y, r.Width + 1, r.Height);
				if (fList)
				{
					rIcon.X += wFull;
					rIcon.Width -= wFull;
				}
				cmdPaint.DrawBackground(gx, rIcon);
			}

			// image
			fText = (flags & CommandPaintFlags.Text) != 0;
			// ShowTextOnly on the CommandPaint skips all image and owner drawing and forces the
			// caption.
			if ((cmdPaint.cmdStyle & CommandStyles.ShowTextOnly) != 0)
				fText = true;
			else
			{
				if (((style & CommandStyles.OwnerDraw) != 0) || ((flags & CommandPaintFlags.ForceOwnerDraw) != 0))
				{
					// The index passed to the owner is nCmd, the subcommand mapped from the
					// selection for ChildImage, or the selection itself for a virtual list edit
					// unless NoListSel.
					int nDraw = nCmd;
					DrawItemCmdState drawState = DrawItemCmdState.Default;
					if (fSel)
						drawState |= DrawItemCmdState.Selected;
					if ((flags & CommandPaintFlags.Toolbar) != 0)
						drawState |= DrawItemCmdState.Toolbar;
					if ((style & CommandStyles.ChildImage) != 0)
						nDraw = subs[subs.SelectedIndex];
					else
					if ((style & CommandStyles.VirtualList) != 0 && fEdit)
					{
						if ((flags & CommandPaintFlags.NoListSel) == 0)
							nDraw = subs.SelectedIndex;
						drawState |= DrawItemCmdState.ComboBoxEdit;
					}
					if (fDisabled)
						drawState |= DrawItemCmdState.Disabled;
					// The width shrinks by SelectorBox during the callback so owner drawing keeps
					// clear of the arrow, then is restored.
					if (fSelector)
					{
						// leave out dropdown arrow
						w -= SelectorBox;
					}
					cmds.OnDrawItem(gx.Graphics, cmdPaint.fontText, cmd.ID, nDraw, x, y, w, h, drawState, nParam);
					if (fSelector)
						w += SelectorBox;
				}

				// glyph -1 - no glyph
				int glyph = cmd.ImageIndex;
				if ((flags & CommandPaintFlags.NoImage) != 0)
					glyph = -1;

				if (glyph != -1)
				{
					int xImg;
					int drawx, drawy;
					xImg = glyph * this.wImg;
					// Combo glyphs sit at x 1 in the edit field or 3 in the list, top aligned;
					// other items use nGap + 1, as PaintImage does.
					if (fCombo)
					{
						drawx = fEdit ? 1 : 3;
						drawy = 0;
					}
					else
					{
						drawx = nGap + 1;
						drawy = nGap + 1;
					}
					rIcon = new Rectangle(
						x + drawx, y + drawy,
						wImg, hImg);

					PaintGlyph(gx, ref rIcon, xImg, fDisabled ? ImageMode.Grayscale : ImageMode.Normal);
					Render(cmds, gx, cmd, rIcon, fSelector, x, y);
				}
				else
				{
					// Without a glyph, a checked list item shows the check mark centred in a
					// wOuter by hOuter box, and non-owner-drawn items always show their caption.
					if (fList && fChecked)
						PaintGlyph(cmds, gx, InGlyph.Checked, x, y, wOuter, hOuter, fDisabled);
					if ((style & CommandStyles.OwnerDraw) == 0)
						fText = true;
				}

				if (fSelector)
					PaintDropDown(cmds, gx, x, y, w, h, fSel, fDisabled);
			}

			// paint text
			if (!fText) return;
			{
				string szText;
				bool fTextDisabled;
				szText = cmd.Text;
				// Text is greyed only when Unavailable is set without Bold; Bold keeps normal text
				// colour.
				fTextDisabled = (state & (CommandStates.Unavailable | CommandStates.Bold)) == CommandStates.Unavailable;
				if (fList)
				{
					Font useFont;
					int xGap;
					// Static formats are built on first use and shared by all instances;
					// HotkeyPrefix.Show underlines ampersand mnemonics.
					if (SF_horzList == null)
					{
						SF_horzList = new StringFormat();
						SF_horzList.LineAlignment = StringAlignment.Center;
						SF_horzList.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
					}
					// Text indent: 20 or 21 in combos, xGapText in menu bars, otherwise wFull;
					// IndentText adds 12.
					if (fCombo)
						xGap = fEdit ? 20 : 21;
					else
					if ((flags & CommandPaintFlags.MenuBar) != 0)
						xGap = cmdPaint.xGapText;
					else
						xGap = wFull;
					if ((flags & CommandPaintFlags.IndentText) != 0)
						xGap += 12;
					useFont = cmdPaint.fontText;
					// A bold font is created per call and disposed right after drawing; text is
					// centred on the original r.Height, not the reduced h.
					if ((state & CommandStates.Bold) != 0)
						useFont = new Font(useFont, FontStyle.Bold);
					gx.DrawString(szText, useFont,
						fTextDisabled ? cmdPaint.brushTextDisabled : cmdPaint.brushText,
						x + xGap, y + r.Height / 2, SF_horzList);
					if ((state & CommandStates.Bold) != 0)
						useFont.Dispose();
					return;
				}

				// Toolbars
				if (SF_horzBar == null)
				{
					SF_horzBar = new StringFormat();
					SF_horzBar.LineAlignment = StringAlignment.Center;
					SF_horzBar.Alignment = StringAlignment.Center;
					SF_horzBar.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
					SF_vertBar = new StringFormat(SF_horzBar);
					SF_vertBar.FormatFlags |= StringFormatFlags.DirectionVertical;
				}
				gx.DrawString(szText, cmdPaint.fontText,
					fTextDisabled ? cmdPaint.brushTextDisabled : cmdPaint.brushText,
					(RectangleF)r, (flags & CommandPaintFlags.Horz) != 0 ? SF_horzBar : SF_vertBar);
				// The arrow is drawn after the caption so it stays on top.
				if (fSelector)
					PaintDropDown(cmds, gx, x, y, w, h, fSel, fDisabled);
			}
		}
	
		void Render(ICommandCollection cmds,
			IGraphicsEx gx, ICommand cmd, Rectangle rImg, bool fSelector,
			int x, int y)
		{
			Rectangle rect = rImg;
			// The rectangle is widened by SelectorBox to include the arrow area.
			if (fSelector)
				rect.Width += SelectorBox;
			// RenderCommand is called only for interactive collections, and CurrentObject is
			// cleared afterwards in both cases.
			if (cmds.Interactive)
				gx.RenderCommand(cmd.ID, null, x, y);
			gx.FillRectangle(Brushes.Transparent, rect);
			gx.CurrentObject = null;
		}

		#region Menu/drawn measure/drawing

		public void OnMeasureItem(ICommandCollection cmds,
			MeasureItemCmdEventArgs e, CommandPaintFlags flags,
			ICommand cmd, int nCmd)
		{
			Size sizeUIButton;
			SizeF size;
			// Without its own font, the static CommandUi must already be set to supply the menu
			// font.
			if (fontStandard != null)
				e.Font = fontStandard;
			else
				e.Font = CommandUi.MenuFont;
			// Separators measure 3 by 3.
			if (cmd == null)
			{
				e.ItemHeight = 3;
				e.ItemWidth = 3;
				return;
			}
			if ((flags & CommandPaintFlags.Text) != 0)
			{
				// Captioned items: height hOuter + 1, width = indent + measured text; in menu bars
				// the indent is ListGapText + 12, for example 32 + 12 = 44.
				e.ItemHeight = hOuter + 1;
				if ((flags & CommandPaintFlags.MenuBar) != 0)
					e.ItemWidth = ListGapText + 12;
				else
					e.ItemWidth = wFull;
				size = e.Graphics.MeasureString(cmd.Text, e.Font);
				e.ItemWidth = e.ItemWidth + (int)size.Width;
				return;
			}
			// Owner-drawn commands are measured by the collection; others use the outer button
			// size, and both shrink by nArrowGap + 4.
			if ((cmd.Style & CommandStyles.OwnerDraw) != 0)
			{
				cmds.OnMeasureItem(e);
				sizeUIButton = new Size(e.ItemWidth, e.ItemHeight);
			}
			else
				sizeUIButton = new Size(wOuter, hOuter);
			e.ItemWidth = sizeUIButton.Width - nArrowGap - 4;
			e.ItemHeight = sizeUIButton.Height;
		}

		public void OnDrawItem(ICommandCollection cmds,
			DrawItemCmdEventArgs e, CommandPaintFlags flags,
			ICommand cmd, int nCmd)
		{
			Rectangle r = e.Bounds;
			HiliteFlags hiliteFlags;
			// Selected maps to On; anything else maps to Off, so the plain background is always
			// repainted.
			if ((e.State & DrawItemCmdState.Selected) != 0)
				hiliteFlags = HiliteFlags.On;
			else
				hiliteFlags = HiliteFlags.Off;
			// Non-combo items are drawn one pixel narrower than their bounds.
			if ((flags & CommandPaintFlags.Combo) == 0)
				r.Width = r.Width - 1;
			// The shared CommandPaint is synced once, when its back brush is still null.
			if (cmdPaintDummy.brushBack == null)
				SyncSystem(true, DravoTec.WinForms.CommandStyles.None);
			Paint(cmds, new GraphicsEx(e.Graphics), ref r, flags, cmd, hiliteFlags, ref cmdPaintDummy,
				nCmd, 0);
		}
	
		#endregion

		#region Measurements

		public int ListGapText
		{
			// Image column plus half a glyph: wFull 24 with 16-pixel glyphs gives 32.
			get { return this.wFull + wImg/2; }
		}

		public Size SizeFull
		{
			get { return new Size(wOuter, hOuter); }
		}

		public Size SizeGap
		{
			get { return new Size(nGap, nGap); }
		}

		public int SeparatorGap
		{
			get { return nSepGap; }
		}

		public int SelectorBox
		{
			// Matches the 11-pixel arrow width in PaintDropDown.
			get { return 11; }
		}
		#endregion

		void PaintGlyph(ICommandCollection cmds,
			IGraphicsEx gx, InGlyph glyph, int x, int y, int w, int h, bool fDisabled)
		{
			// The check bitmap holds 7x6 glyphs side by side; the InGlyph value picks the column
			// at 7 * glyph, centred in w by h. In a 22x22 box the offset is (7, 8).
			if (this.CheckBitmap == null)
				this.CheckBitmap = new Bitmap(
					typeof(Chart),
					"Res.Check.png");
			if (fDisabled)
			{
				// The translation row adds the GrayText channels to each pixel, so black pixels
				// become GrayText; the attributes are built and disposed per call.
				ImageAttributes attribs = new ImageAttributes();
				ColorMatrix cm = new ColorMatrix();
				Color colorGrayText = SystemColors.GrayText;
				cm.Matrix40 = colorGrayText.R / 255f;
				cm.Matrix41 = colorGrayText.G / 255f;
				cm.Matrix42 = colorGrayText.B / 255f;
				attribs.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
				gx.DrawImage(this.CheckBitmap,
					new Rectangle(x + (w - 7) / 2, y + (h - 6) / 2, 7, 6),
					7 * (int)glyph, 0, 7, 6, GraphicsUnit.Pixel, attribs);
				attribs.Dispose();
				return;
			}
			gx.DrawImage(this.CheckBitmap,
				x + (w - 7) / 2, y + (h - 6) / 2,
				new Rectangle(7 * (int)glyph, 0, 7, 6));
		}

		private Brush BrushGradient(bool fVertical,
			int x, int y, int w, int h,
			Color start, Color middle, Color end)
		{
			LinearGradientBrush brush;
			Rectangle bounds = new Rectangle(x, y, w, h);
			// A two-colour gradient; a non-empty middle adds a three-stop blend with the middle
			// colour at 0.5. The caller must dispose the brush.
			brush = new LinearGradientBrush(bounds, start, end,
				fVertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal);
			if (!middle.IsEmpty)
			{
				ColorBlend cb = new ColorBlend(3);
				cb.Colors = new Color[] { start, middle, end };
				cb.Positions = new float[] { 0.0f, 0.5f, 1.0f};
				brush.InterpolationColors = cb;
			}
			return brush;
		}

		/// <summary>
		/// Paints background of the command rectangle
		/// </summary>
		internal void PaintBackground
		(
			IGraphicsEx gx, int x, int y, int w, int h,
			bool fSel, bool fPushed, bool fChecked, bool fCombo)
		{
			Brush brush;
			bool fDispose = false;
			// The generic scheme uses the cached brushes: unselected (checked only) gets
			// brushBarDisabled, selected gets brushBar, pressed gets brushBarPressed.
			if (scheme == ColorScheme.Generic)
			{
				if (!fSel)
					brush = brushBarDisabled;
				else
				if (!fPushed)
					brush = brushBar;
				else
					brush = brushBarPressed;
			}
			else
			{
				Color start, middle, end;
				// Pressed takes precedence over selected; neither gives a solid colrBarBack fill,
				// because an empty end colour selects SolidBrush.
				if (fPushed)
				{	
					start = this.colrMenuPressedStart;
					middle = this.colrMenuPressedMiddle;
					end = this.colrMenuPressedEnd;
				}
				else
				if (fSel)
				{
					start = this.colrSelectorStart;
					middle = this.colrSelectorMiddle;
					end = this.colrSelectorEnd;
				}
				else
				{
					start = this.colrBarBack;
					middle = Color.Empty;
					end = Color.Empty;
				}
				fDispose = true;
				if (end.IsEmpty)
					brush = new SolidBrush(start);
				else
					brush = this.BrushGradient(true, x, y, w, h, start, middle, end);
			}
			gx.FillRectangle(brush, x, y, w, h);
			// Combo entries get no border.
			if (!fCombo)
				gx.DrawRectangle(this.penMenuBorder, x, y, w, h);
			if (fDispose)
				brush.Dispose();
		}

		Bitmap GenBitmap(Image img, ImageAttributes attribs)
		{
			// Copies the full strip width at glyph height through attribs into a new bitmap that
			// the caller owns.
			int wImgLarge = bmStrip.Size.Width;
			Rectangle rOuter = new Rectangle(0, 0, wImgLarge, hImg);
			Bitmap bmOuter = new Bitmap(wImgLarge, hImg);
			Graphics graphOuter = Graphics.FromImage(bmOuter);
			graphOuter.DrawImage(
				img,
				rOuter,
				0, 0, wImgLarge, hImg, GraphicsUnit.Pixel,
				attribs);
			graphOuter.Dispose();
			return bmOuter;
		}

		void SetKeys(ImageAttributes iAttributes, Color colorPrev, Color colorNew)
		{
			// A one-entry remap table replacing colorPrev with colorNew.
			ColorMap[] colormap = new ColorMap[1];
			colormap[0] = new ColorMap();
			colormap[0].OldColor = colorPrev;
			colormap[0].NewColor = colorNew;
			iAttributes.SetRemapTable(colormap);
		}

		void PaintGlyph(IGraphicsEx gx, ref Rectangle rIcon, int xImg, ImageMode mode)
		{
			ImageAttributes attribs;
			// Translucent falls back to Normal unless the paint style has the Translucent flag.
			if (mode == ImageMode.Translucent && (style & CommandPaintStyle.Translucent) == 0)
				mode = ImageMode.Normal;
			attribs = this.iaAttribs[(int)mode];
			if (attribs == null)
			{
				Color colorKey = Color.Empty;
				ColorMatrix cm = null;
				attribs = new ImageAttributes();
				switch (mode)
				{
					// The translucent matrix keeps colours and scales alpha to 0.75.
					case ImageMode.Translucent:
						cm = new ColorMatrix();
						cm.Matrix00 = 1f;
						cm.Matrix11 = 1f;
						cm.Matrix22 = 1f;
						cm.Matrix33 = 0.75f;
						cm.Matrix44 = 1f;
						break;
					// Grayscale puts luminance weights 0.3, 0.59 and 0.11 into all three channels
					// and halves alpha.
					case ImageMode.Grayscale:
						float[][] matrixItems = new float[6][];
						matrixItems[0] = new float[] { 0.3f, 0.3f, 0.3f, 0f, 0f };
						matrixItems[1] = new float[] { 0.59f, 0.59f, 0.59f, 0f, 0f };
						matrixItems[2] = new float[] { 0.11f, 0.11f, 0.11f, 0f, 0f };
						matrixItems[3] = new float[] { 0f, 0f, 0f, 1f, 0f, 0f };
						matrixItems[4] = new float[] { 0f, 0f, 0f, 0f, 1f, 0f };
						matrixItems[5] = new float[] { 0f, 0f, 0f, 0f, 0f, 1f };
						cm = new ColorMatrix(matrixItems);
						cm.Matrix33 = 0.5f;
						break;
				}
				if (cm != null)
				{
					attribs.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
					// Slot 0 is filled with default attributes because the translucent second pass
					// draws with it.
					if (this.iaAttribs[0] == null)
						this.iaAttribs[0] = new ImageAttributes();
				}
				if (!colorKey.IsEmpty)
					SetKeys(attribs, Color.Black, colorKey);
				this.iaAttribs[(int)mode] = attribs;
			}

			gx.DrawImage(this.bmStrip, rIcon, xImg, 0,
				wImg, hImg, GraphicsUnit.Pixel, attribs);

			// The second pass draws a copy of the strip with a colour key spanning black to a
			// near-white over the faded glyph, using the default attributes from slot 0.
			if (mode == ImageMode.Translucent)
			{
				if (this.bmDis == null)
				{
					ImageAttributes iAttribs = new ImageAttributes();
					iAttribs.SetColorKey(Color.Black, Color.FromArgb(255, 255, 248));
					this.bmDis = GenBitmap(this.bmStrip, iAttribs);
					iAttribs.Dispose();
				}

				gx.DrawImage(this.bmDis, rIcon, xImg, 0,
					wImg, hImg, GraphicsUnit.Pixel, this.iaAttribs[0]);
			}
	    }

		#endregion

		#region Color support

		/// <summary>
		/// Imitates Alpha blend by applying a fading color function
		/// </summary>
		/// <param name="color">color with opacity nothing else</param>
		/// <param name="alpha">0 .. 255, 255 unalpha</param>
		/// <returns>actual color with that opacity</returns>
		private static Color Blend(Color color, int alpha)
		{
			// Mixes with white: channel = c * alpha / 255 + 255 - alpha. Red 200 at alpha 128
			// gives 100 + 127 = 227; alpha 255 keeps the colour, and alpha 0 gives white.
			return Color.FromArgb(
				color.R * alpha / 255 + 255 - alpha,
				color.G * alpha / 255 + 255 - alpha,
				color.B * alpha / 255 + 255 - alpha);
		}

		private SolidBrush BlendBrush(Color color, int a)
		{
			return new SolidBrush(Blend(color, a));
		}

		/// <summary>
		/// Returns the color without its alpha
		/// </summary>
		/// <param name="color"></param>
		/// <returns></returns>
		private Color Opaque(Color color)
		{
			// Rebuilds the colour from its RGB channels, dropping any alpha.
			int r = color.R;
			int g = color.G;
			int b = color.B;

			return Color.FromArgb(r, g, b);
		}

		/// <summary>
		/// The first three values index iaAttribs in PaintGlyph.
		/// </summary>
		enum ImageMode
		{
			Normal,
			Translucent,
			Grayscale,
			Hidden
		}

		#endregion
	}
}
