/*
 * Annotations is a chart extension component that holds an annotation list and turns the chart's
 * paint, mouse and keyboard callbacks into operations on that list. The list keeps the objects,
 * the selection and the hit state shared by the input handlers (hitObject, hitState, isDragging),
 * so a press, move and release act on one object step by step. The command bridge in info owns the
 * toolbar, the context menu and the command states, and most handlers refresh it after they change
 * the list. With EnableUI off, input only follows links on annotations. With it on, presses
 * select, create or capture objects, moves go to the list, and keys delete, insert or use the
 * clipboard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Resources;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;

namespace DravoTec.WinForms.Annotation
{
  /// <summary>
  /// Defines the behaviour and UI for annotation objects on a Chart.
  /// </summary>
  [
  ToolboxItem(false),
  Designer(typeof(LinkedExtensionDesigner)),
  DefaultProperty("Chart")
  ]
  public class Annotations : Component, IExtensionX, IPaintX, IPersistable, IMouseX, IKeyboardX, ILinkedExtension
  {
    // Constants
    internal const int Version = 0;

    // Member vars
    AnnotationList list;
    /// <summary>
    /// Command bridge for the toolbar, the context menu and the command states. Dispose releases it
    /// and sets it to null, so it must not be used after disposal.
    /// </summary>
    AnnotationCommandBridge info;
    /// <summary>
    /// Loaded on first use by EnsureResources and disposed in Dispose.
    /// </summary>
    ResourceSet resourceSet;
    /// <summary>
    /// Written only by Attach and Dispose. The Chart setter does not assign it.
    /// </summary>
    Chart chart;

    // Events
    MouseEventHandler MouseDownEvent;
    MouseEventHandler MouseUpEvent;
    MouseEventHandler MouseMoveEvent;
    AnnotationEventHandler objectCreatedEvent;
    EventHandler selectionChangedEvent;
    EventHandler selectionDeletedEvent;
    AnnotationEventHandler clickEvent;
    AnnotationCommandEventHandler internalCommandEvent;
    AnnotationCommandEventHandler userCommandEvent;

    /// <summary>
    /// Constructor.
    /// </summary>
    public Annotations()
      : base()
    {
      // Both helpers get this instance back and are created first, because the members dereference
      // list and info without null checks. The one exception is the info check in Dispose.
      list = new AnnotationList(this);
      info = new AnnotationCommandBridge(this);
    }

    protected override void Dispose(bool disposing)
    {
      if(disposing)
      {
        // The foreach casts each element to IDisposable, so every element must implement it or the
        // cast throws. The objects are disposed before the list and selection are emptied, so no
        // entry is left pointing at a disposed object.
        foreach(IDisposable o in list)
          o.Dispose();
        list.Clear();
        list.Selection.Clear();

        if(resourceSet != null)
          resourceSet.Dispose();

        if(info != null)
        {
          info.Release();
          info = null;
        }
        chart = null;
      }
      base.Dispose(disposing);
    }

    #region IExtensionX Members

    /// <summary>
    /// Class stamp passed to the store when the list is serialized as an object.
    /// </summary>
    private const ObjFlags _classStamp = (ObjFlags)580;

    void IPersistable.Serialize(bool saving, IPersistBase store)
    {
      // FileVersion is set to this component's build while its fields are processed and restored
      // to the caller's value sv at the end, so nested readers see the extension's version.
      int build = Version;
      int sv = store.FileVersion;
      // The build number is written or read only when the store's flags lack ExtensionsContents.
      if((store.Flags & PersFlags.ExtensionsContents) == 0)
        store.Serialize("_Build", ref build, build);
      store.FileVersion = build;
      FileContents contents = (FileContents)store.FileContents;
      // The list object itself is handled only when the file contents include extensions. On load
      // it may be replaced here, so this must run before the color lines, which pass fields of
      // whichever list is current by ref.
      if((contents & FileContents.ExtensionsContents) != 0)
        list = (AnnotationList)store.Serialize("List", list, null, _classStamp);
      store.Serialize("DefaultFillColor", ref list.DefaultFillColor);
      store.Serialize("DefaultBorderColor", ref list.DefaultBorderColor);
      // Stored under "Enabled", because isDragging is the same flag that EnableUI exposes.
      store.Serialize("Enabled", ref list.isDragging, false);
      info.SerializeState(saving, store);
      store.FileVersion = sv;
      // A list read from the store is pointed back at this owner. When saving, the existing list
      // already is.
      if(!saving)
        list.Annotations = this;
    }

    internal string FormatObjectIndex()
    {
      // Formats the index with the invariant culture, so the text does not depend on the user's
      // locale.
      return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", list.CurrentObjectIndex);
    }

    bool IExtensionX.Attach(IContainerX container)
    {
      // Passing null detaches from the current container. Any other container is attached through
      // the bridge first.
      if(container == null)
        info.DetachFromContainer();
      else
        info.AttachToContainer(container);
      // The as cast leaves chart null when the container is not a Chart, which also makes
      // Container null.
      chart = container as Chart;
      // Every existing object is told its owner again, including after a detach.
      foreach(AnnotationObject o in List)
        o.SetOwner(this);
      return (container == null);
    }

    ExtensionInfo IExtensionX.ExtensionInfo
    {
      get
      {
        ExtensionInfo info = new ExtensionInfo();
        info.Name = "Annotation";
        info.Version = Version;
        return info;
      }
    }

    bool IExtensionX.InitializeCommands(CommandCollection commands)
    {
      // The toolbar command is added only when the extension is attached to a Chart and the UI is
      // enabled. The method always returns false.
      if(chart != null && list.isDragging)
        info.AddToolbarCommand(commands);
      return false;
    }

    IUIObject IExtensionX.GetUIObjectFromString(string[] stringIndices)
    {
      if(stringIndices.Length != 1)
        return null;
      // A single numeric index is expected. int.Parse throws on text that is not a number, and
      // more or fewer than one string returns null.
      int index = int.Parse(stringIndices[0]);
      return List[index];
    }

    bool IPaintX.PaintBackground(DravoTec.WinForms.Internal.IGraphicsEx g, Rectangle plotRect, bool in_3D, int surface, int pass)
    {
      // Not required.
      return false;
    }

    bool IPaintX.PaintBefore(DravoTec.WinForms.Internal.IGraphicsEx g, Rectangle plotRect, bool in_3D, int surface, int pass)
    {
      // PaintBefore and PaintAfter call the same list painter and differ only in the true/false
      // argument, so objects can be split between the two passes.
      list.PaintObjects(g, plotRect, in_3D, true, surface, pass);
      return false;
    }

    bool IPaintX.PaintAfter(DravoTec.WinForms.Internal.IGraphicsEx g, Rectangle plotRect, bool in_3D, int surface, int pass)
    {
      list.PaintObjects(g, plotRect, in_3D, false, surface, pass);
      return false;
    }

    bool IPaintX.PaintRecalc(DravoTec.WinForms.Internal.IGraphicsEx g, Rectangle plotRect, bool in_3D)
    {
      // Not required.
      return false;
    }

    bool IMouseX.MouseDown(MouseEventArgs e)
    {
      // With the UI disabled, only a left press on an annotation with a link is handled, with
      // follow set to false.
      if(!list.isDragging)
      {
        if(e.Button == MouseButtons.Left)
        {
          AnnotationObject hit = HitTest(e.X, e.Y);
          return HandleMouseOverLink(hit, false);
        }
        return false;
      }

      // MouseDown listeners are notified before any selection work, and only while the UI is
      // enabled.
      OnMouseDown(e);
      Keys keyData = Control.ModifierKeys;
      bool result = false;

      // Double clicks: left releases a capture or follows a link, and right reports whether an
      // object is hit. Single clicks: left selects or creates, and right selects the hit object.
      if(e.Clicks > 1)
      {
        if(e.Button == MouseButtons.Left)
          result = ReleaseCaptureAt(e.X, e.Y, keyData);
        else if(e.Button == MouseButtons.Right)
          result = HasSelection(e.X, e.Y, keyData);
      }
      else
      {
        if(e.Button == MouseButtons.Left)
          result = SelectOrCreateAt(e.X, e.Y, keyData);
        else if(e.Button == MouseButtons.Right)
          result = FinishDragAt(e.X, e.Y, keyData);
      }

      return result;
    }

    bool IMouseX.MouseUp(MouseEventArgs e)
    {
      // With the UI disabled, releases are ignored. Otherwise left finishes a creation and right
      // opens the context menu.
      if(!list.isDragging)
        return false;

      Keys keyData = Control.ModifierKeys;
      bool result = false;
      OnMouseUp(e);

      if(e.Button == MouseButtons.Left)
        result = FinishCreationAt(e.X, e.Y, keyData);
      else if(e.Button == MouseButtons.Right)
        result = StartDragAt(e.X, e.Y, keyData);
      return result;
    }

    bool IMouseX.MouseMove(MouseEventArgs e)
    {
      AnnotationObject hit;

      // The hit test runs on every move, because both branches below need the object under the
      // cursor.
      hit = HitTest(e.X, e.Y);
      // List handling applies only when nothing is hit or the hit object can be modified or moved.
      // A locked object falls through to the link check instead.
      if(list.isDragging && (hit == null || hit.AllowModify || hit.AllowMove))
      {
        OnMouseMove(e);
        int x = e.X;
        int y = e.Y;
        Keys keyData = Control.ModifierKeys;
        Point location = new Point(0, 0);
        location.X = x;
        location.Y = y;

        // The list decides whether the move was used. Shift is tested as a bit here, so Shift with
        // other modifiers still counts.
        if(!list.HandleMouseMove(location, (keyData & Keys.Shift) == Keys.Shift))
          return false;
        return true;
      }

      // The hover path passes follow as true, while the press paths pass false.
      if(HandleMouseOverLink(hit, true))
      {
        SetHandCursor();
        return true;
      }
      return false;
    }

    void SetHandCursor()
    {
      // A SecurityException while setting the cursor is ignored, so the hand cursor is simply not
      // shown.
      try
      {
        ((Control)Container.Window).Cursor = Cursors.Hand;
      }
      catch(System.Security.SecurityException)
      {
      }
    }

    internal bool SelectOrCreateAt(int x, int y, Keys keys)
    {
      Point pt = new Point(x, y);

      // An object that is already captured keeps the press. Its hit offset is updated and both the
      // drag start and the last mouse point are reset to this point, so the next move measures
      // from here.
      if(list.hitObject != null && (list.hitState & HitFlag.Capture) == HitFlag.Capture)
      {
        list.hitObject.HitTestOffset(x, y);
        list.lastMousePoint = list.dragStartPoint = pt;
        return true;
      }

      // Tries to create an object of the pending type with zero size at the press point.
      AnnotationObject created = list.CreateObject(list.AnnotationType, x, y, 0, 0);

      if(created != null)
      {
        list.hitObject = created;
        // A newly created object becomes the hit object with HitMask plus whatever flags its own
        // offset test returns.
        list.hitState = HitFlag.HitMask;
        list.hitState |= list.hitObject.HitTestOffset(x, y);
      }
      else
      {
        AnnotationObject hit = list.hitObject;
        // Without a new object, an existing hit object that can be neither modified nor moved is
        // used only to follow its link.
        if(hit != null && !hit.AllowModify && !hit.AllowMove && HandleMouseOverLink(hit, false))
          return true;
      }

      // Shift here means exactly Shift, compared with ==. The clearing test below checks the Shift
      // bit instead. For example, with Shift+Ctrl held, the list gets false here, but the
      // selection is still not cleared.
      if(list.HandleMouseDown(pt, keys == Keys.Shift))
        return true;

      if((keys & Keys.Shift) != Keys.Shift)
      {
        // A plain press that the list did not use clears the active selection and reports the
        // change.
        list.ClearActive();
        OnSelectionChanged(EventArgs.Empty);
        info.UpdateCommandStates();
      }
      return false;
    }

    internal bool FinishCreationAt(int x, int y, Keys keys)
    {
      Point pt = new Point(x, y);

      // A false result from the list ends the release with no events.
      if(!list.HandleMouseHover(pt, keys == Keys.Shift))
        return false;

      if(list.AnnotationType != null)
      {
        // New object created.
        OnObjectCreated(new AnnotationEventArgs(list.hitObject));
      }
      OnSelectionChanged(EventArgs.Empty);
      // The pending type is reset after every handled release, so NewObjectType reads null
      // afterwards.
      list.AnnotationType = null;
      info.UpdateCommandStates();
      return true;
    }

    internal bool FinishDragAt(int x, int y, Keys keys)
    {
      if(list.hitObject == null)
        return false;
      // All bits of HitFlag.Modify must be set here. StartDragAt accepts any one of them.
      if((list.hitState & HitFlag.Modify) != HitFlag.Modify)
        return false;

      // The hit object is selected, and Shift adds it to the selection instead of replacing it.
      list.SelectObject(list.hitObject, (keys & Keys.Shift) == Keys.Shift, true);
      OnSelectionChanged(EventArgs.Empty);
      return true;
    }

    internal bool StartDragAt(int x, int y, Keys keys)
    {
      Point pt = Point.Empty;

      if(list.hitObject == null)
        return false;
      if((list.hitState & HitFlag.Modify) == 0)
        return false;

      pt.X = x;
      pt.Y = y;
      // The context menu opens at the release point in Selection mode, and the command states are
      // refreshed for it.
      info.ShowContextMenu(pt, AnnotationDragMode.Selection);
      info.UpdateCommandStates();
      return true;
    }

    internal bool ReleaseCaptureAt(int x, int y, Keys keys)
    {
      // Only the Capture bits are cleared, and the release is then finished as a creation. The
      // method returns true whatever FinishCreationAt returns.
      if((list.hitState & HitFlag.Capture) == HitFlag.Capture)
      {
        list.hitState &= (~(HitFlag.Capture));
        FinishCreationAt(x, y, keys);
        return true;
      }
      return HandleMouseOverLink(list.hitObject, false);
    }

    internal bool HasSelection(int x, int y, Keys keys)
    {
      // Returns true whenever an object is hit. The coordinates and keys are ignored.
      if(list.hitObject != null)
        return true;
      return false;
    }

    private bool HandleMouseOverLink(AnnotationObject hit, bool follow)
    {
      Link link = null;

      if(hit!=null)
        link = hit.Link;

      if(link != null)
      {
        // The link and the follow flag go to the container, and the method reports the event as
        // handled even when nothing is followed.
        Container.NavigateToHyperlink(link, follow);
        return true;
      }
      return false;
    }

    bool IKeyboardX.KeyDown(KeyEventArgs e)
    {
      if(!list.isDragging)
        return false;

      Keys data = e.KeyData;
      Keys key = e.KeyCode;
      bool modifiers = false;
      Point pos = Point.Empty;

      // Any combination that includes Ctrl counts as modified, so Ctrl+Shift+C also copies.
      if((data & Keys.Control) != 0)
        modifiers = true;

      switch(key)
      {
        case Keys.Escape:
          // Escape passes the origin (0, 0) to the list. A false result leaves the key unhandled.
          pos.X = pos.Y = 0;
          if(!list.ProcessMouse(pos, false, true))
            return false;
          return true;
        case Keys.Insert:
          Control control = (Control)Container.Window;
          // The screen cursor position is turned into client coordinates, and a 50 by 50 object of
          // the pending type is created there. The key counts as handled even when nothing is
          // created.
          pos = control.PointToClient(Control.MousePosition);
          AnnotationObject a = list.CreateObject(list.AnnotationType, pos.X, pos.Y, 50, 50);
          if(a!=null)
          {
            OnObjectCreated(new AnnotationEventArgs(a));
            list.SelectObject(a, false, false);
            OnSelectionChanged(EventArgs.Empty);
            info.UpdateCommandStates();
          }
          return true;
        case Keys.Delete:
          // SelectionDeleted is raised and the commands are refreshed only when the list reports
          // that something was deleted.
          if(!list.DeleteSelected())
            return false;
          OnSelectionDeleted(EventArgs.Empty);
          info.UpdateCommandStates();
          return true;
        case Keys.C:
          if(!modifiers)
            return false;
          list.CopyToClipboard();
          // The clipboard keys do their work but return false, so the key stays unhandled for the
          // host.
          return false;
        case Keys.X:
          if(!modifiers)
            return false;
          list.CopyToClipboard();
          // Cut raises SelectionDeleted without checking the result of DeleteSelected.
          list.DeleteSelected();
          OnSelectionDeleted(EventArgs.Empty);
          return false;
        case Keys.V:
          if(!modifiers)
            return false;
          list.PasteFromClipboard();
          return false;
      }
      return false;
    }

    bool IKeyboardX.KeyUp(KeyEventArgs e)
    {
      // Not required
      return false;
    }

    bool IKeyboardX.SetFocus(bool have)
    {
      // Not required
      return false;
    }

    internal static string QualifyResourceName(string name)
    {
      // Prefixes the namespace of Annotations. For example, "Strings" becomes
      // "DravoTec.WinForms.Annotation.Strings".
      return typeof(Annotations).Namespace + "." + name;
    }

    internal static ResourceManager CreateResourceManager(string name, System.Type type)
    {
      return new ResourceManager(QualifyResourceName(name), typeof(Annotations).Assembly, type);
    }

    internal ResourceSet LoadResourceSet(string name, System.Type type)
    {
      ResourceManager rm = CreateResourceManager(name, type);
      // Uses the current UI culture, and the two true arguments let the manager create the set and
      // fall back to parent cultures.
      return rm.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true);
    }

    internal void EnsureResources()
    {
      if(resourceSet == null)
        resourceSet = LoadResourceSet("Strings", null);
    }

    internal string GetLocalizedText(string name)
    {
      if(resourceSet == null)
        EnsureResources();
      // GetString uses the set loaded above, so the first lookup triggers loading the "Strings"
      // resources.
      return resourceSet.GetString(name);
    }

    #endregion

    #region Public Properties

    internal IContainerX Container
    {
      get
      {
        // The Chart field viewed as its container interface. It is null until Attach runs with a
        // Chart.
        return chart;
      }
    }

    internal bool HasEvent
    {
      get
      {
        // Click has no access modifier and so is private. This is true only when a handler has
        // been added to it.
        return(clickEvent != null);
      }
    }

    ///<summary>The Chart to which the annotations are attached.</summary>
    [Browsable(false)]
    public Chart Chart
    {
      get
      {
        return chart;
      }

      set
      {
        // The setter does not store the value. It moves the extension between the charts'
        // Extensions collections, and the field is written only when Attach runs.
        if(chart == value) return;
        if(chart != null)
          chart.Extensions.Remove(this);
        if(value != null)
          value.Extensions.Add(this);
      }
    }

    /// <summary>Gets or sets the type of annotation object to be created on subsequent clicks.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public Type NewObjectType
    {
      get
      {
        return List.AnnotationType;
      }
      set
      {
        List.AnnotationType = value;
        // Each setter below that changes list state also refreshes the command states, so toolbar
        // buttons follow the new value.
        info.UpdateCommandStates();
      }
    }

    /// <summary>Gets the set of all annotation objects.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public AnnotationList List
    {
      get
      {
        return list;
      }
    }

    /// <summary>Gets the set of annotation objects currently being edited with the mouse.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public AnnotationListBase SelectionList
    {
      get
      {
        return List.Selection;
      }
    }

    /// <summary>Gets or sets the value specifying if UI interface is enabled.</summary>
    [DefaultValue(false)]
    public bool EnableUI
    {
      get
      {
        return list.isDragging;
      }

      set
      {
        // The same flag turns on the mouse and keyboard editing paths and the toolbar command.
        list.isDragging = value;
        info.UpdateCommandStates();
      }
    }

    /// <summary>Gets the toolbar for commands on the annotation objects.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public ToolBar ToolBar
    {
      get
      {
        return info.AnnotationBar;
      }
    }

    /// <summary>Gets the set of commands on the annotation objects.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public CommandCollection Commands
    {
      get
      {
        return info.BarCommands;
      }
    }

    /// <summary>Gets or sets the default fill color for a new annotation point.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public Color DefaultFillColor
    {
      get
      {
        return list.DefaultFillColor;
      }
      set
      {
        list.DefaultFillColor = value;
        info.UpdateCommandStates();
      }
    }

    /// <summary>Gets or sets the default border color for a new annotation point.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public Color DefaultBorderColor
    {
      get
      {
        return list.DefaultBorderColor;
      }
      set
      {
        list.DefaultBorderColor = value;
        info.UpdateCommandStates();
      }
    }

    /// <summary>Indicates if the list has been modified.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsDirty
    {
      get
      {
        // The dirty flag is the list's b field, set by the list when objects change.
        return list.b;
      }
      set
      {
        list.b = value;
      }
    }

    /// <summary>Performs a point hit-test and returns the object hit.</summary>
    /// <param name="x">The X portion of the location to hit-test.</param>
    /// <param name="y">The Y portion of the location to hit-test.</param>
    /// <returns>The annotation hit or null for no annotation at the specified location.</returns>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public AnnotationObject HitTest(int x, int y)
    {
      // The hit flags filled in by the list are discarded. Only the object is returned.
      HitFlag hitToken=HitFlag.NoHit;
      return this.List.HitTest(new Point(x, y), ref hitToken);
    }

    #endregion

    #region Events

    /// <summary>Raised when the mouse is pressed.</summary>
    public event MouseEventHandler MouseDown
    {
      add
      {
        // Each event below stores its handlers in a private delegate field through explicit add
        // and remove, and the matching On method invokes that field.
        MouseDownEvent += value;
      }
      remove
      {
        MouseDownEvent -= value;
      }
    }

    /// <summary>Raised when the mouse is raised.</summary>
    public event MouseEventHandler MouseUp
    {
      add
      {
        MouseUpEvent += value;
      }
      remove
      {
        MouseUpEvent -= value;
      }
    }

    /// <summary>Raised when the mouse is moved.</summary>
    public event MouseEventHandler MouseMove
    {
      add
      {
        MouseMoveEvent += value;
      }
      remove
      {
        MouseMoveEvent -= value;
      }
    }

    /// <summary>Raised when a new annotation object is created.</summary>
    public event AnnotationEventHandler ObjectCreated
    {
      add
      {
        objectCreatedEvent += value;
      }
      remove
      {
        objectCreatedEvent -= value;
      }
    }

    /// <summary>Raised when the information about selected object(s) changes.</summary>
    public event EventHandler SelectionChanged
    {
      add
      {
        selectionChangedEvent += value;
      }
      remove
      {
        selectionChangedEvent -= value;
      }
    }

    /// <summary>Raised when selected item(s) are deleted.</summary>
    public event EventHandler SelectionDeleted
    {
      add
      {
        selectionDeletedEvent += value;
      }
      remove
      {
        selectionDeletedEvent -= value;
      }
    }

    /// <summary>Raised when an item is clicked.</summary>
    event AnnotationEventHandler Click
    {
      add
      {
        clickEvent += value;
      }
      remove
      {
        clickEvent -= value;
      }
    }

    /// <summary>Raised when an internal command is to be dispatched.</summary>
    public event AnnotationCommandEventHandler InternalCommand
    {
      add
      {
        internalCommandEvent += value;
      }
      remove
      {
        internalCommandEvent -= value;
      }
    }

    /// <summary>Raised when a user command is executed.</summary>
    public event AnnotationCommandEventHandler UserCommand
    {
      add
      {
        userCommandEvent += value;
      }
      remove
      {
        userCommandEvent -= value;
      }
    }

    #endregion

    #region Methods

    /// <summary>Raises the MouseDown event.</summary>
    /// <param name="e">A MouseEventArgs that contains the event data.</param>
    protected internal virtual void OnMouseDown(MouseEventArgs e)
    {
      // Each On method calls its delegate only when at least one handler is attached.
      if(MouseDownEvent!=null)
        MouseDownEvent(this, e);
    }

    /// <summary>Raises the MouseUp event.</summary>
    /// <param name="e">A MouseEventArgs that contains the event data.</param>
    protected internal virtual void OnMouseUp(MouseEventArgs e)
    {
      if(MouseUpEvent!=null)
        MouseUpEvent(this, e);
    }

    /// <summary>Raises the MouseMove event.</summary>
    /// <param name="e">A MouseEventArgs that contains the event data.</param>
    protected internal virtual void OnMouseMove(MouseEventArgs e)
    {
      if(MouseMoveEvent!=null)
        MouseMoveEvent(this, e);
    }

    /// <summary>Raises the ObjectCreated event.</summary>
    /// <param name="e">An EventArgs that contains the event data.</param>
    protected internal virtual void OnObjectCreated(AnnotationEventArgs e)
    {
      if(objectCreatedEvent!=null)
        objectCreatedEvent(this, e);
    }

    /// <summary>Raises the SelectionChanged event.</summary>
    /// <param name="e">An EventArgs that contains the event data.</param>
    protected internal virtual void OnSelectionChanged(EventArgs e)
    {
      if(selectionChangedEvent!=null)
        selectionChangedEvent(this, e);
    }

    /// <summary>Raises the SelectionDeleted event.</summary>
    /// <param name="e">An EventArgs that contains the event data.</param>
    protected internal virtual void OnSelectionDeleted(EventArgs e)
    {
      if(selectionDeletedEvent!=null)
        selectionDeletedEvent(this, e);
    }

    /// <summary>Raises the InternalCommand event.</summary>
    /// <param name="e">An EventArgs that contains the event data.</param>
    protected internal virtual void OnInternalCommand(AnnotationCommandEventArgs e)
    {
      if(internalCommandEvent!=null)
        internalCommandEvent(this, e);
    }

    /// <summary>Raises the UserCommand event.</summary>
    /// <param name="e">An EventArgs that contains the event data.</param>
    protected internal virtual void OnUserCommand(AnnotationCommandEventArgs e)
    {
      if(userCommandEvent!=null)
        userCommandEvent(this, e);
    }

    /// <summary>Raises the Click event.</summary>
    /// <param name="e">An EventArgs that contains the event data.</param>
    protected internal virtual void OnClick(AnnotationEventArgs e)
    {
      if(clickEvent!=null)
        clickEvent(this, e);
    }

    #endregion
  }
}
