/*
 * A rectangular annotation that draws a string inside its border, rotated by whole quarter turns,
 * and can place a WinForms TextBox over itself for in-place editing. SizeToFit measures the text
 * with graphics from the container; while no container exists it sets SizePending, and SetOwner
 * runs the deferred fit later. OnSelectionChanged(true) creates the editor over TextRect, and
 * OnSelectionChanged(false) copies the editor's text back into Content and removes it.
 * CommitBounds keeps an open editor aligned with the bounds. ScaleTo and RestoreBounds work as a
 * pair: a scaled font temporarily replaces CustomFont, and BaseFont keeps the previous one so it
 * can be put back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// Text annotation.
	/// </summary>
	public class AnnotationText : AnnotationObject
	{
		internal Font          CustomFont;
		internal Font          BaseFont;
		internal TextBox       Editor;
		internal string        Content = "Text";
		internal int           QuarterTurns;
		internal Color         TextTint = Color.Black;
		internal StringAlignment AlignMode = StringAlignment.Near;
		internal StringAlignment LineAlignMode = StringAlignment.Near;
    internal bool SizePending;
    private bool fontScaled;

    /// <summary>
    /// Flag set handed to DrawText; the WordWrap and Clip properties toggle single bits in it.
    /// </summary>
    private DravoTec.WinForms.Internal.DrawTextStyles wordWrap = DravoTec.WinForms.Internal.DrawTextStyles.wordWrap;

    /// <summary>
    /// Construcor.
    /// </summary>
    public AnnotationText()
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="text">Text string as target for annotations</param>
    public AnnotationText(string text) : this() {
      // A new object has no container yet, so SizeToFit only marks the size as pending here.
      Content = text;
      SizeToFit();
    }

    /// <summary>
    /// Returns rectangle that is available for text.
    /// </summary>
    protected virtual Rectangle TextRect
    {
      get
      {
        // Shrinks the display bounds by the border width on every side, so text and editor sit
        // inside the frame.
        Rectangle r = DisplayBounds;
        r.Inflate(-BorderLine.Width,-BorderLine.Width);

        return r;
      }
    }

    /// <summary>
    /// Fires when the value of the Bounds property has been updated.
    /// </summary>
    protected override void CommitBounds(bool reAttach)
    {
      // The editor has to follow every bounds change, or it would stay at the old position.
      base.CommitBounds (reAttach);

			SyncEditor();
		}

		/// <summary>
		///  Paints the AnnonationObject using the
		///  passed graphics object
		/// </summary>
    protected override void IntPaint(DravoTec.WinForms.Internal.IGraphicsEx gx, bool hitTest, Rectangle r) {
      Rectangle normalized = NormalizeRectangle(r);

      gx.FillRectangle(FillBrush, normalized.X, normalized.Y, normalized.Width, normalized.Height);
      gx.DrawRectangle(BorderPen, normalized.X, normalized.Y, normalized.Width, normalized.Height);
      DrawLabel(gx);
    }

		/// <summary>Sizes context to fit.</summary>
    /// <param name="gx"> Graphics context.</param>
    protected virtual void SizeToFit(DravoTec.WinForms.Internal.IGraphicsEx gx) {
      Size size = gx.MeasureString (Content,MyFont).ToSize();

      Rectangle r = this.CurrentBounds;
      // Adds the border on both sides plus one pixel; for example, text measuring 80x14 with a 2
      // px border gives 85x19, and TextRect then yields 81x15.
      r.Width  = size.Width  + BorderLine.Width * 2 + 1;
      r.Height = size.Height + BorderLine.Width * 2 + 1;
      this.CurrentBounds = r;
      this.SizePending = false;
      CommitBounds(false);
    }

    internal void DrawLabel(DravoTec.WinForms.Internal.IGraphicsEx gx) {
      Rectangle sr = TextRect;

      // Rotates the text rectangle about its centre: shift to the origin, map (L,T,R,B) to
      // (-T,L,-B,R) once per quarter turn, then shift back; for example, 0,0,100,20 with one turn
      // becomes L=60,T=-40,R=40,B=60, which normalizes to x 40..60, y -40..60.
      Point center = new Point((sr.Left+sr.Right+1)/2,(sr.Top+sr.Bottom+1)/2);
      sr.Offset(-center.X,-center.Y);
      for (int i = 0; i < QuarterTurns; i++)
        sr = Rectangle.FromLTRB(-sr.Top,sr.Left,-sr.Bottom,sr.Right);
      sr.Offset(center.X,center.Y);
      sr = NormalizeRectangle(sr);

      // Both angle arguments are QuarterTurns*900, matching the rectangle rotation above.
      DravoTec.WinForms.Internal.DrawText t = new DravoTec.WinForms.Internal.DrawText(TextTint,AlignMode,LineAlignMode,wordWrap,QuarterTurns*900,QuarterTurns*900,true);
      t.DrawString(gx,MyFont,Content,ref sr);
      t.Dispose();
    }

		internal override void ResizeBy(int dx, int dy, bool fForce, HitFlag flag, bool keepAspect) {
			base.ResizeBy(dx,dy,fForce,flag,keepAspect);
			// A manual resize clears any deferred fit, so SetOwner will not later overwrite the
			// size the user chose.
			SizePending = false;
		}

		internal void SyncEditor() {
			// Does nothing while no edit session is open.
			if (Editor == null)
				return;
			Rectangle r = TextRect;
			Editor.Location = new Point(r.X,r.Y);
			Editor.Width    = r.Width;
			Editor.Height   = r.Height;
			Editor.Refresh();
		}

		internal void FocusEditor() {
			// Security exceptions from focusing or selecting are swallowed, so editing can go on
			// without focus.
			try {
				if (Editor != null) {
					Editor.Focus();
					Editor.SelectAll();
				}
			} catch (System.Security.SecurityException) {
			}
		}

		internal override void SetOwner(Annotations annotations) {
			base.SetOwner(annotations);
			// Runs a fit that was deferred because there was no container to measure with.
			if (SizePending)
				SizeToFit();
			// With no container after the owner change, an open editor is closed and its text
			// kept.
			if (Container == null)
				OnSelectionChanged(false);
		}

		protected Font MyFont
		{
			get
			{
				// Returns null when neither a custom font nor a container is available.
				if (CustomFont != null)
					return CustomFont;
				else
					if (Container != null)
						return Container.DefaultFont();
					else
						return null;
			}
		}

		/// <summary>
		/// Hit test.
		/// </summary>
		/// <param name="p">Hit point.</param>
		internal override HitFlag HitTest(Point p) {
			if (!IsVisible)
				return HitFlag.NoHit;

			HitFlag r = HitTestHandles(p);
			if (r != HitFlag.NoHit)
				return r;

			// The text area counts as its own hit target only while not editing and only when the
			// Contents flag is set.
			if (Editor == null && (Flags & AnnotationFlags.Contents) == AnnotationFlags.Contents)
			{
				Rectangle textRect = TextRect;
				if (textRect.Contains(p))
					return (HitFlag) 8231;
			}

			Rectangle bounds = DisplayBounds;
			// Allows a 3 px tolerance around the frame for selecting.
			bounds.Inflate(3,3);
			if (!bounds.Contains(p))
				return HitFlag.NoHit;

			r = HitFlag.Select;
			if ((Flags & AnnotationFlags.Frame) == AnnotationFlags.Frame)
				r |= HitFlag.Width|HitFlag.Height;

			if ((Flags & AnnotationFlags.Contents) == AnnotationFlags.Contents)
				r |= HitFlag.Modify;
			return r;
		}

		internal override void OnSelectionChanged(bool activate) {
			// Deactivating with no editor and activating with an editor open both leave everything
			// unchanged.
			if (Editor == null && !activate)
				return;

			if (Editor != null) {
				if (activate) {
					return;
				}
				else {
					Editor.SelectAll();
					// Reads the text through SelectAll/SelectedText before the editor is torn
					// down.
					Content = Editor.SelectedText;
				}
			}

			if (!activate) {
				Control c;
				try {
					Editor.Hide();
					Editor.Parent.Controls.Remove(Editor);
				}
				catch (System.Security.SecurityException) {
				}
				Editor = null;
				try {
					c = (Control) Container.Window;
					// Returns focus to the parent of the container window once the editor is gone.
					c.Parent.Focus();
				}
				catch (System.Security.SecurityException) {
				}
				InvalidateObject();
				return;
			}

			Editor	= new TextBox();
			Editor.Font = MyFont;
			Editor.Location = new Point(0,0);
			Editor.Text = Content;
			Editor.BorderStyle = BorderStyle.None;
			Editor.AcceptsReturn = true;
			Editor.Multiline = true;
			// A transparent fill gives a white editor background; any other fill is used with full
			// opacity.
			Editor.BackColor = FillColor==Color.Transparent? Color.White: Color.FromArgb(255,FillColor);
			// With wrapping off, the editor shows both scroll bars instead.
			if ((wordWrap & DravoTec.WinForms.Internal.DrawTextStyles.wordWrap)!=0)
				Editor.WordWrap = true;
			else
				Editor.ScrollBars = ScrollBars.Both;

			// The position is set from TextRect before parenting, so the editor appears at the
			// right place.
			SyncEditor();
			Editor.Parent = (Control) Container.Window;
			Editor.Show();
			FocusEditor();
			InvalidateObject();
		}

		internal override void RotateAround(bool cw, Point r) {
			// Counter-clockwise adds one turn and clockwise adds three, modulo 4; for example, 0
			// turned clockwise becomes 3.
			QuarterTurns = (QuarterTurns + (!cw?1:3)) %4;
			base.RotateAround (cw, r);
		}

		internal override bool ScaleTo(Point pMouse, Point centerAspect)
		{
			// scale font
			bool res = base.ScaleTo(pMouse, centerAspect);
			// Only a drag above the centre point scales the font, so the factor
			// pMouse.Y/centerAspect.Y is below 1 for positive coordinates.
			if (res && pMouse.Y < centerAspect.Y) {
				Font f = MyFont;
				// Converts points to pixels at 96 per 72, then applies the factor; for example, 12
				// pt gives 16 px, and at Y=50 against a centre of 100 the new size is 8 px.
				Font scaledFont = new Font(f.FontFamily,f.SizeInPoints*96/72*pMouse.Y/centerAspect.Y,f.Style,GraphicsUnit.Pixel,f.GdiCharSet,f.GdiVerticalFont);
				// BaseFont may be null when no custom font was set; restoring then falls back to
				// the container default.
				BaseFont = CustomFont;
				CustomFont = scaledFont;
				fontScaled = true;
			}
			return res;
		}

	  internal override void RestoreBounds() {
	    base.RestoreBounds();
		  if (fontScaled) {
			  CustomFont = BaseFont;
			  BaseFont = null;
			  fontScaled = false;
		  }
	  }

    /// <summary>
    /// Serialization.
    /// </summary>
	  protected override void Serialize(bool saving, DravoTec.WinForms.Internal.IPersistBase pers) {
			base.Serialize(saving,pers);
			// The same calls load and save; defaults are 0 turns, wrapping on and near alignment.
			pers.Serialize("Orientation",ref QuarterTurns,0);
			wordWrap = (DravoTec.WinForms.Internal.DrawTextStyles)pers.Serialize("TextStyle",wordWrap,DravoTec.WinForms.Internal.DrawTextStyles.wordWrap);
			pers.Serialize("Text",ref Content);
			pers.Serialize("TextColor",ref TextTint);
			pers.Serialize("Font",ref CustomFont);

			AlignMode = (StringAlignment) pers.Serialize("Align",AlignMode,StringAlignment.Near);
			LineAlignMode = (StringAlignment) pers.Serialize("LineAlignment",LineAlignMode,StringAlignment.Near);
		}

		protected override void Dispose(bool disposing) {
			// Only the custom font is disposed here.
			if (CustomFont != null) {
				CustomFont.Dispose();
				CustomFont = null;
			}
			base.Dispose (disposing);
		}

		public string Text
		{
			get
			{ return Content;}
			set
			{
				Content = value;
				// Changing text or font refits the bounds, or defers the fit while there is no
				// container.
				SizeToFit();
			}
		}

		public Font Font
		{
			get
			{ return CustomFont;}
			set
			{ CustomFont = value; SizeToFit(); }
		}

		public Color TextColor
		{
			get
			{ return TextTint;}
			set
			{ TextTint = value; }
		}

    /// <summary>
    /// Horizontal alignment.
    /// </summary>
		public StringAlignment Align
		{
			get { return AlignMode;}
			set
			{ AlignMode = value; }
		}

    /// <summary>
    /// Vertical alignment.
    /// </summary>
		public StringAlignment LineAlignment
		{
			get { return LineAlignMode;}
			set
			{ LineAlignMode = value; }
		}

    /// <summary>
    /// Defines how much to rotate the text clockwise.
    /// <list type="bullet">
    /// <item>1. 90˚</item>
    /// <item>2. 180˚</item>
    /// <item>3. 270˚</item>
    /// </list>
    /// </summary>
		public int Orientation
		{
			get { return QuarterTurns; }
			set {
				// Stored as given, without wrapping; DrawLabel loops this many times, so any value
				// of zero or below means no rotation.
				QuarterTurns = value;
			}
		}

		/// <summary> 
		/// Sizes context to fit. 
		/// </summary>
		public void SizeToFit() {
			if (Container != null) {
				// The graphics wrapper exists only for this measurement and is disposed right
				// after.
				DravoTec.WinForms.Internal.GraphicsEx gx = new DravoTec.WinForms.Internal.GraphicsEx(Container.CreateGraphics());
				SizeToFit((DravoTec.WinForms.Internal.IGraphicsEx)gx);
				gx.Dispose();
			}
		  else
		    this.SizePending = true;
		}

		public bool WordWrap
		{
			get { return (wordWrap & DravoTec.WinForms.Internal.DrawTextStyles.wordWrap)!=0; }
			set {
				if (value)
					wordWrap |= DravoTec.WinForms.Internal.DrawTextStyles.wordWrap;
				else
					wordWrap &= ~(DravoTec.WinForms.Internal.DrawTextStyles.wordWrap);
			}
		}

		public bool Clip
		{
			// The logic is inverted: a set clip bit means Clip is false.
			get { return (wordWrap & DravoTec.WinForms.Internal.DrawTextStyles.clip)==0; }
			set {
				if (!value)
					wordWrap |= DravoTec.WinForms.Internal.DrawTextStyles.clip;
				else
					wordWrap &= ~(DravoTec.WinForms.Internal.DrawTextStyles.clip);
			}
		}

		public bool Active
		{
			get { return Editor != null; }
			set {
				// Setting the current state again does nothing; otherwise this opens or closes the
				// editor.
				if (value==Active)
					return;
				OnSelectionChanged(value);
			}
		}
	}
}
