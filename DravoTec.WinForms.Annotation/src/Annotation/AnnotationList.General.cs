/*
 * Keeps an ordered list of annotation objects that are drawn over a container window and edited
 * with the mouse. PaintObjects draws the objects in list order. It scales their bounds to a target
 * DPI and moves or stretches anchored objects when the paint area or plot area changes size. The
 * mouse handlers share hitObject, hitState, dragStartPoint, lastMousePoint, multiTracking and
 * creating, so their order matters. A move without tracking hit-tests and picks a cursor, then
 * HandleMouseDown starts tracking. Further moves apply the drag to the selection, and ProcessMouse
 * ends the drag. The last paint and plot areas are kept between paints and persisted through
 * IPersistable.
 */
namespace DravoTec.WinForms.Annotation;

using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Objects are enumerated in list order, so later objects paint over earlier ones, and HitTest
/// walks the list backwards so the topmost object wins.
/// </summary>
public class AnnotationList : AnnotationListBase, IPersistable
{
    /// <summary>
    /// When not null, HandleMouseMove shows the cross cursor instead of hit testing, and a
    /// cancelled drag deletes the selection instead of restoring it.
    /// </summary>
    internal Type AnnotationType;
    /// <summary>
    /// Applied to objects made by CreateObject and replaced by SetPaletteColor.
    /// </summary>
    internal Color DefaultFillColor;
    internal Color DefaultBorderColor;
    /// <summary>
    /// Only read here: when true, the after pass of PaintObjects draws selection marks.
    /// </summary>
    internal bool isDragging;
    /// <summary>
    /// Drag origin; ComputeSizeDelta measures the whole offset from here, not from the previous
    /// move.
    /// </summary>
    internal Point dragStartPoint;
    /// <summary>
    /// Lets HandleMouseMove skip events whose position has not changed.
    /// </summary>
    internal Point lastMousePoint;
    /// <summary>
    /// Flags from the last HitTest; the low four bits pick the cursor from cursorList.
    /// </summary>
    internal HitFlag hitState;
    internal AnnotationObject hitObject;
    /// <summary>
    /// Union of the bounds of objects painted during a partial refresh, reset at the start of each
    /// PaintObjects.
    /// </summary>
    Rectangle updateRect;
    /// <summary>
    /// Indexed by hitState &amp; 15 in HandleMouseMove.
    /// </summary>
    Cursor[] cursorList;
    /// <summary>
    /// Selection bounds taken at mouse down and invalidated when the drag is committed.
    /// </summary>
    Rectangle updateObjectsRectangle;
    /// <summary>
    /// False at mouse down and true after the first move that changes position, so ProcessMouse can
    /// tell a click from a drag.
    /// </summary>
    bool creating;
    /// <summary>
    /// True from HandleMouseDown until ProcessMouse ends the drag.
    /// </summary>
    bool multiTracking;
    /// <summary>
    /// Plot area relative to the paint origin, and the paint rectangle, from the previous
    /// PaintObjects call, kept unscaled for the next comparison.
    /// </summary>
    Rectangle lastPuArea;
    Rectangle lastPaArea;
    /// <summary>
    /// Index of the object being painted; set to -1 at the start of PaintObjects.
    /// </summary>
    int currentObjectIndex;
    internal SelectionList Selection;
    internal AnnotationObject activeObject;
    internal AttachMode DefaultAttachMode;

    #region Constructors
    /// <summary>
    /// Annotations may be null, as the parameterless constructor passes it; Container is then null.
    /// </summary>
    public AnnotationList(Annotations annotations) : base(annotations)
    {
        // Set defaults
        DefaultFillColor = Color.Transparent;
        DefaultBorderColor = Color.Black;
        activeObject = null;
        hitObject = null;
        multiTracking = false;
        AnnotationType = null;

        // Set cursors
        cursorList = new Cursor[8];
        // The position of each cursor in this array is the value of hitState & 15 that selects it.
        cursorList[0] = Cursors.Arrow;
        cursorList[1] = Cursors.SizeAll;
        cursorList[2] = Cursors.SizeWE;
        cursorList[3] = Cursors.SizeNS;
        cursorList[4] = Cursors.SizeNWSE;
        cursorList[5] = Cursors.SizeNESW;
        cursorList[6] = Cursors.Cross;
        cursorList[7] = Cursors.IBeam;

        // Create selection collection
        Selection = new SelectionList(annotations);

        // Clear area
        updateRect = Rectangle.Empty;

        // Set default attach mode
        DefaultAttachMode = AttachMode.Point;

        isDragging = false;
    }

    /// <summary>
    /// Painting and the mouse handlers dereference Container, so Annotations must be set before
    /// they run.
    /// </summary>
    public AnnotationList() : this(null)
    {
    }
    #endregion
    #region Properties
    IContainerX Container
    {
        get
        {
            if(this.Annotations != null)
                return this.Annotations.Container;
            else
                return null;
        }
    }

    internal override Annotations Annotations
    {
        get { return base.Annotations; }
        set
        {
            base.Annotations = value;
            // Keeps the selection tied to the same owner as the list.
            Selection.Annotations = value;
        }
    }

    /// <summary>
    /// Retrieves the index of the current annotation object being drawn.
    /// </summary>
    public int CurrentObjectIndex
    {
        // Counts every enumerated object, including those skipped in the other PaintBefore pass,
        // so it matches the list index; after a full paint it is Count - 1.
        get { return currentObjectIndex; }
    }
    #endregion
    #region Painting
    /// <summary>
    /// Paints the objects whose PaintBefore equals paintBefore. An empty deltaRect means a full
    /// repaint without clipping; otherwise only objects that meet deltaRect are painted. A dpiX or
    /// dpiY of zero means the graphics DPI is used as both current and target DPI, so no scaling
    /// happens.
    /// </summary>
    internal void PaintObjects(
        IGraphicsEx graphics, Rectangle deltaRect, bool hideSelection, bool paintBefore, int dpiX, int dpiY
    )
    {
        bool paAreaRefresh, deltaChanged, plotAreaChanged;
        Rectangle plotAreaRect, scaledDelta, scaledPlotArea, scaledPaArea, scaledPuArea;
        Point currentDpi, targetDpi;
        int targetDpiX, targetDpiY, currentDpiX, currentDpiY;

        // Get DPI
        if(dpiX != 0 && dpiY != 0)
        {
            // Current DPI comes from a window Graphics and target DPI from the arguments, so
            // rectangles and objects are scaled from window units to the requested resolution.
            Graphics mygraphics = Container.CreateGraphics();
            currentDpiX = (int)mygraphics.DpiX;
            currentDpiY = (int)mygraphics.DpiY;
            targetDpiX = dpiX;
            targetDpiY = dpiY;
            mygraphics.Dispose();
        }
        else
        {
            currentDpiX = targetDpiX = (int)graphics.Graphics.DpiX;
            currentDpiY = targetDpiY = (int)graphics.Graphics.DpiY;
        }

        targetDpi = new Point(targetDpiX, targetDpiY);
        currentDpi = new Point(currentDpiX, currentDpiY);

        // Clear
        this.updateRect = Rectangle.Empty;
        // The full repaint path paints every object and leaves updateRect empty.
        paAreaRefresh = deltaRect.IsEmpty;
        plotAreaRect = Container.PlotArea;
        Region oldClip = graphics.Clip;
        Region plotAreaClip = new Region(plotAreaRect);

        // Both flags are false while lastPaArea is empty, so anchoring moves nothing on the first
        // paint.
        deltaChanged = !lastPaArea.IsEmpty && !deltaRect.Equals(lastPaArea);
        plotAreaChanged = !lastPaArea.IsEmpty && !plotAreaRect.Equals(lastPaArea);

        // Adjust areas for current DPI
        scaledDelta = deltaRect;
        scaledPlotArea = plotAreaRect;
        scaledPaArea = lastPaArea;
        scaledPuArea = lastPuArea;
        // Scaled copies are used so that the stored last areas stay in unscaled units.
        GeometryHelper.ScaleRectangle(ref scaledDelta, currentDpi, targetDpi);
        GeometryHelper.ScaleRectangle(ref scaledPlotArea, currentDpi, targetDpi);
        GeometryHelper.ScaleRectangle(ref scaledPaArea, currentDpi, targetDpi);
        GeometryHelper.ScaleRectangle(ref scaledPuArea, currentDpi, targetDpi);

        // Paint
        this.currentObjectIndex = -1;

        foreach(AnnotationObject annotationObject in this)
        {
            Rectangle clipRect, newArea, oldArea, objectBounds, intersectRect;
            bool plotAreaOnly, areaChanged, scaled;
            int oldLeft, oldTop;

            // Incremented before the PaintBefore filter, so skipped objects still count.
            this.currentObjectIndex++;

            if(annotationObject.PaintBefore != paintBefore)
                continue;

            plotAreaOnly = annotationObject.PlotAreaOnly;

            // Objects not limited to the plot area are laid out against the whole paint rectangle.
            // Plot-only objects use the plot area, shifted into paint-rectangle coordinates to
            // match how lastPuArea is stored.
            if(!plotAreaOnly)
            {
                clipRect = deltaRect;
                newArea = scaledDelta;
                oldArea = scaledPaArea;
            }
            else
            {
                clipRect = plotAreaRect;
                newArea = scaledPlotArea;
                newArea.Offset(-scaledDelta.X, -scaledDelta.Y);
                oldArea = scaledPuArea;
            }

            oldLeft = 0;
            oldTop = 0;
            areaChanged = plotAreaOnly ? plotAreaChanged : deltaChanged;

            // For these objects, anchoring changes Left, Top, Width and Height for good. The
            // paint-origin offset added below is undone after painting.
            if(annotationObject.AttachState == 0)
            {
                AnchorStyles anchor = annotationObject.Anchor;

                if(areaChanged)
                {
                    if(anchor == AnchorStyles.None)
                    {
                        // With no anchor the object keeps centred: if the area width grows from
                        // 400 to 500, Left grows by 50.
                        annotationObject.Top += (newArea.Height - oldArea.Height) / 2;
                        annotationObject.Left += (newArea.Width - oldArea.Width) / 2;
                    }
                    else
                    {
                        // Right plus Left stretches the object; Right alone moves it. For example,
                        // a width change from 400 to 500 adds 100 to Width or to Left.
                        if((anchor & AnchorStyles.Right) != 0)
                        {
                            if((anchor & AnchorStyles.Left) != 0)
                                annotationObject.Width += newArea.Width - oldArea.Width;
                            else
                                annotationObject.Left += newArea.Width - oldArea.Width;
                        }

                        if((anchor & AnchorStyles.Bottom) != 0)
                        {
                            if((anchor & AnchorStyles.Top) != 0)
                                annotationObject.Height += newArea.Height - oldArea.Height;
                            else
                                annotationObject.Top += newArea.Height - oldArea.Height;
                        }

                        if(plotAreaOnly)
                        {
                            // Plot-only objects anchored left or top also follow a shift of the
                            // plot area's origin.
                            if((anchor & AnchorStyles.Left) != 0)
                                annotationObject.Left += newArea.Left - oldArea.Left;
                            if((anchor & AnchorStyles.Top) != 0)
                                annotationObject.Top += newArea.Top - oldArea.Top;
                        }
                    }
                }

                // Position is saved before the paint offset is added, so it can be restored at the
                // end of the loop.
                oldLeft = annotationObject.Left;
                oldTop = annotationObject.Top;
                annotationObject.Left += scaledDelta.Left;
                annotationObject.Top += scaledDelta.Top;
            }

            // ScaleTo reports whether it changed the bounds; if so, RestoreBounds puts them back
            // after painting.
            scaled = annotationObject.ScaleTo(targetDpi, currentDpi);

            if(paAreaRefresh)
                annotationObject.PaintObject(graphics);
            else
            {
                // These bounds are already offset and scaled, so updateRect is in target units.
                objectBounds = annotationObject.Bounds;
                this.updateRect = Rectangle.Union(this.updateRect, objectBounds);

                if(plotAreaOnly)
                    graphics.Clip = plotAreaClip;

                // An object is painted only if it overlaps the clip rectangle with nonzero area.
                intersectRect = Rectangle.Intersect(clipRect, objectBounds);
                if(!GeometryHelper.HasNoArea(intersectRect))
                    annotationObject.PaintObject(graphics);

                if(plotAreaOnly)
                    graphics.Clip = oldClip;
            }

            if(scaled)
                annotationObject.RestoreBounds();

            if(annotationObject.AttachState == 0)
            {
                annotationObject.Left = oldLeft;
                annotationObject.Top = oldTop;
            }
        }

        if(oldClip != null)
            oldClip.Dispose();
        plotAreaClip.Dispose();

        // Selection marks are drawn only in the after pass, over all objects.
        if(paintBefore)
            return;

        if(isDragging && !hideSelection)
        {
            foreach(AnnotationObject annotationObject in Selection)
            {
                if(paAreaRefresh)
                    annotationObject.PaintSelection(graphics);
                else
                {
                    Rectangle intersectRect = Rectangle.Intersect(deltaRect, annotationObject.Bounds);
                    if(!GeometryHelper.HasNoArea(intersectRect))
                        annotationObject.PaintSelection(graphics);
                }
            }
        }

        // The plot area is stored relative to the paint rectangle, matching the offset applied at
        // newArea above.
        plotAreaRect.Offset(-deltaRect.X, -deltaRect.Y);
        lastPuArea = plotAreaRect;
        lastPaArea = deltaRect;
    }
    #endregion
    #region Collection
    #region Member functions
    /// <summary>
    /// Needs a public parameterless constructor and returns null without one. The object is added
    /// to the list before it is attached, moved and resized. It is resized with the size flags for
    /// the right and bottom surfaces and gets the default colours.
    /// </summary>
    internal AnnotationObject CreateObject(Type newObject, int x, int y, int width, int height)
    {
        if(newObject == null)
            return null;

        ConstructorInfo constructor = newObject.GetConstructor(new Type[0]);
        if(constructor == null)
            return null;

        // The cast throws if the type is not an AnnotationObject, and an exception from the
        // constructor surfaces as a TargetInvocationException.
        AnnotationObject objectPointer = (AnnotationObject)constructor.Invoke(BindingFlags.Default, null, new object[0], CultureInfo.CurrentCulture);
        if(objectPointer == null)
            return null;
        this.Add(objectPointer);
        objectPointer.SetAttach(DefaultAttachMode, null);
        base.b = true;
        objectPointer.MoveBy(x, y, true);
        objectPointer.ResizeBy(width, height, true, HitFlag.Size | HitFlag.SurfaceRight | HitFlag.SurfaceBottom);
        objectPointer.Color = DefaultFillColor;
        objectPointer.Border.Color = DefaultBorderColor;
        return objectPointer;
    }

    internal bool IsMultiSelection()
    {
        if(!this.HasSelection())
            return false;
        return Selection.Count > 1;
    }

    /// <summary>
    /// True only for exactly one selected object that can be resized.
    /// </summary>
    internal bool CanEditSelection()
    {
        if(!HasSelection())
            return false;
        if(IsMultiSelection())
            return false;
        return Selection[0].CanResize();
    }

    /// <summary>
    /// Calls ResetEach without emptying the selection list; callers that need it empty call
    /// Selection.Clear.
    /// </summary>
    internal void ClearSelection(bool update)
    {
        Selection.ResetEach();
    }

    internal Rectangle GetSelectionBounds()
    {
        return (Selection.GetBounds());
    }

    internal bool HasSelection()
    {
        return !(Selection.Count == 0);
    }

    /// <summary>
    /// Through SelectObject with a null object, this deselects every object, empties the selection
    /// and clears the active object.
    /// </summary>
    internal void ClearActive()
    {
        SelectObject(null, false, false);
    }

    /// <summary>
    /// The old object is told it lost selection before the new one is told it gained it; passing
    /// the current object sends false and then true to it.
    /// </summary>
    internal void SetActiveObject(AnnotationObject annotationObject)
    {
        if(activeObject != null)
        {
            activeObject.OnSelectionChanged(false);
        }

        activeObject = annotationObject;
        if(activeObject != null)
            activeObject.OnSelectionChanged(true);
    }

    /// <summary>
    /// final is false during a drag and true when the drag ends.
    /// </summary>
    internal void UpdateSelection(int x, int y, bool final)
    {
        base.b = true;
        Selection.Transform(x, y, final, true);
    }

    /// <summary>
    /// Returns false when nothing is selected. The hit state is cleared if it points at a selected
    /// object, so a later mouse down cannot act on a removed object.
    /// </summary>
    internal bool DeleteSelected()
    {
        if(!HasSelection())
            return false;

        base.b = true;

        if(hitObject != null && hitObject.HasSelection())
        {
            hitState = HitFlag.NoHit;
            hitObject = null;
        }

        ClearSelection(true);

        IEnumerator enumerator = Selection.GetEnumerator();
        using(enumerator as IDisposable)
            while(enumerator.MoveNext())
            {
                AnnotationObject annotationObject = (AnnotationObject)enumerator.Current;

                Remove(annotationObject);
            }

        Selection.Clear();

        return true;
    }

    internal void UpdateSelectionWithFlags(int x, int y, bool final, HitFlag flags)
    {
        base.b = true;
        Selection.HitTest(x, y, final, flags);
    }

    /// <summary>
    /// Walks the list rather than the selection, so the group keeps the paint order of its members.
    /// DeleteSelected then removes the members, and the group is added last and selected.
    /// </summary>
    internal void GroupSelected()
    {
        if(!IsMultiSelection())
            return;

        base.b = true;

        AnnotationGroup group = new AnnotationGroup();

        IEnumerator enumerator = GetEnumerator();
        using(enumerator as IDisposable)
            while(enumerator.MoveNext())
            {
                AnnotationObject annotationObject = (AnnotationObject)enumerator.Current;

                if(annotationObject.HasSelection())
                    group.AddObject(annotationObject);
            }

        group.RecalcBounds();

        DeleteSelected();
        Add(group);
        SelectObject(group, false, false);
    }

    /// <summary>
    /// Runs only for a single selected group. ClearActive empties the selection, so afterwards it
    /// holds just the group's members. SetSelectedState then marks each member and appends it to
    /// the list after the group is removed.
    /// </summary>
    internal void UngroupSelected()
    {
        if(!CanEditSelection())
            return;

        base.b = true;
        ClearSelection(true);

        AnnotationObject UniqueObject = Selection[0];

        AnnotationGroup group = UniqueObject as AnnotationGroup;
        if(group == null)
            return;
        ClearActive();

        IEnumerator enumerator = group.Selection.GetEnumerator();
        using(enumerator as IDisposable)
            while(enumerator.MoveNext())
            {
                AnnotationObject annotationObject = (AnnotationObject)enumerator.Current;

                Selection.Add(annotationObject);
            }

        List.Remove(group);
        ClearSelection(true);
        SetSelectedState(true);
        ClearSelection(true);
    }

    /// <summary>
    /// Moves the selected objects to the end of the list, on top in paint order. For example, A, B,
    /// C, D with B selected becomes A, C, D, B.
    /// </summary>
    internal void CopySelectionToList()
    {
        ArrayList objList = new ArrayList(Count);

        IEnumerator enumerator = List.GetEnumerator();
        using(enumerator as IDisposable)
            while(enumerator.MoveNext())
            {
                AnnotationObject subObj = (AnnotationObject)enumerator.Current;
                if(!Selection.Contains(subObj))
                    objList.Add(subObj);
            }

        List.Clear();

        IEnumerator keptEnumerator = objList.GetEnumerator();
        using(keptEnumerator as IDisposable)
            while(keptEnumerator.MoveNext())
            {
                object subObj = keptEnumerator.Current;
                List.Add(subObj);
            }

        IEnumerator selectionEnumerator = Selection.GetEnumerator();
        using(selectionEnumerator as IDisposable)
            while(selectionEnumerator.MoveNext())
            {
                object subObj = selectionEnumerator.Current;
                List.Add(subObj);
            }

        ClearSelection(false);
    }

    /// <summary>
    /// Moves the selected objects to the start of the list, in selection order. For example, A, B,
    /// C, D with B selected becomes B, A, C, D.
    /// </summary>
    internal void CopyListToSelection()
    {
        ArrayList objStack = new ArrayList(Count);

        IEnumerator enumerator = List.GetEnumerator();
        using(enumerator as IDisposable)
            while(enumerator.MoveNext())
            {
                AnnotationObject subObject = (AnnotationObject)enumerator.Current;
                if(!Selection.Contains(subObject))
                    objStack.Add(subObject);
            }

        List.Clear();

        IEnumerator selectionEnumerator = Selection.GetEnumerator();
        using(selectionEnumerator as IDisposable)
            while(selectionEnumerator.MoveNext())
            {
                object subObj = selectionEnumerator.Current;
                List.Add(subObj);
            }

        IEnumerator keptEnumerator = objStack.GetEnumerator();
        using(keptEnumerator as IDisposable)
            while(keptEnumerator.MoveNext())
            {
                object subObject = keptEnumerator.Current;
                List.Add(subObject);
            }

        ClearSelection(false);
    }

    /// <summary>
    /// Sets the default colour for new objects and applies it to the selection. iObjectColor
    /// indexes the container's palette.
    /// </summary>
    internal void SetPaletteColor(int iObjectColor, bool fillColor)
    {
        base.b = true;

        Color color = Container.GetPaletteColors()[iObjectColor];

        if(fillColor)
        {
            this.DefaultFillColor = color;
            Selection.SetAttribute(StdAttr.Color, 0, color);
        }
        else
        {
            this.DefaultBorderColor = color;
            Selection.SetAttribute(StdAttr.BorderColor, 0, color);
        }

        ClearSelection(true);
    }

    /// <summary>
    /// Handles of selected objects are tested before any body, from last to first. If nothing is
    /// hit, flag keeps the result for the last object tested, or its passed value when both lists
    /// are empty.
    /// </summary>
    internal AnnotationObject HitTest(Point newPoint, ref HitFlag flag)
    {
        int i;
        HitFlag handleHit, bodyHit;
        AnnotationObject annotationObject;

        for(i = Selection.Count - 1; i >= 0; i--)
        {
            annotationObject = Selection[i];
            flag = handleHit = annotationObject.HitTestHandles(newPoint);
            if(handleHit > 0)
                return annotationObject;
        }

        for(i = Count - 1; i >= 0; i--)
        {
            annotationObject = this[i];
            flag = bodyHit = annotationObject.HitTest(newPoint);
            if(bodyHit > 0)
                return annotationObject;
        }

        return null;
    }

    /// <summary>
    /// Serializes the selection into a memory stream, which StreamRewinder wraps for the clipboard.
    /// </summary>
    internal void CopyToClipboard()
    {
        IPersistBase writer;
        System.IO.Stream stream = new System.IO.MemoryStream();

        writer = Container.CreateBinaryWriter(stream);

        writer.Serialize("Selection", this.Selection, null, DravoTec.WinForms.Internal.ObjFlags.Standard);

        try
        {
            // Passing false means the data is not kept on the clipboard after the application
            // exits. Clipboard failures are ignored so a copy never throws. The object goes in a
            // DataObject, as Windows Forms wraps it itself; Mono keeps a bare object nowhere.
            Clipboard.SetDataObject(new DataObject(new StreamRewinder(stream)), false);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Returns silently on any clipboard exception, including a null data object, or on data of
    /// another type. ClearActive deselects the current selection before it is replaced by the
    /// deserialized list.
    /// </summary>
    internal void PasteFromClipboard()
    {
        object dataObject = null;
        try
        {
            dataObject = Clipboard.GetDataObject().GetData(typeof(StreamRewinder));
        }
        catch
        {
            return;
        }

        StreamRewinder genericObject = dataObject as StreamRewinder;
        if(genericObject == null)
            return;

        IPersistBase binReader = Container.CreateBinaryReader(genericObject.RewindStream());

        ClearActive();

        this.Selection = (SelectionList)binReader.Serialize(
            "Selection", this.Selection, null,
            DravoTec.WinForms.Internal.ObjFlags.Standard);
        // The deserialized list is re-pointed at this owner, as the setter above does for the
        // existing one.
        this.Selection.Annotations = Annotations;

        foreach(AnnotationObject annotationObject in Selection)
        {
            Add(annotationObject);
            // Pasted objects are offset by 10 pixels each way, so they do not sit exactly on their
            // originals.
            annotationObject.MoveBy(10, 10, true);
            annotationObject.SetSelected(true);
        }
    }

    /// <summary>
    /// Returns false only when the object is already selected and selectionSelect is true, which
    /// leaves the selection intact for a drag. Multi-select on a selected object toggles it off.
    /// Otherwise, unless multiSelect is set, all others are deselected and the object becomes the
    /// only selection. A null object just clears.
    /// </summary>
    internal bool SelectObject(
        AnnotationObject actObject, bool multiSelect,
        bool selectionSelect)
    {
        AnnotationObject UniqueObj;
        bool isActive;

        if(actObject != null)
        {
            UniqueObj = actObject;
            isActive = UniqueObj.HasSelection();
        }
        else
        {
            isActive = false;
            UniqueObj = null;
        }

        if(isActive && selectionSelect)
            return false;

        if(actObject != this.activeObject)
            this.SetActiveObject(null);

        if(isActive && multiSelect)
        {
            if(this.Selection.Contains(actObject))
                this.Selection.Remove(actObject);
            UniqueObj.SetSelected(false);
            return true;
        }

        if(!multiSelect)
        {
            foreach(AnnotationObject tmpObject in Selection)
            {
                tmpObject.SetSelected(false);
            }
            this.Selection.Clear();
        }

        if(UniqueObj != null)
        {
            this.Selection.Add(UniqueObj);
            UniqueObj.SetSelected(true);
        }

        return true;
    }

    /// <summary>
    /// Appends every selected object to the list, and with true also marks it selected.
    /// </summary>
    internal void SetSelectedState(bool selectionSelect)
    {
        base.b = true;
        foreach(AnnotationObject tmpObject in this.Selection)
        {
            if(selectionSelect)
                tmpObject.SetSelected(true);
            Add(tmpObject);
        }
    }

    #endregion
    #endregion
    #region Mouse functions
    /// <summary>
    /// Relies on hitObject and hitState set by the last HandleMouseMove that ran without tracking.
    /// An Activate hit makes the object active without starting a drag; any other hit starts
    /// tracking from cursorLocation.
    /// </summary>
    internal bool HandleMouseDown(Point cursorLocation, bool multiSelect)
    {
        if(hitObject == null)
            return false;

        if((hitState & HitFlag.Select) == HitFlag.Select)
        {
            // An object already selected keeps the selection, so the Select bit is dropped and
            // ProcessMouse will not reselect it on a plain click.
            if(!SelectObject(hitObject, multiSelect, true))
                hitState &= ~HitFlag.Select;
        }

        if((hitState & HitFlag.Activate) == HitFlag.Activate)
        {
            SetActiveObject(hitObject);
            return true;
        }

        if(multiSelect)
            hitState |= HitFlag.Multi;

        this.multiTracking = true;
        this.creating = false;
        this.dragStartPoint = cursorLocation;
        this.lastMousePoint = cursorLocation;
        this.updateObjectsRectangle = GetSelectionBounds();

        return true;
    }

    /// <summary>
    /// Without tracking, this only hit-tests and sets the cursor, and returns false over empty
    /// space. While tracking, it applies the total drag offset to the selection without committing
    /// it.
    /// </summary>
    internal bool HandleMouseMove(Point cursorLocation, bool aspectX)
    {
        DravoTec.WinForms.Internal.GraphicsEx graphics = null;
        AnnotationObject annotationObject;
        Size newSize = Size.Empty;
        Control window = (Control)Container.Window;

        if(!this.multiTracking)
        {
            if(this.AnnotationType != null)
            {
                window.Cursor = Cursors.Cross;
                return true;
            }

            this.hitObject = annotationObject = HitTest(cursorLocation, ref this.hitState);
            if(annotationObject != null)
            {
                window.Cursor = cursorList[(int)this.hitState & 15];
                return true;
            }

            window.Cursor = Cursors.Arrow;
            return false;
        }

        window.Cursor = cursorList[(int)this.hitState & 15];

        // With both Move and Size bits set, only the cursor is updated.
        if((this.hitState & (HitFlag.Move | HitFlag.Size)) == (HitFlag.Move | HitFlag.Size))
            return true;

        if(cursorLocation.X == this.lastMousePoint.X && cursorLocation.Y == this.lastMousePoint.Y)
            return true;

        // From the second effective move on, the selection is painted once before the update as
        // well as after it.
        graphics = new DravoTec.WinForms.Internal.GraphicsEx(Container.CreateGraphics());
        if(this.creating)
            Selection.PaintAll(graphics);

        // Moves use Transform, while handle drags pass hitState on to HitTest.
        ComputeSizeDelta(ref newSize, cursorLocation, this.hitState, aspectX);
        if((this.hitState & HitFlag.Move) != HitFlag.Move)
            UpdateSelectionWithFlags(newSize.Width, newSize.Height, false, this.hitState);
        else
            UpdateSelection(newSize.Width, newSize.Height, false);

        Selection.PaintAll(graphics);
        graphics.Dispose();
        this.creating = true;
        this.lastMousePoint = cursorLocation;

        return true;
    }

    /// <summary>
    /// Ends tracking and commits, because cancel is false.
    /// </summary>
    internal bool HandleMouseHover(Point newPoint, bool aspectX)
    {
        return ProcessMouse(newPoint, aspectX, false);
    }

    /// <summary>
    /// Returns false when not tracking or while the Capture bit is set. A click without movement
    /// becomes a selection. A cancel either deletes the selection or transforms it by zero,
    /// depending on AnnotationType. Otherwise the final offset is committed and the bounds captured
    /// at mouse down are invalidated.
    /// </summary>
    internal bool ProcessMouse(Point newPoint, bool aspectX, bool cancel)
    {
        Size newSize;

        if(!multiTracking)
            return false;

        if((this.hitState & HitFlag.Capture) == HitFlag.Capture)
            return false;

        multiTracking = false;

        if(!creating)
        {
            SelectObject(hitObject, (hitState & HitFlag.Multi) == HitFlag.Multi, (hitState & HitFlag.Select) == HitFlag.Select);
            return true;
        }

        if(cancel)
        {
            DravoTec.WinForms.Internal.GraphicsEx graphics = new DravoTec.WinForms.Internal.GraphicsEx(Container.CreateGraphics());
            this.Selection.PaintAll(graphics);
            graphics.Dispose();

            if(AnnotationType != null)
                DeleteSelected();
            else
                UpdateSelection(0, 0, true);

            return true;
        }

        newSize = new Size(0, 0);
        ComputeSizeDelta(ref newSize, newPoint, this.hitState, aspectX);
        if((this.hitState & HitFlag.Move) != HitFlag.Move)
            UpdateSelectionWithFlags(newSize.Width, newSize.Height, true, this.hitState);
        else
            UpdateSelection(newSize.Width, newSize.Height, true);

        ClearSelection(false);
        Container.Invalidate(updateObjectsRectangle);
        return true;
    }

    /// <summary>
    /// Delta is measured from dragStartPoint: a start of (10,10) and a point of (40,20) give
    /// (30,10). With bAspect set and the Move bit clear in hitState, this becomes (30,30); with
    /// Move set, it becomes (30,0), a horizontal move. Equal magnitudes take the second branch.
    /// </summary>
    internal void ComputeSizeDelta(ref Size newSize, Point newPoint, HitFlag flags, bool bAspect)
    {
        int absWidth;
        int absHeight;

        newSize.Width = newPoint.X - dragStartPoint.X;
        newSize.Height = newPoint.Y - dragStartPoint.Y;

        if(!bAspect)
            return;

        absWidth = Math.Abs(newSize.Width);
        absHeight = Math.Abs(newSize.Height);

        if(absWidth > absHeight)
        {
            if((hitState & HitFlag.Move) == 0)
                newSize.Height = newSize.Width;
            else
                newSize.Height = 0;
        }
        else
        {
            if((hitState & HitFlag.Move) == 0)
                newSize.Width = newSize.Height;
            else
                newSize.Width = 0;
        }
    }
    #endregion

    /// <summary>
    /// Persists the last areas, so after loading, the first paint compares against the saved
    /// layout.
    /// </summary>
    void IPersistable.Serialize(bool isStoring, IPersistBase binaryAdapter)
    {
        GeometryHelper.SerializeBounds(isStoring, binaryAdapter, "Paint", ref lastPaArea);
        GeometryHelper.SerializeBounds(isStoring, binaryAdapter, "Draw", ref lastPuArea);
    }

    protected override void OnClear()
    {
        base.OnClear();
    }
}
