namespace DravoTec.WinForms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using DravoTec.WinForms.Adornments;
    using DravoTec.WinForms.Internal;
    using System.Collections;

    /// <summary>
    /// This represents a collection of axis sections.
    /// </summary>
    /// <example>
    /// The following example demonstrates how to insert sections to a value axis:
    /// <code language="vb">
    /// ' Adding a red section in the value range between zero and ten.
    /// Chart1.AxisY.Sections.Add(New AxisSection(0, 10, Color.Red))
    ///
    /// ' Adding a blue section on the same axis in the value range between 90 and 100.
    /// Chart1.AxisY.Sections.Add(New AxisSection(90, 100, Color.Blue))
    /// </code>
    /// <code language="cs">
    /// // Adding a red section in the value range between zero and ten.
    /// Chart1.AxisY.Sections.Add(new AxisSection(0, 10, Color.Red));
    ///
    /// // Adding a blue section on the same axis in the value range between 90 and 100.
    /// Chart1.AxisY.Sections.Add(new AxisSection(90, 100, Color.Blue));
    /// </code>
    /// </example>
    /// <seealso cref="Axis.Sections"/>
    /// <seealso cref="DravoTec.WinForms.AxisSection"/>
    public class AxisSectionCollection : RequiresAmbientCollection, IRequiresAmbient
    {
        /// <summary>
        /// Index of the section now being tested while labels are drawn; -1 before the first
        /// section is reached.
        /// </summary>
        private int _currentIndex;
        private double _currentFrom;
        private double _currentTo;
        /// <summary>
        /// The cursor fields below assume sections are stored in ascending order of range and do
        /// not overlap, because the walk only moves forward.
        /// </summary>
        private AxisSection _current;
        /// <summary>
        /// When the axis is inverted, values and section bounds are negated so the same ascending
        /// walk still works.
        /// </summary>
        private bool _bInverted;
        private SectionAttributes _userAttr;
        private SectionAttributes _ambientAttr;
        private Axis _axis;
        /// <summary>
        /// True until the first call after Reset, which then captures the caller's attributes as
        /// the defaults to restore.
        /// </summary>
        private bool _hasAmbient;

        /// <summary>
        /// Initializes a new instance of the <see cref="DravoTec.WinForms.AxisSectionCollection"/> class. 
        /// </summary>
        public AxisSectionCollection()
            : this(null, null)
        {
        }

        internal AxisSectionCollection(IAmbient ambient, Axis axis)
            : base(ambient, false, RepaintFlags.Axis)
        {
            _axis = axis;
        }

        /// <summary>
        /// This member overrides CollectionBase.NewItem.
        /// </summary>
        protected override object NewItem()
        {
            return new AxisSection();
        }

        /// <summary>
        /// Fixes axis.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="index">The index.</param>
        protected override void PrepareItemBeforeAdding(object item, int index)
        {
            base.PrepareItemBeforeAdding(item, index);
            AxisSection section = (AxisSection)item;
            // Each added section is given the collection's axis, which highlight resolvers and
            // hit-test context need.
            section.Axis = _axis;
        }

        /// <summary>
        /// Provides a type specific indexer.
        /// </summary>
        public AxisSection this[int index]
        {
            get { return (AxisSection)base[index]; }
        }

        /// <summary>
        /// Must be called before each pass of PaintNextSection calls; it puts the cursor before the
        /// first section and makes the next call capture the default attributes again.
        /// </summary>
        internal void Reset(bool bInverted)
        {
            _currentIndex = -1;
            _currentTo = _currentFrom = double.NegativeInfinity;
            _current = null;
            _bInverted = bInverted;
            _hasAmbient = true;
        }

        /// <summary>
        /// Returns the section containing the axis value, or null. Values must come in ascending
        /// order (descending when inverted) between Reset calls. attr is always first reset to the
        /// defaults, then changed for the found section.
        /// </summary>
        internal AxisSection PaintNextSection(SeriesMarkPainter chart, AxisPaint axis, Axis axisY, bool major, double value, ref SectionAttributes attr)
        {
            int count = Count;
            bool found = true;
            HighlightState sectionState = HighlightState.Normal,
                            textState = HighlightState.Normal;

            // Only the first call's attributes are kept as defaults; later calls get attr values
            // already changed for a section.
            if (_hasAmbient)
            {
                _ambientAttr = attr;
                _hasAmbient = false;
            }

            if (_bInverted)
                value = -value;

            // A value below the current section's start falls in a gap, so no section applies and
            // the cursor stays where it is.
            if (value < _currentFrom)
            {
                found = false;
            }
            else if (value <= _currentTo)
            {
                // Still inside the current section: attr is returned unchanged, so the section's
                // font and grid settings stay in place.
                return this._current;
            }
            else
            {
                while (value > _currentTo)
                {
                    if (this._currentIndex < count - 1)
                    {
                        this._currentIndex++;
                        this._current = this[_bInverted ? count - 1 - this._currentIndex : this._currentIndex];
                        this._currentFrom = _bInverted ? -this._current.To : this._current.From;
                        double to = _bInverted ? -this._current.From : this._current.To;
                        // Sections entirely below the value are skipped; when it falls in a gap before the
                        // next section the index steps back so that section is tried again, and
                        // _currentFrom stays at its start so later values below it leave quickly.
                        if (value < _currentFrom)
                        {
                            this._currentIndex--;
                            found = false;
                            break;
                        }
                        this._currentTo = to;
                    }
                    else
                    {
                        found = false;
                        break;
                    }
                }
            }

            // Pens and fonts made for the last section are disposed before attr goes back to the
            // defaults; until the first match _userAttr is the default struct.
            this._userAttr.Dispose();
            attr = this._ambientAttr;

            // Hidden sections are found but not applied, and drawing is attributed to the axis
            // again.
            if (!found || !this._current.Visible)
            {
                chart.m_gx.CurrentObject = axisY;
                return null;
            }

            this._current.GetHighlightStates(chart, out sectionState, out textState);
            chart.m_gx.CurrentObject = this._current;
            this._userAttr = new SectionAttributes();
            if (major)
            {
                FontStyle fontStyle = this._current.FontStyle;
                // A new font is built only when the style differs, keeping the axis font's name
                // and size, e.g. a Bold section over a Regular axis font.
                if (fontStyle != attr.font.Style)
                    this._userAttr.font = attr.font = new Font(attr.font.Name, attr.font.Size, fontStyle);
                Color color = this._current.TextColor;
                if (!color.IsEmpty)
                    this._userAttr.udt = attr.udt = new DrawText(attr.udt, chart.ApplyHighlightColor(color, textState));
            }

            GridLine gridLine = major ? this._current.Grids.Major : this._current.Grids.Minor;
            attr.showGrid = gridLine.Visible;
            if (attr.showGrid)
                this._userAttr.penGrid = attr.penGrid = gridLine.CreatePen(Color.Empty);
            TickMark tickMark = gridLine.TickMark;
            if (tickMark != TickMark.None)
                attr.tickMark = tickMark;
            // Interlacing is overridden only when the section sets its own interlace color.
            if (this._current.Grids.ShouldSerializeInterlacedColor())
            {
                attr.colorInterlaced = chart.ApplyHighlightColor(this._current.Grids.InterlacedColor, sectionState);
                attr.interlaced = this._current.Grids.Interlaced;
            }
            this._current.FallBackUIObject = axisY;
            return this._current;
        }

        internal void RestoreAttributes(ref SectionAttributes attr)
        {
            // Called after labels are drawn so the last section's pens and fonts are disposed and
            // the caller gets the defaults back.
            this._userAttr.Dispose();
            attr = this._ambientAttr;
        }

        /// <summary>
        /// Defines the axis.
        /// </summary>
        /// <remarks>This is used internally and should not be modified, tested, or relied on.</remarks>
        [Browsable(false), 
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         EditorBrowsable(EditorBrowsableState.Never)]
        public Axis Axis
        {
            get
            {
                return this._axis;
            }
            internal set 
            {
                // Changing the axis moves every existing section to it, so sections and collection
                // always share one axis.
                this._axis = value;
                foreach (AxisSection section in this)
                    section.Axis = value;
            }
        }

        /// <summary>
        /// Adds a range of <see cref="DravoTec.WinForms.AxisSection"/> objects to the <see cref="DravoTec.WinForms.AxisSectionCollection"/>.
        /// </summary>
        /// <param name="items">Passing a collection of axis sections.</param>
        /// <example>
        /// <code language="vb">
        /// Dim sections() As AxisSection = {New AxisSection(10, 20, Color.CornflowerBlue),
        ///   New AxisSection(50, 55, Color.Orange), New AxisSection(70, 80, Color.Violet)}
        /// Chart1.AxisY.Sections.AddRange(sections)
        /// </code>
        /// <code language="cs">
        /// AxisSection[] sections = { new AxisSection(10, 20, Color.CornflowerBlue), 
        ///     new AxisSection(50, 55, Color.Orange), 
        ///     new AxisSection(70, 80, Color.Violet) };
        /// Chart1.AxisY.Sections.AddRange(sections);
        /// </code>
        /// </example>
        public void AddRange(AxisSection[] items)
        {
            base.AddRange(items);
        }

        /// <summary>
        /// Adds the specified axis section.
        /// </summary>
        /// <param name="axisSection">Passing a <see cref="DravoTec.WinForms.AxisSection"/> object.</param>
        /// <example>
        /// <code language="vb">
        /// Dim validSection As New AxisSection(50, 60, Color.Red)
        /// Chart1.AxisY.Sections.Add(validSection)
        /// </code>
        /// <code language="cs">
        /// AxisSection validSection = new AxisSection(50, 60, Color.Red);
        /// Chart1.AxisY.Sections.Add(validSection);
        /// </code>
        /// </example>
        public void Add(AxisSection axisSection)
        {
            base.Add(axisSection);
        }

        /// <summary>
        /// Inserts a new axis section at the location specified by <paramref name="index"/> in collection.
        /// </summary>
        /// <param name="index">Passing the index location for the insert process.</param>
        /// <param name="axisSection">Passing a <see cref="DravoTec.WinForms.AxisSection"/> object.</param>
        /// <example>
        /// <code language="vb">
        /// Dim section As New AxisSection(50, 60, Color.Red)
        /// Chart1.AxisY.Sections.Insert(0, section)
        /// </code>
        /// <code language="cs">
        /// AxisSection section = new AxisSection(50, 60, Color.Red);
        /// Chart1.AxisY.Sections.Insert(0, section);
        /// </code>
        /// </example>
        public void Insert(int index, AxisSection axisSection)
        {
            base.Insert(index, axisSection);
        }

        /// <summary>
        /// Copies the elements of the collection to an <see cref="T:System.Array"/>, starting at a particular <see cref="T:System.Array"/> index.
        /// </summary>
        /// <param name="items">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from <see cref="T:System.Collections.CollectionBase"/>. The <see cref="T:System.Array"/> must have zero-based indexing.</param><param name="index">The zero-based index in array at which copying begins.</param>
        ///<exception cref="T:System.ArgumentNullException">array is null.</exception><exception cref="T:System.ArgumentOutOfRangeException">index is less than zero.</exception><exception cref="T:System.ArgumentException">array is multidimensional.-or-index is equal to or greater than the length of array.-or-The number of elements in the source <see cref="T:System.Collections.CollectionBase"/> is greater than the available space from index to the end of the destination array.-or-The type of the source <see cref="T:System.Collections.CollectionBase"/> cannot be cast automatically to the type of the destination array.</exception>
        public void CopyTo(AxisSection[] items, int index)
        {
            base.CopyTo(items, index);
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">Passing an <see cref="DravoTec.WinForms.AxisSection"/> object.</param>
        public void Remove(AxisSection item)
        {
            base.Remove(item);
        }
    }
}
