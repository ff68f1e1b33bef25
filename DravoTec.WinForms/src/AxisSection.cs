namespace DravoTec.WinForms
{
    using DravoTec.WinForms.Adornments;
    using DravoTec.WinForms.Internal;
    using DravoTec.WinForms.Internal.Highlight;
    using System;
    using System.Runtime.CompilerServices;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// This represents an axis section.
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
    /// <seealso>
    /// <see cref="Axis.Sections"/>
    /// </seealso>
    public class AxisSection : AxisSectionBase, IPersistable, IRequiresAmbient, IRequiresIndex, IUIObject, IHighlightObject
    {
        /// <summary>
        /// Style applied to labels drawn inside this section; PaintNextSection only builds a new
        /// font when it differs from the axis font style.
        /// </summary>
        private FontStyle _fontStyle = FontStyle.Regular;
        /// <summary>
        /// Defaults of negative and positive infinity make a new section cover the whole axis until
        /// a range is set.
        /// </summary>
        private double _from = double.NegativeInfinity;
        private double _to = double.PositiveInfinity;
        private AmbientColor _backColor;
        private int _series;
        private int _point;
        private IUIObject _fallBackUIObject;
        private int _index;
        private bool _visible;
        private string _text;
        private Axis _axis;

        /// <summary>
        /// Initializes an empty <see cref="DravoTec.WinForms.AxisSection"/> object.
        /// </summary>
        public AxisSection()
            : base(null)
        {
            // Series and point start at -3, the same value for both, until a caller assigns them.
            _series = _point = -3;
            // The color starts as the ambient axis-section color, so BackColor follows the chart's
            // theme until a color is set explicitly.
            _backColor = new AmbientColor(ElementColor.AxisSection);
            _visible = true;
        }

        /// <summary>
        /// Initializes a <see cref="DravoTec.WinForms.AxisSection"/> object with a value range and a color.
        /// </summary>
        /// <param name="from">Defines the start value of the section in axis values.</param>
        /// <param name="to">Defines the end value of the section in axis values.</param>
        /// <param name="backColor">Defines the color of the section.</param>
        public AxisSection(double from, double to, Color backColor)
            : this()
        {
            _from = from;
            _to = to;
            // Setting the color here marks it as no longer ambient, so ShouldSerializeBackColor
            // returns true for sections built with a color.
            _backColor.Set(backColor);
        }

        void IPersistable.Serialize(bool pack, IPersistBase data)
        {
            FileContents contents = (FileContents)data.FileContents;

            // The shared section settings are written first, then this class's fields; the
            // property names are the persisted keys, so renaming them breaks reading saved charts.
            SerializeSectionBase(pack, data);
            data.Serialize("Visible", ref _visible, true);
            data.Serialize("Text", ref _text);
            // Range, font and color are each persisted only when the matching FileContents flag is
            // requested, so a partial save leaves the other fields at their current values.
            if ((contents & FileContents.Scale)>0)
            {
                data.Serialize("From", ref _from, double.NegativeInfinity);
                data.Serialize("To", ref _to, double.PositiveInfinity);
            }

            if ((contents & FileContents.Fonts)>0)
                _fontStyle = (FontStyle) data.Serialize("FontStyle", _fontStyle, FontStyle.Regular);

            if ((contents & FileContents.ColorsAndStyles)>0)
                _backColor.Serialize("BackColor", pack, data);
        }

        /// <summary>
        /// The index is set by the owning collection and is written into the description string
        /// returned by GetString.
        /// </summary>
        void IRequiresIndex.SetIndex(int index)
        {
            _index = index;
        }

        /// <summary>
        /// Set while painting to the axis that owns the section; menu, command and string requests
        /// that the section does not handle go to this object.
        /// </summary>
        internal IUIObject FallBackUIObject
        {
            set
            {
                _fallBackUIObject = value;
            }
        }

        HitType IHitTestElement.HitType
        {
            get
            {
                return HitType.HitAxisSection;
            }
        }

        object IHitTestElement.ContextData
        {
            get
            {
                // Hit-test context is the value under the pointer as recorded by the axis, not
                // this section's range.
                return _axis.LastHitValue;
            }
        }

        /// <summary>
        /// The fallback builds the axis menu first, then the grid command's check mark is
        /// overwritten with this section's major grid visibility. Needs a section that has been
        /// painted, since the fallback is assigned only then.
        /// </summary>
        int IUIObject.GetCommandMenu()
        {
            _fallBackUIObject.GetCommandMenu();
            Ambient.GetCommand(CommandId.AxisGrid).Checked = Grids.Major.Visible;
            // 35 is returned as the menu id whatever the fallback returned.
            return 35;
        }

        void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool changed)
        {
            // The section handles the command first; the fallback sees it only while bContinue is
            // still true, and bContinue is cleared before forwarding so the fallback does not
            // forward it again.
            OnCmdEvent(sender, e);
            if (!e.bContinue)
                return;
            if (_fallBackUIObject != null)
            {
                e.bContinue = false;
                _fallBackUIObject.OnCommandEvent(sender, e, ref changed);
            }
        }

        object IUIObject.GetValue(UIValue value)
        {
            switch (value)
            {
                case UIValue.BackColor:
                    return BackColor;
                case UIValue.ForeColor:
                case UIValue.TextColor:
                    return TextColor;
                default:
                    return _fallBackUIObject != null ? _fallBackUIObject.GetValue(value) : null;
            }
        }

        string IUIObject.GetString(UIString stringType)
        {
            switch (stringType)
            {
                case UIString.Name:
                    return ToString();
                case UIString.Description:
                {
                    string baseDesc = _fallBackUIObject.GetString(UIString.Description);
                    // Description is "S,<index>,<axis description>" in invariant culture, e.g.
                    // "S,2,..." for the third section, so it reads the same in every locale.
                    return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", 'S', _index, baseDesc);
                }
                default:
                    return _fallBackUIObject.GetString(stringType);
            }
        }

        bool IUIObject.MouseTrack(int x, int y)
        {
            // Sections do not react to mouse tracking.
            return false;
        }

        /// <summary>
        /// When true, highlighting matches by axis value above the hovered value instead of by this
        /// section's range.
        /// </summary>
        internal bool useValueResolver;

        bool IHighlightObject.IsHighlight(Chart chart, object value, HighlightEventArgs args)
        {
            if (_axis != null)
            {
                if (useValueResolver)
                {
                    // The value passed in is cast to double, so with the value resolver it must be
                    // a boxed double.
                    args.Resolver = new AxisValueResolver(chart, _axis, (double)value, HighlightCondition.GreaterThan, true);
                }
                else
                {
                    args.Resolver = new AxisSectionResolver(chart, _axis, this);
                }
            }
            else
            {
                args.Resolver = new AxisSectionResolver(chart, _axis, this);
            }
            // Immediate is added to whatever mode the caller set, and the section always reports
            // itself as highlightable.
            args.Mode |= HighlightModes.Immediate;
            return true;
        }

        /// <summary>
        /// Both states come back Normal and the result is false when the chart has no active
        /// highlight; the text state is separate so labels and the band can highlight differently.
        /// </summary>
        internal bool GetHighlightStates(SeriesMarkPainter chart, out HighlightState sectionState, out HighlightState textState)
        {
            if (chart.IsHighlighted())
            {
                AxisSectionTest test = new AxisSectionTest(_axis, this);
                sectionState = chart.m_highlightManager.GetState(HighlightType.AxisSection, test);
                textState = chart.m_highlightManager.GetState(HighlightType.AxisSectionText, test);
                return true;
            }
            sectionState = HighlightState.Normal;
            textState = HighlightState.Normal;
            return false;
        }

        internal void PaintSection(SeriesMarkPainter chart, Axis axis, HighlightState state)
        {
            Color color = this.BackColor;
            // Hidden or transparent sections draw nothing and leave CurrentObject and the fallback
            // object unchanged.
            if (!_visible || color == Color.Transparent)
                return;

            // CurrentObject is set to this section so the fill is attributed to it, then cleared
            // back to null afterwards rather than to its earlier value.
            chart.m_gx.CurrentObject = this;
            // Painting is what ties the section to its axis for later menu and string requests.
            _fallBackUIObject = axis;
            if (chart.IsStyle(ChartStyles.Monochrome))
                color = Color.LightGray;
            color = chart.ApplyHighlightColor(color, state);
            Brush brush = new SolidBrush(color);
            chart.FillAxisRange(brush, color, _from, _to, axis);
            // The brush is disposed right after the fill; an exception inside FillAxisRange would
            // skip both the dispose and the CurrentObject reset.
            brush.Dispose();
            chart.m_gx.CurrentObject = null;
        }

        /// <summary>
        /// Returns the section's text, or its value range when no text is set.
        /// </summary>
        /// <returns>String description.</returns>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(_text))
                return string.Format(CultureInfo.CurrentCulture, "From {0} To {1}", _from, _to);
            return _text;
        }

        /// <summary>
        /// Returns the axis of the axis section.
        /// </summary>
        [Browsable(false),
         EditorBrowsable(EditorBrowsableState.Never),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Axis Axis
        {
            get
            {
                return _axis;
            }
            internal set
            {
                _axis = value;
            }
        }


        /// <summary>
        /// Defines the start of the section on the axis scale in axis values. For example: Set the "From" property to 10
        /// to create a section which starts at 10.
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(Double.NegativeInfinity), EldevexDescription("AxisSection.From")]
        public double From
        {
            get
            {
                return _from;
            }
            set
            {
                _from = value;
                // Every property setter asks for a repaint, so several changes in a row cause
                // several repaint requests.
                Repaint();
            }
        }

        /// <summary>
        /// Defines the end of the section on the axis scale in axis values. For example: Set the "To" property to 10
        /// to create a section which ends at 10.
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(Double.PositiveInfinity), EldevexDescription("AxisSection.To")]
        public double To
        {
            get
            {
                return _to;
            }
            set
            {
                _to = value;
                Repaint();
            }
        }

        /// <summary>
        /// Returns or replaces the section text font style. For example: set it to FontStyle.Bold to write section text bold.
        /// </summary>
        [NotifyParentProperty(true), EldevexDescription("AxisSection.FontStyle"), DefaultValue(FontStyle.Regular)]
        public FontStyle FontStyle
        {
            get
            {
                return _fontStyle;
            }
            set
            {
                _fontStyle = value;
                Repaint();
            }
        }

        /// <summary>
        /// Returns or replaces the section background color.
        /// </summary>
        [EldevexDescription("AxisSection.BackColor")]
        public Color BackColor
        {
            get
            {
                // The color is resolved against the ambient at each read, so an ambient section
                // color follows theme changes.
                return _backColor.Get(Ambient);
            }
            set
            {
                _backColor.Set(value);
                Repaint();
            }
        }
        /// <summary>
        /// Returns or replaces the visibility flag for the section.
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(true), EldevexDescription("AxisSection.Visible")]
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
                Repaint();
            }
        }

        /// <summary>
        /// Returns or replaces the section's text.
        /// </summary>
        [NotifyParentProperty(true), EldevexDescription("AxisSection.Text")]
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                Repaint();
            }
        }

        /// <summary>
        /// Returns or replaces the series index associated with the section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Series
        {
            get
            {
                return _series;
            }
            set
            {
                _series = value;
            }
        }

        /// <summary>
        /// Returns or replaces the point index associated with the section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Point
        {
            get
            {
                return _point;
            }
            set
            {
                _point = value;
            }
        }
        /// <summary>
        /// Returns true if the back color is to be serialized.
        /// </summary>
        /// <returns>Returns true if not inheriting from ambient properties.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBackColor()
        {
            // Only explicitly set colors are serialized; ambient-derived ones are left out so they
            // keep following the theme.
            return !_backColor.IsFromAmbient;
        }
    }
}
