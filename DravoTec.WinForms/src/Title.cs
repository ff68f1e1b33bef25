/*
 * Holds a chart title's text, colors, font, alignment and dock side, and lays it out, paints it
 * and lets the user edit it in place. A host first hands in its services through one of the two
 * SetAmbient methods. Setters that change the title's size call UpdateMargin so the frame
 * recomputes margins; setters that change only looks call Repaint. AccumulateLayout and DrawLayout
 * take a strip for the title from the dock side's client rectangle, and painting records that
 * strip in m_rect. The edit command later lays a TextBox over m_rect, and its LostFocus handler
 * writes the text back and removes the box.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Security;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Adornments;

namespace DravoTec.WinForms {
    /// <summary>
    /// Stores title appearance information.
    /// </summary>
    [DefaultProperty("Text")]
    public class Title : MarshalByRefObject,
        IRequiresAmbient,
        IRequiresFrameAmbient,
        IPersistable,
        IUIObject,
        IRequiresIndex,
        IDisposable {

        /// <summary>
        /// Full host; null when only a frame ambient was supplied, which turns off the command
        /// menu, in-place editing and the design-mode ToString text.
        /// </summary>
        private IAmbient m_ambient;
        /// <summary>
        /// Source of ambient colors, fonts and logical-to-physical scaling; both SetAmbient
        /// overloads set it.
        /// </summary>
        private IFrameAmbient m_ambientFrame;

        private const int defaultSeparation = 2;
        private const int defaultIndentation = 0;

        private string m_text;
        /// <summary>
        /// Colors and font are read through the frame ambient, and their IsFromAmbient state
        /// decides whether the ShouldSerialize methods below report them as stored.
        /// </summary>
        private AmbientColor m_textColor = new AmbientColor(ElementColor.TextLocked);
        private AmbientColor m_titleBackColor = new AmbientColor(ElementColor.TitleBackPal);
        /// <summary>
        /// Each alignment has a default beside it; Serialize and the ShouldSerialize methods
        /// compare against that default, so changing a default changes what counts as a stored
        /// value.
        /// </summary>
        private StringAlignment m_alignment, m_alignmentDefault;
        private StringAlignment m_lineAlignment, m_lineAlignmentDefault;
        private DockArea m_dock;
        private AmbientFont m_font;
        private TitleFlags m_flags;
        private int m_separation;
        private int m_indentation;
        private Link m_link;
        /// <summary>
        /// Last rectangle the title was painted into; only the non-detecting paint pass sets it,
        /// and the text editor is placed over it.
        /// </summary>
        private Rectangle m_rect;
        /// <summary>
        /// Stays -1 until SetIndex runs, and the tooltip string is null while it does.
        /// </summary>
        private int m_index = -1;
        /// <summary>
        /// The handler delegates are kept so that TextBox_LostFocus can detach the same instances
        /// it attached.
        /// </summary>
        private EventHandler m_lostFocus;
        private KeyEventHandler m_keyDown;
        /// <summary>
        /// Set when an edit session changed the text or inserted default text, so that
        /// AfterUserChange fires once when the editor closes.
        /// </summary>
        private bool m_textBoxCreated;

        public Title() {
            m_dock = DockArea.Top;
            m_alignment = m_alignmentDefault = m_lineAlignment = m_lineAlignmentDefault = StringAlignment.Center;
            m_flags = TitleFlags.FullWidth;
            m_separation = defaultSeparation;
            m_indentation = defaultIndentation;
        }

        void IDisposable.Dispose() {
            m_font.Dispose();
        }

        /// <summary>
        /// An IAmbient also serves as the frame ambient. The Link is re-bound to the new host,
        /// which must be an ILinkHost or the cast throws, and UpdateMargin makes the host lay out
        /// again with this title.
        /// </summary>
        void IRequiresAmbient.SetAmbient(IAmbient ambient) {
            m_ambient = ambient;
            m_ambientFrame = ambient;
            if (m_link != null)
                m_link.Init(this, (ILinkHost)ambient);
            UpdateMargin();
        }

        /// <summary>
        /// A frame-only host clears m_ambient, so members that need commands, string tables or
        /// focus do nothing here.
        /// </summary>
        void IRequiresFrameAmbient.SetAmbient(IFrameAmbient ambient) {
            m_ambient = null;
            m_ambientFrame = ambient;
            UpdateMargin();
        }

        /// <summary>
        /// The same method reads and writes; each section runs only when its FileContents bit is
        /// set, so a file carrying, say, only colors leaves the other fields alone.
        /// </summary>
        void IPersistable.Serialize(bool write, IPersistBase ser) {
            FileContents contents = (FileContents)ser.FileContents;
            if ((contents & FileContents.General) != 0) {
                m_dock = (DockArea)ser.Serialize("Dock", m_dock, DefaultDock);
                m_alignment = (StringAlignment)ser.Serialize("Alignment", m_alignment, m_alignmentDefault);
                m_lineAlignment = (StringAlignment)ser.Serialize("LineAlignment", m_lineAlignment, m_lineAlignmentDefault);
                m_link = Link.Serialize(write, ser, m_link);
                // With PersFlags.Layout set, the flags are stored as two named entries,
                // PlotAreaOnly and RichText; otherwise they go as one Flags value whose default is
                // FullWidth.
                if ((ser.Flags & PersFlags.Layout) != 0) {
                    m_flags = (TitleFlags)PaintUtils.SerializeFlags(ser, "PlotAreaOnly", (uint)m_flags, 1u, true, true);
                    m_flags = (TitleFlags)PaintUtils.SerializeFlags(ser, "RichText", (uint)m_flags, (uint)TitleFlags.RichText, false, true);
                }
                else
                    m_flags = (TitleFlags)ser.Serialize("Flags", m_flags, TitleFlags.FullWidth);
                ser.Serialize("Indentation", ref m_indentation, defaultIndentation);
                ser.Serialize("Separation", ref m_separation, defaultSeparation);
            }
            if ((contents & FileContents.Text) != 0)
                ser.Serialize("Text", ref m_text);
            if ((contents & FileContents.ColorsAndStyles) != 0) {
                m_textColor.Serialize("TextColor", write, ser);
                m_titleBackColor.Serialize("BackColor", write, ser);
            }
            if ((contents & FileContents.Fonts) != 0)
                m_font.Serialize("Font", write, ser);
        }

        void IRequiresIndex.SetIndex(int index) {
            m_index = index;
        }

        HitType IHitTestElement.HitType {
            get {
                return HitType.Title;
            }
        }

        object IHitTestElement.ContextData {
            get {
                return null;
            }
        }

        /// <summary>
        /// Editing is offered only for plain text, because the editor is a plain TextBox; without a
        /// full host there is no menu and the result is -1.
        /// </summary>
        int IUIObject.GetCommandMenu() {
            if (m_ambient != null) {
                m_ambient.GetCommand(CommandId.EditTitle).Enabled = !RichText;
                return 36;
            }
            return -1;
        }

        /// <summary>
        /// EditTitle sets doUpdate to false and opens the editor, which reports its own change on
        /// lost focus. TextColor keeps the current alpha and takes the palette entry chosen by
        /// nID2, which needs m_ambient. Any other command sets bContinue so it passes on.
        /// </summary>
        void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool doUpdate) {
            CommandId id = (CommandId)e.nID;
            switch (id) {
                case CommandId.EditTitle: {
                    doUpdate = false;
                    UpdateDefaultText();
                    break;
                }
                case CommandId.Font:
                    Font = PaintUtils.ShowFontDialog(Font, ref doUpdate);
                    break;
                case CommandId.TextColor: {
                    Color col = TextColor;
                    TextColor = PaintUtils.ColorWithAlpha(col.A, m_ambient.GetPaletteColor(e.nID2));
                    break;
                }
                default:
                    e.bContinue = true;
                    break;
            }
        }

        /// <summary>
        /// Element gives rich text with its markup stripped; Tooltip gives "T," plus the index, so
        /// index 2 yields "T,2".
        /// </summary>
        string IUIObject.GetString(UIString id) {
            switch (id) {
				case UIString.Element:
					if (RichText)
						return DrawText.RichTextToPlainText(m_text);
					return m_text;
                case UIString.Tooltip: {
					if (m_index == -1)
						return null;
					return string.Format(CultureInfo.InvariantCulture, "{0},{1}", 'T', m_index);
                }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Link returns the field as it stands, which is null if the Link property was never read,
        /// unlike that property, which creates one.
        /// </summary>
        object IUIObject.GetValue(UIValue id) {
            switch (id) {
                case UIValue.ForeColor:
                case UIValue.TextColor:
                    return TextColor;
                case UIValue.Link:
                    return m_link;
                default:
                    return null;
            }
        }

        bool IUIObject.MouseTrack(int x, int y) { return false; }

        /// <summary>
        /// Enter commits by moving focus to the host, which raises LostFocus. Escape first restores
        /// the stored text so that LostFocus writes back an unchanged value.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e) {
            TextBox tb = (TextBox)sender;
            if (e.KeyCode == Keys.Enter)
                m_ambient.SetFocus();
            else if (e.KeyCode == Keys.Escape) {
                tb.Text = Text;
                m_ambient.SetFocus();
            }
        }

        /// <summary>
        /// An empty box becomes null, which gives the title zero size in CalcSize. The Text setter
        /// calls UpdateMargin. Handlers are detached before focus moves and the box is hidden, so
        /// those steps cannot raise this handler again. A SecurityException is swallowed so the
        /// title still updates when the control calls are refused.
        /// </summary>
        private void TextBox_LostFocus(object sender, EventArgs e) {
            TextBox tb = (TextBox)sender;
            string s = tb.Text;
            if (!m_textBoxCreated && s != Text)
                m_textBoxCreated = true;
            if (s.Length == 0)
                s = null;
            Text = s;
            try {
                tb.LostFocus -= m_lostFocus;
                tb.KeyDown -= m_keyDown;
            } catch (SecurityException) {
            }
            m_ambient.SetFocus();
            try {
                tb.Hide();
                tb.Parent.Controls.Remove(tb);
            } catch (SecurityException) {
            }
            if (m_textBoxCreated) {
                m_ambient.AfterUserChange();
                m_textBoxCreated = false;
            }
        }

        /// <summary>
        /// Does nothing without a full host. An empty title first gets the table string "Title" and
        /// counts as changed. control.Update runs any pending paint so that m_rect is current
        /// before the editor is placed over it.
        /// </summary>
        internal void UpdateDefaultText() {
            if (m_ambient == null)
                return;
            ScaleInfoBase si = m_ambient.ScaleInfo;
            Control control = (Control)((IContainerX)m_ambient).Window;
            if (string.IsNullOrEmpty(m_text)) {
                Text = m_ambient.GetStringFromTable("Title");
                m_textBoxCreated = true;
                control.Update();
            }
            CreateTextEditor(si, control);
        }

        /// <summary>
        /// The box copies the title's colors and font. RightToLeft.Yes is used for Far alignment so
        /// the box text lines up with the right end.
        /// </summary>
        private void CreateTextEditor(ScaleInfoBase si, Control owner) {
            bool vertical = IsVertical;
            TextBox tb = new TextBox();
            string s = m_text;
            tb.Text = s;
            tb.BorderStyle = BorderStyle.FixedSingle;
            tb.ForeColor = TextColor;
            Color bckC = BackColor;
            // A TextBox cannot take a partly transparent back color, so any alpha other than 255
            // is replaced by the ambient Back element color.
            try {
                tb.BackColor = (bckC.A != 255) ?
                    ((IAmbientDisplay)m_ambientFrame).GetElementColor(ElementColor.Back) : bckC;
            } catch (SecurityException) {
            }
            if (m_alignment == StringAlignment.Far)
                tb.RightToLeft = RightToLeft.Yes;
            else
                tb.RightToLeft = RightToLeft.Inherit;
            // A side-docked title's rectangle is tall and narrow, but the box is laid horizontally
            // with swapped dimensions. For example, a rect of (10,20,30,200) docked Left gives
            // Left 10, Top 120 and Size 200×30.
            if (vertical) {
                tb.Left = (m_dock == DockArea.Left) ? m_rect.X : m_rect.Right - m_rect.Height;
                tb.Top = (m_rect.Y + m_rect.Bottom) / 2;
                tb.Size = new Size(m_rect.Height, m_rect.Width);
            }
            else {
                tb.Left = m_rect.X;
                tb.Top = m_rect.Y;
                tb.Size = new Size(m_rect.Width, m_rect.Height);
            }
            tb.Font = Font;
            tb.Parent = owner;
            tb.Show();
            // The handlers are stored in fields before being attached so that TextBox_LostFocus
            // can remove these exact instances.
            m_lostFocus = new EventHandler(this.TextBox_LostFocus);
            m_keyDown = new KeyEventHandler(this.TextBox_KeyDown);
            try {
                tb.Focus();
                tb.SelectAll();
                tb.LostFocus += m_lostFocus;
                tb.KeyDown += m_keyDown;
            } catch (SecurityException) {
            }
        }

        /// <summary>
        /// IndependentBottom titles are always skipped here, and NoLayout titles are skipped on
        /// non-painting passes.
        /// </summary>
        internal void DrawLayout(SeriesMarkPainter paint, Rectangle[] client, ref Rectangle clientAll, bool painting, HighlightState highlight) {
            TitleFlags skipFlags = painting ? TitleFlags.IndependentBottom : (TitleFlags.IndependentBottom | TitleFlags.NoLayout);
            IGraphicsEx gx = paint.m_gx;
            if ((m_flags & skipFlags) != 0)
                return;
            Size size = CalcSize(gx, true);
            int dockIndex = (int)m_dock;
            bool vertical = IsVertical;
            Rectangle rect;
            // With a client array and an empty clientAll, the title cuts a strip from the start of
            // its dock slot and shrinks the slot. For example, a Top slot of (0,0,400,300) and a
            // height of 25 give a title rect of (0,0,400,25) and leave the slot at (0,25,400,275).
            if (clientAll.IsEmpty && client != null) {
                rect = client[dockIndex];
                switch (m_dock) {
                    case DockArea.Left:
                    case DockArea.Right:
                        client[dockIndex].X += size.Width;
                        client[dockIndex].Width -= size.Width;
                        rect.Width = size.Width;
                        break;
                    case DockArea.Top:
                    case DockArea.Bottom:
                        client[dockIndex].Y += size.Height;
                        client[dockIndex].Height -= size.Height;
                        rect.Height = size.Height;
                        break;
                }
                // Without FullWidth, the title's extent along its length is limited to what
                // client[4] spans.
                if ((m_flags & TitleFlags.FullWidth) == 0) {
                    if (vertical) {
                        rect.Y = client[4].Top;
                        rect.Height = client[4].Height;
                    }
                    else {
                        rect.X = client[4].Left;
                        rect.Width = client[4].Width;
                    }
                }
            }
            else if (vertical)
                rect = new Rectangle((clientAll.Left + clientAll.Right - size.Width) / 2, clientAll.Y, size.Width, clientAll.Height);
            else
                rect = new Rectangle(clientAll.X, (clientAll.Top + clientAll.Bottom - size.Height) / 2, clientAll.Width, size.Height);

            // CurrentObject ties everything drawn until the reset to this title.
            gx.CurrentObject = this;
            // The detecting pass fills only the shape with the painter's fill brush and leaves
            // m_rect unchanged.
            if (paint.m_bDetecting) {
                paint.m_gx.FillRectangle(paint.m_brushFill, rect);
            }
            else {
                Color textColor = TextColor, bckColor = BackColor;
                if (highlight == HighlightState.Dimmed) {
                    bckColor = paint.DimmedColor(bckColor);
                    textColor = paint.DimmedColor(textColor);
                }
                // Monochrome turns an opaque background black with white text and leaves a
                // transparent one with black text. Only the exact Color.Transparent value counts
                // as transparent here, because Color equality also compares known-color identity.
                if (paint.IsStyle(ChartStyles.Monochrome)) {
                    if (bckColor != System.Drawing.Color.Transparent) {
                        bckColor = System.Drawing.Color.Black;
                        textColor = System.Drawing.Color.White;
                    }
                    else
                        textColor = System.Drawing.Color.Black;
                }
                if (bckColor != System.Drawing.Color.Transparent) {
                    using (Brush sb = new SolidBrush(bckColor))
                        gx.FillRectangle(sb, rect);
                }
                m_rect = rect;
                this.PaintTitle(paint, rect, vertical, textColor);
            }
            gx.CurrentObject = null;
        }

        /// <summary>
        /// Indentation is scaled by the painter's scale info if it has one, else by the frame
        /// ambient, else used raw. Near alignment moves the start in and shortens the rectangle,
        /// Far only shortens it, and Center ignores indentation.
        /// </summary>
        private void PaintTitle(SeriesMarkPainter paint, Rectangle rect, bool vertical, Color textColor) {
            if (string.IsNullOrEmpty(m_text))
                return;
            int indent = m_indentation;
            if (paint.m_scaleInfo != null)
                indent = paint.m_scaleInfo.LogicalToPhysical(indent);
            else if (m_ambientFrame != null)
                indent = ((IAmbientDisplay)m_ambientFrame).LogicalToPhysical(indent);
            if (vertical) {
                if (m_alignment == StringAlignment.Near) {
                    rect.Y += indent;
                    rect.Height -= indent;
                }
                else if (m_alignment == StringAlignment.Far)
                    rect.Height -= indent;
                // For side docks the indented rectangle has its dimensions swapped before drawing.
                PaintUtils.SwapRectangleDimensions(ref rect);
            }
            else {
                if (m_alignment == StringAlignment.Near) {
                    rect.X += indent;
                    rect.Width -= indent;
                }
                else if (m_alignment == StringAlignment.Far)
                    rect.Width -= indent;
            }
            // Left and Right docks pass their own angle values to DrawText for rotated text, and
            // every other dock passes 0.
            int angle;
            if (m_dock == DockArea.Left)
                angle = 900;
            else if (m_dock == DockArea.Right)
                angle = 2700;
            else
                angle = 0;

            DrawText dt;
            StringAlignment dsaa = m_alignment, dsal = m_lineAlignment;
            if (RichText)
                dt = new DrawText(textColor, dsaa, dsal, DrawTextStyles.WordBreak | DrawTextStyles.RichText, angle, angle, true);
            else
                dt = new DrawText(textColor, dsaa, dsal, DrawTextStyles.WordBreak, angle, angle, true);
            dt.DrawString(paint.m_gx, Font, m_text, ref rect);
            dt.Dispose();
        }

        /// <summary>
        /// Text size is truncated to whole pixels. Scaled indentation is added to the width and
        /// scaled separation to the height, and side docks swap the result only when rotate is set.
        /// For example, text measuring 120×18 with separation 2 at 1:1 scale gives 120×20, or
        /// 20×120 when docked Left with rotate set.
        /// </summary>
        private Size CalcSize(IGraphicsEx gx, bool rotate) {
            if (string.IsNullOrEmpty(m_text))
                return Size.Empty;
            SizeF sizeF = gx.MeasureString(m_text, Font);
            Size size = sizeF.ToSize();
            if (m_ambientFrame != null) {
                size.Width += ((IAmbientDisplay)m_ambientFrame).LogicalToPhysical(m_indentation);
                size.Height += ((IAmbientDisplay)m_ambientFrame).LogicalToPhysical(m_separation);
            }
            if (rotate && IsVertical)
                PaintUtils.SwapSizeDimensions(ref size);
            return size;
        }

        internal int MeasureHeight(IGraphicsEx gx) {
            return CalcSize(gx, false).Height;
        }

        /// <summary>
        /// Applies only when the caller's flags include this title's dock bit and the title is
        /// neither IndependentTop nor IndependentBottom. It grows the running width to the title's
        /// width and moves the rect edge in by the unrotated height.
        /// </summary>
        internal void AccumulateLayout(IGraphicsEx gx, RepaintFlags flags, ref Rectangle rect, ref int width) {
            DockArea dock = this.m_dock;
            RepaintFlags flags2 = GetRepaintFlags(dock);
            if (((flags2 & flags) != 0) &&
                ((m_flags & (TitleFlags.IndependentBottom | TitleFlags.IndependentTop)) == 0)) {
                Size size = CalcSize(gx, false);
                width = Math.Max(width, size.Width);
                flags2 &= flags;
                PaintUtils.OffsetRectangleEdge(ref rect, flags2, size.Height);
            }
        }

        /// <summary>
        /// One bit per dock value, so a dock whose value is 2 maps to 4.
        /// </summary>
        internal static RepaintFlags GetRepaintFlags(DockArea dock) {
            return (RepaintFlags)(1 << (int)dock);
        }

        #region Internal Properties

        /// <summary>
        /// Used by setters that change the title's size (text, font, separation, indentation), so
        /// the frame recomputes the margin on the title's edge.
        /// </summary>
        protected void UpdateMargin() {
            if (m_ambientFrame != null)
                m_ambientFrame.UpdateMargin(GetRepaintFlags(this.m_dock));
        }

        protected void Repaint() {
            if (m_ambientFrame != null)
                ((IAmbientDisplay)m_ambientFrame).Repaint();
        }

        internal TitleFlags Flags {
            get { return m_flags; }
            set { m_flags = value; }
        }

        internal StringAlignment LineAlignmentDefault {
            get { return m_lineAlignmentDefault; }
            set { m_lineAlignmentDefault = value; }
        }

        internal StringAlignment AlignmentDefault {
            get { return m_alignmentDefault; }
            set { m_alignmentDefault = value; }
        }

        protected virtual DockArea DefaultDock {
            get { return m_dock; }
        }

        private bool IsVertical {
            get {
                return PaintUtils.IsPrimaryDockArea(m_dock);
            }
        }

        /// <summary>
        /// While DockLinked is set, assignments are ignored. The setter calls neither UpdateMargin
        /// nor Repaint.
        /// </summary>
        internal DockArea Dock {
            get { return m_dock; }
            set {
                if ((m_flags & TitleFlags.DockLinked) != 0)
                    return;
                m_dock = value;
            }
        }

        /// <summary>
        /// In design mode, an untitled instance shows a placeholder so the designer has something
        /// to display.
        /// </summary>
        public override string ToString() {
            if (m_ambient == null || !m_ambient.DesignMode || !string.IsNullOrEmpty(m_text))
                return m_text;
            return "Title Attributes";
        }

        #endregion

        [EldevexDescription("Title.TextColor"), NotifyParentProperty(true)]
        public System.Drawing.Color TextColor {
            get { return m_textColor.Get(m_ambientFrame); }
            set { m_textColor.Set(value);
                Repaint(); }
        }

        [EldevexDescription("Title.Text"), DefaultValue(null), NotifyParentProperty(true)]
        public string Text {
            get { return m_text; }
            set { m_text = value;
                UpdateMargin(); }
        }

        [EldevexDescription("Title.BackColor"), NotifyParentProperty(true)]
        public System.Drawing.Color BackColor {
            get { return m_titleBackColor.Get(m_ambientFrame); }
            set { m_titleBackColor.Set(value);
                Repaint(); }
        }

        [EldevexDescription("Title.Alignment"), NotifyParentProperty(true)]
        public StringAlignment Alignment {
            get { return m_alignment; }
            set { m_alignment = value;
                Repaint(); }
        }

        [EldevexDescription("Title.LineAlignment"), NotifyParentProperty(true)]
        public StringAlignment LineAlignment {
            get { return m_lineAlignment; }
            set { m_lineAlignment = value;
                Repaint(); }
        }

        [EldevexDescription("Title.Font"), NotifyParentProperty(true)]
        public System.Drawing.Font Font {
            get { return m_font.Get(m_ambientFrame); }
            set { m_font.Set(value);
                UpdateMargin(); }
        }

        /// <summary>
        /// Created on first read; m_ambient may still be null then, and SetAmbient later re-binds
        /// the Link to the host.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Link Link {
            get {
                if (m_link == null)
                    m_link = new Link(this, (ILinkHost)m_ambient, false);
                return m_link;
            }
        }

        [EldevexDescription("Title.Separation"), DefaultValue(defaultSeparation), NotifyParentProperty(true)]
        public int Separation {
            get { return m_separation; }
            set { m_separation = value;
                UpdateMargin(); }
        }

        [EldevexDescription("Title.Indentation"), DefaultValue(defaultIndentation), NotifyParentProperty(true)]
        public int Indentation {
            get { return m_indentation; }
            set { m_indentation = value;
                UpdateMargin(); }
        }

        /// <summary>
        /// Stored as a bit of Flags, so it is saved with the flags and also decides whether
        /// GetCommandMenu enables EditTitle.
        /// </summary>
        [EldevexDescription("Title.RichText"), DefaultValue(false), NotifyParentProperty(true)]
        public bool RichText {
            get { return (Flags & TitleFlags.RichText) != 0; }
            set {
                if (value)
                    Flags |= TitleFlags.RichText;
                else
                    Flags &= ~TitleFlags.RichText;
                Repaint();
            }
        }

        /// <summary>
        /// By the designer's ShouldSerialize naming convention, a color or font is stored only when
        /// it was set explicitly rather than taken from the ambient.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeTextColor() {
            return (!m_textColor.IsFromAmbient);
        }

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBackColor() {
            return (!m_titleBackColor.IsFromAmbient);
        }

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFont() {
            return (!m_font.IsFromAmbient);
        }

        /// <summary>
        /// Alignment is stored only when it differs from the current AlignmentDefault.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAlignment() {
            return (m_alignment != m_alignmentDefault);
        }

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLineAlignment() {
            return (m_lineAlignment != m_lineAlignmentDefault);
        }
    }
}
