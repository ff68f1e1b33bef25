using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms;

namespace DravoTec.WinForms.Annotation {
	#region AnnotationObject abstract class

	/// <summary>
	/// Represents an annotation object in the Designtime editor or at runtime.
	/// </summary>
	/// <description>
	/// The <see cref="AnnotationObject"/> abstract class is the base class for annotation object classes.
	/// It represents all the common properties of any annotation object, provides the Paint method and the hit-testing method
	/// as well as the protocol for the drag operation when a user tries to move or resize an annotation object.
	/// </description>
	public abstract class AnnotationObject: MarshalByRefObject, IPersistable, IDisposable, IUIObject {
		#region Fields

		// constants

		/// <summary>
		/// Half size in pixels of the selection handles.
		/// </summary>
		protected const int HandleRadius = 3;

		// geometry
		/// <summary>Current bounding rectangle.</summary>
		internal Rectangle CurrentBounds;
		/// <summary>Current bounding rectangle with non-negative width and height.</summary>
		internal Rectangle DisplayBounds;
		/// <summary>Last committed bounding rectangle; origin of move and resize operations.</summary>
		internal Rectangle SnapBounds;
		internal Rectangle SavedBounds;
		internal bool IsSelected;
		internal bool IsVisible;
		/// <summary>Collection this annotation object belongs to.</summary>
		internal Annotations OwnerCollection;
		internal IContainerX Container;

		// user data
		internal object TagValue;
		internal Link LinkInstance;

		// misc
		internal AnnotationFlags Flags;
		internal Color FillColor;
		internal Line BorderLine;
		internal int PatternValue;
		/// <summary>Whether this shape should be painted before the chart or not.</summary>
		internal bool PaintBeforeFlag;
		internal bool PlotAreaOnlyFlag;
		/// <summary>Anchor mask for the annotation object.</summary>
		internal AnchorStyles AnchorValue;
		internal Brush FillBrush;
		internal Pen BorderPen;
		internal double[] AttachValues;
		internal AttachMode AttachState;
		internal StringAlignment HorizontalAlign;
		internal StringAlignment VerticalAlign;
		private IUIObject uiWrapper;
		private string DesignString;

		#endregion Fields

		/// <summary>
		/// Paints the annotation object.
		/// </summary>
		/// <param name="gx">Graphics to paint on.</param>
		/// <param name="hitTest">true when painting for hit-testing.</param>
		/// <param name="r">Bounding rectangle.</param>
		protected abstract void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r);

		#region Constructor

		/// <summary>
		/// Initializes a new instance of AnnotationObject.
		/// </summary>
		protected AnnotationObject() {
			IsSelected = false;
			AttachValues = null;
			Flags = AnnotationFlags.Move | AnnotationFlags.Modify;
			FillColor = Color.Transparent;
			BorderLine = new Line(ElementColor.Custom);
			BorderLine.Color = Color.Black;
			AttachState = AttachMode.None;
			IsVisible = true;
			PatternValue = -1;
			AnchorValue = AnchorStyles.Top | AnchorStyles.Left;
			HorizontalAlign = VerticalAlign = StringAlignment.Center;
		}

		/// <summary>
		/// Initializes a new instance of AnnotationObject for a given bounding rectangle.
		/// </summary>
		/// <param name="rc">Bounding rectangle.</param>
		protected AnnotationObject(Rectangle rc) : this() {
			CurrentBounds = rc;
			UpdateBounds();
		}
		#endregion Constructor

		#region Public properties

		/// <summary>
		/// Gets or sets the annotation object border.
		/// </summary>
		public virtual Line Border {
			get {
				return BorderLine;
			}
			set {
				BorderLine = value;
			}
		}

		/// <summary>
		/// Gets or sets the annotation object background color.
		/// </summary>
		public virtual Color Color {
			get {
				return FillColor;
			}
			set {
				FillColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the x co-ordinate of the annotation object's top-left corner.
		/// </summary>
		public int Left {
			get {
				return DisplayBounds.Left; 
			}
			set {
				// The setters move or resize relative to the display (normalized) edge, then
				// commit with reAttach on but no extra invalidation.
				MoveBy(value - DisplayBounds.Left, 0, true, false); 
			}
		}

		/// <summary>
		/// Gets or sets the y co-ordinate of the annotation object's top-left corner.
		/// </summary>
		public int Top {
			get {
				return DisplayBounds.Top; 
			}
			set {
				MoveBy(0, value - DisplayBounds.Top, true, false); 
			}
		}

		/// <summary>
		/// Gets or sets width of the annotation object.
		/// </summary>
		public int Width {
			get {
				return DisplayBounds.Width;
			}
			set {
				ResizeBy(value - DisplayBounds.Width, 0, true, HitFlag.SizeRight, false); 
			}
		}

		/// <summary>
		/// Gets or sets height of the annotation object.
		/// </summary>
		public int Height {
			get {
				return DisplayBounds.Height; 
			}
			set {
				ResizeBy(0, value - DisplayBounds.Height, true, HitFlag.SizeDown, false); 
			}
		}

		/// <summary>Gets or sets the annotation object tag which can hold any user data.</summary>
		/// <value>Any built-in or user-defined type.</value>
		/// <remarks>Use the <b>Tag</b> property to store extra data for each annotation object or any other user-defined element.</remarks>
		public object Tag {
			get {
				return TagValue;
			}
			set {
				TagValue = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the annotation object allows dragging.
		/// AllowMove specifies whether the annotation object provides visual cues, such as sizing or moving handles,
		/// when the user moves the pointer over the annotation object.
		/// If AllowMove is true (default), visual cues are displayed.
		/// </summary>
		public bool AllowMove {
			get {
				return (Flags & AnnotationFlags.Move) == AnnotationFlags.Move; 
			}
			set {
				Flags = GeometryHelper.CombineFlags(Flags, AnnotationFlags.Move, value);
			}
		}

		/// <summary>
		/// Gets or sets whether the annotation object allows editing.
		/// AllowModify specifies whether the annotation object allows editing of its text.
		/// </summary>
		public bool AllowModify {
			get {
				return (Flags & AnnotationFlags.Modify) == AnnotationFlags.Modify;
			}
			set {
				Flags = GeometryHelper.CombineFlags(Flags, AnnotationFlags.Modify, value);
			}
		}

        /// <summary>
        /// Gets or sets the hatch pattern for the fill.
        /// </summary>
		public virtual HatchStyle Pattern {
			get {
				return (HatchStyle)PatternValue;
			}
			set {
				PatternValue = (int)value;
			}
		}

        /// <summary>
        /// Gets or sets whether the annotation object is visible.
        /// </summary>
		public virtual bool Visible {
			get {
				return IsVisible;
			}
			set {
				IsVisible = value;
			}
		}

		/// <summary>
		/// Rotates the object by 90 degrees around its center.
		/// </summary>
		/// <param name="clockWise">true to rotate clockwise; otherwise, counterclockwise</param>
		public void Rotate(bool clockWise) {
			RotateAround(clockWise, new Point(0, 0));
		}

		/// <summary>
		/// Flips the annotation object through X or Y axis.
		/// </summary>
		/// <param name="horizontal">flips the object through X axis when true; otherwise through Y axis</param>
		public void Flip(bool horizontal) {
			FlipOrRotate(horizontal, -1);
		}

		/// <summary>
		/// Gets user interaction options for this annotation object.
		/// </summary>
		public virtual Link Link {
			get {
				if (LinkInstance == null) {
					LinkInstance = new Link();
					LinkInstance.Init(this, this.Container as ILinkHost);
				}
				return LinkInstance;
			}
		}

		/// <summary>
		/// Gets or sets whether the annotation object uses plot area or chart area for its attach and location operations.
		/// If the <b>PlotAreaOnly</b> property is true, the coordinate system for the object's
		/// logical position is based on the plot area; otherwise, the coordinate system of the parent chart object's
		/// physical position is used.
		/// </summary>
		public bool PlotAreaOnly {
			get {
				return PlotAreaOnlyFlag;
			}
			set {
				PlotAreaOnlyFlag = value;
			}
		}

		/// <summary>
		/// Gets or sets the anchor value determining the object's current anchoring state.
		/// Setting this property detaches the annotation object.
		/// </summary>
		public AnchorStyles Anchor {
			get {
				return AnchorValue;
			}
			set {
				AnchorValue = value;
				// Changing the anchor detaches the object, because anchoring and a logical attach
				// would each try to position it.
				Detach();
			}
		}


		/// <summary>
		/// Returns an object, implementing <see cref="DravoTec.WinForms.Internal.IUIObject"/> interface, which wraps up this annotation object
		/// so that it can be treated as a whole by designing editors' object model.
		/// </summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IUIObject ExternalUIObject {
			get {
				return uiWrapper;
			}
			set {
				uiWrapper = value;
			}
		}
		#endregion Public properties

		#region Operations

		// attaching
		/// <summary>
		/// The <b>Detach</b> method detaches the annotation object from the coordinate system of a parent
		/// chart object.
		/// </summary>
		public void Detach() {
			SetAttach(AttachMode.None, null);
		}

		/// <summary>
		/// The <b>Attach</b> method attaches an annotation object described by a rectangle to a given
		/// logical point in the chart coordinate system.
		/// </summary>
		/// <param name="horizontalAlignment"><c>StringAlignment</c> value indicating the horizontal alignment of annotation relative to the point specified by <b>dx</b>.</param>
		/// <param name="dx">Logical x co-ordinate of the attaching point.</param>
		/// <param name="verticalAlignment"><c>StringAlignment</c> value indicating the vertical alignment of annotation relative to the point specified by <b>dy</b>.</param>
		/// <param name="dy">Logical y co-ordinate of the attaching point.</param>
		public void Attach(StringAlignment horizontalAlignment, double dx, StringAlignment verticalAlignment, double dy) {
			HorizontalAlign= horizontalAlignment;
			VerticalAlign= verticalAlignment;
			double[] prms = new double[2] {dx, dy};
			SetAttach(AttachMode.Point, prms);
		}

        /// <summary>
        /// The <b>Attach</b> method attaches an annotation object by its center to the given point in the chart area.
        /// </summary>
        /// <param name="dx">Logical x co-ordinate of the attaching point.</param>
        /// <param name="dy">Logical y co-ordinate of the attaching point.</param>
		public void Attach(double dx, double dy) {
			HorizontalAlign= VerticalAlign= StringAlignment.Center;
			double[] prms = new double[2] {dx, dy};
			SetAttach(AttachMode.Point, prms);
		}

        /// <summary>
        /// The <b>Attach</b> method attaches an elastic annotation object described by a rectangle to given points
        /// in the chart coordinate system.
        ///</summary>
        /// <param name="dxLeft">chart-area x co-ordinate of the upper-left corner of the annotation</param>
        /// <param name="dyTop">chart-area y co-ordinate of the upper-left corner of the annotation</param>
        /// <param name="dxRight">chart-area x co-ordinate of the lower-right corner of the annotation</param>
        /// <param name="dyBottom">chart-area y co-ordinate of the lower-right corner of the annotation</param>
		public void Attach(double dxLeft, double dyTop, double dxRight, double dyBottom) {
			double[] prms = new double[4] {dxLeft, dyTop, dxRight, dyBottom};
			SetAttach(AttachMode.Elastic, prms);
		}

        /// <summary>
        /// Refreshes the attached annotation object.
        /// </summary>
        /// <remarks>
        /// Use this method when you want to update the location of the annotation
        /// as well as to ensure that all changes are displayed on the screen.
        /// </remarks>
		public void Refresh() {
			if (AttachState != AttachMode.None) 
				ScaleTo(new Point(0, 0), new Point(0, 0));
			InvalidateObject();
		}

		internal Size Size { get { return new Size(DisplayBounds.Right-DisplayBounds.Left, DisplayBounds.Bottom-DisplayBounds.Top); } }
		internal Point Position { get { return new Point(DisplayBounds.Left, DisplayBounds.Top); } }

		internal void ApplyAttach() {
			int dx = 0, dy = 0;
			switch (AttachState) {
				case AttachMode.None:
					return;
				case AttachMode.Point:
					switch (HorizontalAlign) {
						case StringAlignment.Near: dx = CurrentBounds.X; break;
						case StringAlignment.Center: dx = (CurrentBounds.X + CurrentBounds.Right) / 2; break;
						case StringAlignment.Far: dx = CurrentBounds.Right; break;
					}
					switch (VerticalAlign) {
						case StringAlignment.Near: dy = CurrentBounds.Y; break;
						case StringAlignment.Center: dy = (CurrentBounds.Y + CurrentBounds.Bottom) / 2; break;
						case StringAlignment.Far: dy = CurrentBounds.Bottom; break;
					}
					// This converts the anchor pixel, picked according to the alignment, back into
					// logical values stored in AttachValues. If the container cannot solve it, the
					// object drops to AttachMode.None and stays at its pixel position.
					if (!Container.SolveAttach(AttachOperation.PixelToValue, ref dx, ref dy, ref AttachValues[0], ref AttachValues[1])) {
						AttachState = AttachMode.None;
					}
					break;
				case AttachMode.Elastic:
					dx = CurrentBounds.Left;
					dy = CurrentBounds.Top;
					// In elastic mode the top-left and bottom-right corners are each stored as a
					// logical pair in AttachValues[0..1] and [2..3]. A failure on either corner
					// detaches the whole object.
					if (!Container.SolveAttach(AttachOperation.PixelToValue, ref dx, ref dy, ref AttachValues[0], ref AttachValues[1])) {
						AttachState = AttachMode.None;
						return;
					}
					dx = CurrentBounds.Right;
					dy = CurrentBounds.Bottom;
					if (!Container.SolveAttach(AttachOperation.PixelToValue, ref dx, ref dy, ref AttachValues[2], ref AttachValues[3])) {
						AttachState = AttachMode.None;
					}
					break;
			}
		}

		internal Rectangle ComputeAttachedBounds(Rectangle bounds) {
			int nx=0, ny=0;
			int rx=0, ry=0;
			Rectangle rc = bounds;
			switch (AttachState) {
				case AttachMode.None:
					return rc;
				case AttachMode.Point:
					// This is the reverse of ApplyAttach: logical values become pixels. If the
					// conversion fails, the bounds are returned unchanged rather than moved to
					// (0,0).
					if (!Container.SolveAttach(AttachOperation.ValueToPixel, ref nx, ref ny, ref AttachValues[0], ref AttachValues[1])) {
						return rc;
					}
					switch (HorizontalAlign) {
						case StringAlignment.Near: rc.X= nx; break;
						case StringAlignment.Center: rc.X= nx - rc.Width/2; break;
						case StringAlignment.Far: rc.X= nx - rc.Width; break;
					}
					switch (VerticalAlign) {
						case StringAlignment.Near: rc.Y= ny; break;
						case StringAlignment.Center: rc.Y= ny - rc.Height/2; break;
						case StringAlignment.Far: rc.Y= ny - rc.Height; break;
					}
					break;
				case AttachMode.Elastic:
					if (!Container.SolveAttach(AttachOperation.ValueToPixel, ref nx, ref ny, ref AttachValues[0], ref AttachValues[1])) {
						return rc;
					}
					if (!Container.SolveAttach(AttachOperation.ValueToPixel, ref rx, ref ry, ref AttachValues[2], ref AttachValues[3])) {
						return rc;
					}
					rc.X= nx;
					rc.Y= ny;
					// The width and height are not normalized here, so if the logical corners map
					// in reverse order the rectangle comes out with negative extent, and
					// CommitBounds later normalizes it into DisplayBounds.
					rc.Width= rx - nx;
					rc.Height= ry - ny;
					break;
			}
			return rc;
		}

		internal void SwapInts(ref int first,ref int second) {
			int swaps = second;
			second= first;
			first= swaps;
		}

		internal void DrawHandles(IGraphicsEx g,Rectangle rc) {
			DrawHandles(g, rc, HandleRadius);
		}

		internal void DrawHandles(IGraphicsEx g, Rectangle rc, int radius) {
			// The second step across uses the rounded-up half, so the two steps add up to the full
			// width even when it is odd. For width 7, the offsets are 3 and then 4, which lands
			// the far handle exactly on the right edge.
			int HALFWIDTH = rc.Width/2;
			int HALFHEIGHT = rc.Height/2;
			int HALFWIDTHr = HALFWIDTH + rc.Width % 2;
			int HALFHEIGHTr = HALFHEIGHT + rc.Height % 2;
			rc.Y= rc.Top - radius;
			rc.X= rc.Left - radius;
			rc.Width= 2 * radius;
			rc.Height= 2 * radius;
			g.FillRectangle(Brushes.Black, rc);
			rc.Offset(HALFWIDTH, 0);
			g.FillRectangle(Brushes.Black, rc);
			rc.Offset(HALFWIDTHr, 0);
			g.FillRectangle(Brushes.Black, rc);
			rc.Offset(0, HALFHEIGHT);
			g.FillRectangle(Brushes.Black, rc);
			rc.Offset(0, HALFHEIGHTr);
			g.FillRectangle(Brushes.Black, rc);
			rc.Offset(-HALFWIDTHr, 0);
			g.FillRectangle(Brushes.Black, rc);
			rc.Offset(-HALFWIDTH, 0);
			g.FillRectangle(Brushes.Black, rc);
			rc.Offset(0, -HALFHEIGHTr);
			g.FillRectangle(Brushes.Black, rc);
		}

		internal void UpdateBounds() { CommitBounds(true); }
		/// <summary>
		/// This method commits annotation's position and size to the underlying rectangle.
		/// </summary>
		/// <description>
		/// This method is called whenever a new position or size is set for an annotation object.
		/// Descendant classes can override this method to extend or modify the behavior of committing
		/// annotation's position or size.
		/// </description>
		/// <param name="reAttach">
		/// Specifies whether to recalculate the attach parameters from the current position.
		/// If <b>true</b>, the calculations occur except when the attach mode is '<see cref="F:DravoTec.WinForms.Annotation.AttachMode.None">None</see>'.
		/// </param>
		protected virtual void CommitBounds(bool reAttach) {
		 	// Attach values are recomputed before SnapBounds is taken, so the committed rectangle
		 	// and its logical pin always describe the same position.
		 	if (reAttach && AttachState!=AttachMode.None && Container!=null) { 
				ApplyAttach(); 
			}
			SnapBounds = CurrentBounds;
			// CurrentBounds may keep a negative width or height to remember a flip. DisplayBounds
			// is the same area with non-negative extent, and it is what the public Left, Top,
			// Width and Height report.
			DisplayBounds= this.NormalizeRectangle(CurrentBounds);
		}

		internal Rectangle NormalizeRectangle(Rectangle rc) {
			if (rc.Height<0) {
				int OFFSET = rc.Height;
				rc.Height= -OFFSET;
				rc.Y= rc.Y + OFFSET;
			}
			if (rc.Width<0) {
				int OFFSET = rc.Width;
				rc.Width= -OFFSET;
				rc.X= rc.X + OFFSET;
			}
			return rc;
		}

		internal Brush CreateFillBrush() {
			// For a hatch fill, the border color is used as the hatch foreground and the fill
			// color as the background.
			if (PatternValue!=-1) return new HatchBrush((HatchStyle)PatternValue, BorderLine.Color, FillColor);
			Color c = FillColor;
			// A transparent fill is replaced with Color.Empty, which also has alpha 0, so the
			// brush draws nothing.
			if (FillColor==Color.Transparent) c = Color.Empty;
			return new SolidBrush(c);
		}

		internal Pen CreateBorderPen() {
			if (BorderLine.Color==Color.Transparent) return new Pen(Color.Transparent);
			Pen p = BorderLine.CreatePen(Color.Empty);
			p.Alignment= PenAlignment.Inset;
			return p;
		}

		internal void SetAttach(AttachMode eAttach, double[] values) {
			bool reAttach = false;
			// Passing values into SetAttach keeps them as given and skips recomputing them.
			// Passing null for Point or Elastic allocates a zeroed array of 2 or 4 entries and
			// fills it from the current bounds through CommitBounds(true).
			if (eAttach == AttachMode.None) {
				values = null;
			}
			else if (values == null) {
				if (eAttach == AttachMode.Point)
					values = new double[2];
				else if (eAttach == AttachMode.Elastic)
					values = new double[4];
				reAttach = true;
			}
			AttachValues = values;
			AttachState = eAttach;
			CommitBounds(reAttach);
		}

		#endregion Operations

		#region Geometry

		/// <summary>
		/// Gets or sets a rectangle which is enclosing the current annotation object.
		/// </summary>
		public Rectangle ObjectBounds {
			get { return CurrentBounds; }
			set {
				CurrentBounds = value; 
				UpdateBounds();
			}
		}

		///<summary>
		/// Gets or sets whether the annotation object is drawn before the chart.
		/// To draw the annotation object before the chart, set <b>PaintBefore</b> to <b>true</b>, indicating the chart entities will overlap the
		/// annotation object. The default for the <b>PaintBefore</b> property is <b>false</b>, which results in the annotation object being
		/// drawn after chart entities, appearing in front of chart entities.
		/// </summary>
		public bool PaintBefore {
			get { return PaintBeforeFlag; }
			set { PaintBeforeFlag = value; }
		}

		/// <summary>
		/// Gets attach mode for this annotation object.
		/// </summary>
		protected virtual AttachMode ObjectAttachMode {
			get { return AttachState; }
		}

		/// <summary>
		/// This method should be overridden to return adornment attach parameters for descendant shapes.
		/// </summary>
		/// <returns>Double array representing attach parameters for descendant shapes.</returns>
		protected virtual double[] GetObjectAttachInfo() {
			return AttachValues;
		}

		#endregion Geometry

		#region Internal methods

		#region Attributes
		internal virtual object GetAttribute(StdAttr eAttr, int id) {
			switch (eAttr) {
				case StdAttr.Border:
					return BorderLine;
				case StdAttr.Enable:
					return Flags;
				case StdAttr.Link:
					return LinkInstance;
				case StdAttr.Visible:
					return IsVisible;
				case StdAttr.Color:
					return FillColor;
				case StdAttr.Pattern:
   					return PatternValue;
				default:
					return null;
			}
		}

		internal virtual void SetAttribute(StdAttr eAttr, int id, object objName) {
			switch (eAttr) {
				case StdAttr.Border:
					BorderLine = (Line)objName;
					break;

				case StdAttr.Color:
					FillColor = (Color)objName;
					break;

				case StdAttr.Enable:
					Flags = (AnnotationFlags)objName;
					break;

				case StdAttr.Link:
					LinkInstance = (Link)objName;
					break;

				case StdAttr.Visible:
					IsVisible = (bool)objName;
					break;

				case StdAttr.BorderStyle:
					BorderLine.Style = (DashStyle)objName;
					break;

				case StdAttr.Pattern:
					PatternValue = (int)objName;
					break;

				case StdAttr.BorderColor:
					BorderLine.Color = (Color)objName;
					break;

				case StdAttr.BorderWidth:
					BorderLine.Width = (int)objName;
					break;

				default:
					break;
			}
		}
		#endregion Attributes

		internal virtual HitFlag HitTest(Point point) {
			HitFlag eResult;
			Rectangle rcx = Bounds;
			if (!IsVisible) return HitFlag.NoHit;
			if (!rcx.Contains(point)) return HitFlag.NoHit;
			// The hit test paints the shape for real into a single white pixel shifted so the
			// point under test lands at (0,0); any non-white result after painting counts as a
			// hit. This follows the exact outline of the subclass's IntPaint, including curves and
			// rotated shapes, rather than just the bounding box.
			Bitmap bm = new Bitmap(1, 1);
			bm.SetPixel(0, 0, Color.White);
			Graphics g = Graphics.FromImage(bm);
			g.TranslateTransform(-point.X, -point.Y);
			IGraphicsEx gx = new GraphicsEx(g);
			int penWidth;
			// A filled shape is hit anywhere inside it, so it is painted solid black with its true
			// border width. An unfilled shape paints a transparent interior and widens the border
			// to at least 5 pixels, so only clicks on or near the outline count and a thin line
			// can still be grabbed.
			if (FillColor != Color.Transparent) {
				penWidth = BorderLine.Width;
				FillBrush = new SolidBrush(Color.Black);
			}
			else {
				penWidth = Math.Max(BorderLine.Width, 5);
				FillBrush = new SolidBrush(Color.Transparent);
			}
			BorderPen = new Pen(Color.Black, penWidth);
			IntPaint(gx, true, SnapBounds);
			Color pixel = bm.GetPixel(0, 0);
			bool hit = (pixel.R != 255) || (pixel.G != 255) || (pixel.B != 255);
			// FillBrush and BorderPen are shared fields that IntPaint reads. They are set just
			// before painting and cleared right after, so a later paint always builds its own and
			// Dispose never sees a stale one.
			FillBrush.Dispose(); FillBrush= null;
			BorderPen.Dispose(); BorderPen= null;
			bm.Dispose();
			((IDisposable)gx).Dispose();
			if (!hit) return HitFlag.NoHit;
			eResult= HitFlag.Inside;
			if ((Flags & AnnotationFlags.Move) == AnnotationFlags.Move) {
				eResult |= HitFlag.Move | HitFlag.CursorMove;
   			}
   			if ((Flags & AnnotationFlags.Modify) == AnnotationFlags.Modify) {
				eResult |= HitFlag.Modify;
   			}
			return eResult;
		}

		internal virtual HitFlag HitTestHandles(Point point) {

			Rectangle rc;
			int cx, cy;

			if (!IsVisible) return HitFlag.NoHit;
			if (!IsSelected) return HitFlag.NoHit;
			if ((Flags & AnnotationFlags.Move) != AnnotationFlags.Move) return HitFlag.NoHit;

			// cx and cy are half the signed width and height, so they turn negative when the shape
			// has been flipped. Each step of the handle walk below then moves in the direction the
			// shape really spans, starting at the CurrentBounds origin corner.
			cx = (CurrentBounds.Right - CurrentBounds.Left)/2;
			cy = (CurrentBounds.Bottom - CurrentBounds.Top)/2;
			int diagonalA = (int)HitFlag.CursorSizeNWSE;
			int diagonalB = (int)HitFlag.CursorSizeNESW;
			// When exactly one axis is flipped, the visual corners swap between the two diagonals,
			// so the NW-SE and NE-SW cursors are exchanged to keep the cursor matching the corner
			// the user sees.
			if ((cx > 0 && cy < 0) || (cx < 0 && cy > 0))
				SwapInts(ref diagonalA, ref diagonalB);

			// The eight handles are checked clockwise from the origin corner in the same order
			// DrawHandles paints them. The first one containing the point wins, so where handles
			// overlap on a tiny shape the earlier one takes priority.
			rc = new Rectangle(CurrentBounds.Left - HandleRadius, CurrentBounds.Top - HandleRadius, HandleRadius * 2, HandleRadius * 2);
			if (rc.Contains(point)) return (HitFlag.SizeLeft | HitFlag.SizeUp | HitFlag.Handle | (HitFlag)diagonalA);

			rc.Offset(cx, 0);
			if (rc.Contains(point)) return (HitFlag.SizeUp | HitFlag.Handle | HitFlag.CursorSizeNS);

			rc.Offset(cx, 0);
			if (rc.Contains(point)) return (HitFlag.SizeRight | HitFlag.SizeUp | HitFlag.Handle | (HitFlag)diagonalB);

			rc.Offset(0, cy);
			if (rc.Contains(point)) return (HitFlag.SizeRight | HitFlag.Handle | HitFlag.CursorSizeWE);

			rc.Offset(0, cy);
			if (rc.Contains(point)) return (HitFlag.SizeRight | HitFlag.SizeDown | HitFlag.Handle | (HitFlag)diagonalA);

			rc.Offset(-cx, 0);
			if (rc.Contains(point)) return (HitFlag.SizeDown | HitFlag.Handle | HitFlag.CursorSizeNS);

			rc.Offset(-cx, 0);
			if (rc.Contains(point)) return (HitFlag.SizeLeft | HitFlag.SizeDown | HitFlag.Handle | (HitFlag)diagonalB);

			rc.Offset(0, -cy);
			if (rc.Contains(point)) return (HitFlag.SizeLeft | HitFlag.Handle | HitFlag.CursorSizeWE);

			return HitFlag.NoHit;
		}

		internal virtual Rectangle Bounds {
			get {
				Rectangle rc = DisplayBounds;
				// A selected object grows by the handle radius plus one pixel, so that hit tests
				// and invalidation also cover the handles that stick out past the shape.
				if (IsSelected) {
					rc.Inflate(HandleRadius + 1, HandleRadius + 1);
				}
				return rc;
			}
		}

		internal virtual void PaintObject(IGraphicsEx g) {
			if (!IsVisible) return;
			object prevCurrent = null;
			bool restoreCurrent = false;
			// The current object is swapped only when something may query it, meaning a link, a UI
			// wrapper or a listening owner collection. It is then restored after painting. In this
			// branch OwnerCollection must be non-null.
			if ((LinkInstance != null) || (uiWrapper != null) || OwnerCollection.HasEvent) {
				DesignString = OwnerCollection.FormatObjectIndex();
				prevCurrent = g.CurrentObject;
				if (uiWrapper != null)
					g.CurrentObject = uiWrapper;
				else
					g.CurrentObject = this;
				restoreCurrent = true;
			}
			FillBrush = CreateFillBrush();
			BorderPen = CreateBorderPen();
			IntPaint(g, false, SnapBounds);
			FillBrush.Dispose(); FillBrush= null;
			BorderPen.Dispose(); BorderPen= null;
			// While a drag is in progress, CurrentBounds differs from SnapBounds. The shape is
			// still painted at its committed place, and the pending place is shown only as a
			// reversible outline.
			if (!CurrentBounds.Equals(SnapBounds))
				DrawOutline(g);
			if (restoreCurrent)
				g.CurrentObject = prevCurrent;
		}

		internal virtual void DrawOutline(IGraphicsEx g) {
			if (!IsVisible) return;
			Rectangle rc = this.NormalizeRectangle(CurrentBounds);
			// DrawReversibleLine works in screen coordinates and inverts pixels, so drawing the
			// same outline a second time erases it. Edges that fall outside the control are
			// skipped so the lines are not clamped onto the border.
			Control parentForm = (Control)Container.Window;
			Color bg = parentForm.BackColor;
			Rectangle bf = new Rectangle(0, 0, parentForm.Bounds.Width, parentForm.Bounds.Height);

			Rectangle rcOld = Rectangle.Intersect(rc, bf);
			if (GeometryHelper.HasNoArea(rcOld)) return;

			rcOld = parentForm.RectangleToScreen(rcOld);

			if (rc.X >= bf.X) {
				ControlPaint.DrawReversibleLine(new Point(rcOld.X, rcOld.Top), new Point(rcOld.X, rcOld.Bottom), bg);
			}
			if (rc.Right <= bf.Right) {
				ControlPaint.DrawReversibleLine(new Point(rcOld.Right, rcOld.Top), new Point(rcOld.Right, rcOld.Bottom), bg);
			}
			if (rc.Y >= bf.Y) {
				ControlPaint.DrawReversibleLine(new Point(rcOld.Left, rcOld.Y), new Point(rcOld.Right, rcOld.Y), bg);
			}
			if (rc.Bottom <= bf.Bottom) {
				ControlPaint.DrawReversibleLine(new Point(rcOld.Left, rcOld.Bottom), new Point(rcOld.Right, rcOld.Bottom), bg);
			}
		}

		internal virtual void PaintSelection(IGraphicsEx g) {
			DrawHandles(g, DisplayBounds);
		}

		internal virtual void OnSelectionChanged(bool selected) {
		}

		internal virtual bool HasSelection() {
			return IsSelected;
		}

		internal virtual void SetSelected(bool value) {
			if (value == IsSelected) return;
			// The old area is invalidated only while the handles are showing, and the new area
			// only once they will show, so the handles get drawn or erased.
			if (IsSelected) InvalidateObject();
			IsSelected = value;
			if (value) InvalidateObject();
		}

		internal virtual bool CanResize() {
			return false;
		}

		internal void MoveBy(int left, int top, bool reAttach) {
			MoveBy(left, top, reAttach, true);
		}
		internal virtual void MoveBy(int left, int top, bool reAttach, bool doInvalidate) {
			// Every move starts over from SnapBounds, so left and top are totals measured from
			// where the drag began, not step-by-step amounts. Nothing is committed until reAttach
			// is true.
			CurrentBounds = SnapBounds;
			CurrentBounds.Offset(left, top);
			if (reAttach) CommitBounds(reAttach);
		}

		internal void ResizeBy(int left, int top, bool reAttach, HitFlag mode) {
			ResizeBy(left, top, reAttach, mode, true);
		}

		internal virtual void ResizeBy(int left, int top, bool reAttach, HitFlag mode, bool doInvalidate) {
			CurrentBounds = SnapBounds;
			// Dragging past the opposite edge is allowed and produces a negative width or height,
			// which becomes a flip once the bounds are committed.
			if ((mode & HitFlag.SizeRight) == HitFlag.SizeRight) CurrentBounds.Width += left;
			if ((mode & HitFlag.SizeLeft) == HitFlag.SizeLeft) {
				CurrentBounds.X += left;
				CurrentBounds.Width -= left;
			}
			if ((mode & HitFlag.SizeUp) == HitFlag.SizeUp) {
				CurrentBounds.Y += top;
				CurrentBounds.Height -= top;
			}
			if ((mode & HitFlag.SizeDown) == HitFlag.SizeDown) CurrentBounds.Height += top;
			if (reAttach) CommitBounds(reAttach);
		}

		internal virtual void RotateAround(bool clockWise, Point center) {
			if (center.IsEmpty) {
				// If center is (0,0), it stands for "use the object's own center", with the halves
				// rounded up. Because of this, a rotation about the real point (0,0) cannot be
				// requested.
				center.X = (CurrentBounds.Left+CurrentBounds.Right+1)/2; center.Y = (CurrentBounds.Top+CurrentBounds.Bottom+1)/2;
			}
			CurrentBounds.Offset(-center.X, -center.Y);
			if (clockWise) {
				// A 90-degree turn around the origin maps (x, y) to (-y, x), so the corners are
				// carried across in LTRB order and any flip the rectangle had is kept.
				CurrentBounds = Rectangle.FromLTRB(-CurrentBounds.Top, CurrentBounds.Left, -CurrentBounds.Bottom, CurrentBounds.Right);
			}
			else {
				CurrentBounds = Rectangle.FromLTRB(CurrentBounds.Top, -CurrentBounds.Left, CurrentBounds.Bottom, -CurrentBounds.Right);
			}
			CurrentBounds.Offset(center.X, center.Y);
			UpdateBounds();
		}

		internal virtual void FlipOrRotate(bool horizontal, int npos) {
			Rectangle rc = CurrentBounds;
			if (horizontal) {
				// A negative one (-1) means "flip in place" by swapping the two edges. Any other
				// npos mirrors across that line, so npos - edge maps the value v to npos - v.
				if (npos == -1)
					CurrentBounds = Rectangle.FromLTRB(rc.Left, rc.Bottom, rc.Right, rc.Top);
				else
					CurrentBounds = Rectangle.FromLTRB(rc.Left, npos - rc.Bottom, rc.Right, npos - rc.Top);
			}
			else {
				if (npos == -1)
					CurrentBounds = Rectangle.FromLTRB(rc.Right, rc.Top, rc.Left, rc.Bottom);
				else
					CurrentBounds = Rectangle.FromLTRB(npos - rc.Right, rc.Top, npos - rc.Left, rc.Bottom);
			}
			UpdateBounds();
		}

		internal virtual void SetBoundsRaw(Rectangle rc, bool reAttach) {
			CurrentBounds = rc;
			if (reAttach) UpdateBounds();
		}

		internal virtual Rectangle Rectangle {
			get {
				return SnapBounds;
			}
		}


		/// <summary>
		/// Invalidates the screen region covered by the annotation object so that the control
		/// is redrawn to reflect its new state.
		/// </summary>
		internal virtual void InvalidateObject() {
			if (Container == null) return;
			Rectangle rect = Bounds;
			// The area is widened by the border width, because a thick pen can draw outside the
			// bounds.
			rect.Inflate(BorderLine.Width, BorderLine.Width);
			Container.Invalidate(rect);
		}

		internal virtual bool ScaleTo(Point p1, Point p2) {
			// SavedBounds remembers the pre-scale rectangle, so RestoreBounds can undo a temporary
			// rescale.
			SavedBounds = CurrentBounds;
			// Here p1 and p2 are read as the new and old size. Being unequal means a rescale is
			// needed, and the same test tells the caller whether to repaint.
			bool inv = (p1.X != p2.X) || (p1.Y != p2.Y);

			// A drag is in progress, so the pending bounds are left alone.
			if (!CurrentBounds.Equals(SnapBounds))
				return inv;

			if (AttachState == AttachMode.None) {
				if (inv) {
					GeometryHelper.ScaleRectangle(ref CurrentBounds, p1, p2);
					CommitBounds(false);
				}
				return inv;
			}

			CurrentBounds = ComputeAttachedBounds(CurrentBounds);
			// A Point-attached object keeps its alignment anchor from ComputeAttachedBounds and is
			// then scaled about its center. Both dimensions use the X ratio, so aspect is kept.
			// For example, a width of 40 with p1.X=150 and p2.X=100 gives 60. p2.X must not be
			// zero.
			if (inv && AttachState != AttachMode.Elastic) {
				int cx = CurrentBounds.Width * p1.X / p2.X,
					cy = CurrentBounds.Height * p1.X / p2.X;
				int cnterx = (CurrentBounds.Right + CurrentBounds.Left) / 2,
					cntery = (CurrentBounds.Bottom + CurrentBounds.Top) / 2;

				CurrentBounds.X = cnterx - cx / 2;
				CurrentBounds.Width = cx;
				CurrentBounds.Y = cntery - cy / 2;
				CurrentBounds.Height = cy;
			}
			CommitBounds(false);
			return inv;
		}

		internal virtual void RestoreBounds() {
			SnapBounds = CurrentBounds = SavedBounds;
			DisplayBounds = this.NormalizeRectangle(CurrentBounds);
		}

		internal virtual AttachMode AttachedPosition {
			get {
				return AttachState;
			}
		}

		internal virtual void SetOwner(Annotations owner) {
			OwnerCollection = owner;
			if (owner == null) Container = null;
			else Container = owner.Container;
			if (LinkInstance != null) LinkInstance.Init(this, Container as ILinkHost);
		}

		internal virtual HitFlag HitTestOffset(int clickX, int clickY) {
			return HitFlag.NoHit;
		}

		internal virtual int ExecuteCustomCommand(object lpcs, object lpLSP, AnnObjCustCmd id) {
			return -1;
		}

		#endregion Internal methods

		#region IPersistable Members

		void IPersistable.Serialize(bool bSave, IPersistBase oPB) {
			Serialize(bSave, oPB);
		}

		/// <summary>
		/// Saves or loads the settings of the annotation object.
		/// </summary>
		/// <param name="saving">true when saving; false when loading.</param>
		/// <param name="pers">Persistence object.</param>
		protected virtual void Serialize(bool saving, IPersistBase pers) {
			GeometryHelper.SerializeBounds(saving, pers, string.Empty, ref CurrentBounds);
			AttachState = (AttachMode)pers.Serialize("Attached", (Enum)AttachState, (Enum)AttachMode.None);
			if (AttachState == AttachMode.None) {
				AttachValues = null;
			}
			else {
				// When loading, a non-null empty array is passed in, presumably so the persistence
				// layer reads into an array slot rather than treating it as absent.
				if (!saving) AttachValues = new double[0];
				AttachValues = (double[])pers.Serialize("LogicalPosition", (object)AttachValues, null, ObjFlags.Array);
			}
			pers.Serialize("BackColor", ref FillColor);
			BorderLine = (Line)pers.Serialize("Border", (object)BorderLine, null, ObjFlags.None);
			Flags = (AnnotationFlags)pers.Serialize("Enable", (Enum)Flags, (Enum)(AnnotationFlags.Move | AnnotationFlags.Modify));
			LinkInstance = (Link)pers.Serialize("Link", (object)LinkInstance, null, ObjFlags.None);
			pers.Serialize("Visible", ref IsVisible, true);
			pers.Serialize("PaintBefore", ref PaintBeforeFlag, false);
			pers.Serialize("PlotAreaOnly", ref PlotAreaOnlyFlag, false);
			AnchorValue = (AnchorStyles)pers.Serialize("Anchor", (Enum)AnchorValue, (Enum)(AnchorStyles.Top | AnchorStyles.Left));
			HorizontalAlign = (StringAlignment)pers.Serialize("AttachHorizontal", (Enum)HorizontalAlign, (Enum)StringAlignment.Center);
			VerticalAlign = (StringAlignment)pers.Serialize("AttachVertical", (Enum)VerticalAlign, (Enum)StringAlignment.Center);
			// After loading, the state is recommitted so that SnapBounds, DisplayBounds and the
			// attach values all agree with the bounds that were read.
			if (!saving) {
				UpdateBounds();
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Releases the resources associated with this annotation object.
		/// </summary>
		public void Dispose() {
			Dispose(true);
		}

		/// <summary>
		/// Releases the brush and pen held by this annotation object.
		/// </summary>
		/// <param name="disposing">true when called from <see cref="Dispose()"/>.</param>
		protected virtual void Dispose(bool disposing) {
			if (BorderPen != null)
				BorderPen.Dispose();
			if (FillBrush != null)
				FillBrush.Dispose();
		}


		#endregion

		#region IUIObject Members

		HitType IHitTestElement.HitType {
			get {
				return HitType.Annotation;
			}
		}

		object IHitTestElement.ContextData {
			get {
				return null;
			}
		}

		object IUIObject.GetValue(UIValue value) {
			IUIObject uio = uiWrapper;
			if (uio != null) {
				return uio.GetValue(value);
			}
			switch (value) {
				case UIValue.Link:
					// When events are wired up but the object has no link, a temporary postback
					// link is handed out without being stored. This lets clicks reach the owner
					// collection.
					if ((LinkInstance == null) && OwnerCollection.HasEvent) {
						Link link = new Link();
						link.Init(this, Container as ILinkHost);
						link.PostBack = true;
						return link;
					}
					return LinkInstance;
				case UIValue.OwnerCollection:
					return OwnerCollection;
			}
			return null;
		}

		int IUIObject.GetCommandMenu() {
			return -1;
		}

		string IUIObject.GetString(UIString what) {
			if (uiWrapper != null)
				return uiWrapper.GetString(what);

			if (what == UIString.DesignString) {
				return DesignString;
			}
			return null;
		}

		bool IUIObject.MouseTrack(int x, int y) {
			return false;
		}

		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs args, ref bool handled) {
			// A command ID of -1 is handled as a plain click and sent to the owner collection.
			if (args.nID == -1) {
				OwnerCollection.OnClick(new AnnotationEventArgs(this));
				handled = true;
			}
		}
		#endregion
	}
	#endregion
}
