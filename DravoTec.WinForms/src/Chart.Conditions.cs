using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System;

namespace DravoTec.WinForms
{
    ///<summary>
    /// This class represents the Chart user interface element.
    ///</summary>
    public partial class Chart : Control, System.Runtime.Serialization.IDeserializationCallback, DravoTec.WinForms.Internal.IFrameClient, DravoTec.WinForms.Internal.IAdornmentHost, DravoTec.WinForms.Internal.IContainerX, DravoTec.WinForms.Internal.IDualData, DravoTec.WinForms.Internal.IDataAmbient, DravoTec.WinForms.Internal.IPaintDCHost, DravoTec.WinForms.Internal.IPersistable, System.Runtime.Serialization.ISerializable, ISupportInitialize, IChartHost
    {
        /// <summary>
        /// Raises the MouseUp event.
        /// </summary>
        protected internal void OnMouseUp(HitTestEventArgs args)
        {
            // Handlers run only while AllowEvents is true. Otherwise the event is dropped and is
            // not queued.
            if (AllowEvents && mouseUpHandler != null)
                mouseUpHandler(this, args);
        }

        /// <summary>
        /// Raises the MouseMove event.
        /// </summary>
        protected internal void OnMouseMove(HitTestEventArgs args)
        {
            if (AllowEvents && mouseMoveHandler != null)
                mouseMoveHandler(this, args);
        }

        /// <summary>
        /// Raises the DataChangedByUser event.
        /// </summary>
        protected internal void OnDataChangedByUser(PointLabelEventArgs e)
        {
            if (AllowEvents && dataChangedByUserHandler != null)
                dataChangedByUserHandler(this, e);
        }

        /// <summary>
        /// Raises the GetTip event.
        /// </summary>
        protected internal void OnGetTip(GetTipEventArgs e)
        {
            if (AllowEvents && getTipHandler != null)
                getTipHandler(this, e);
        }



        /// <exclude/> 
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            // Text always reads as empty (the window is created with it as its caption). Chart text is set through Titles.
            get { return string.Empty; }
            set { throw new NotSupportedException("Use Titles property instead."); }
        }

        /// <exclude/> 
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage
        {
            get { return null; }
            set { throw new NotSupportedException("Use Background property to set an ImageBackground object."); }
        }

        /// <exclude/> 
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ImageLayout BackgroundImageLayout
        {
            get { return ImageLayout.None; }
            set { throw new NotSupportedException("Use Background property to set an ImageBackground object."); }
        }

        /// <exclude/> 
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool AutoSize
        {
            // The control always reports AutoSize as true, and any attempt to set it throws.
            get { return true; }
            set { throw new NotSupportedException(); }
        }

        /// <exclude/> 
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ContextMenuStrip ContextMenuStrip
        {
            get { return null; }
            set { throw new NotSupportedException("Use Commands property instead."); }
        }

        /// <summary>
        /// This holds the flags, attribute collections and title and legend labels as one group.
        /// </summary>
        private class ChartState
        {
            public DravoTec.WinForms.Internal.MultiFlag Flags;
            public SeriesAttributesCollection SeriesAttributes;
            public PointAttributesCollection PointAttributes;
            public DravoTec.WinForms.Internal.ILabelCollection TitleLabels;
            public DravoTec.WinForms.Internal.ILabelCollection LegendLabels;
        }
    }

    /// <summary>
    /// Represents the data conditions for an <see cref="ConditionalAttributesCollection"/> collection.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Condition : System.MarshalByRefObject, DravoTec.WinForms.Internal.IPersistable
    {
        double from;
        double to;
        bool fromOpen;
        bool toOpen;
        bool inverse;
        bool active;
        DravoTec.WinForms.Internal.DataElement dataElement;
        internal IRepaintable repaintTarget;

        /// <exclude/> 
        public Condition()
            : this(double.NegativeInfinity, double.PositiveInfinity)
        {
        }

        /// <exclude/> 
        internal Condition(double from, double to)
        {
            this.from = from;
            this.to = to;
            this.active = true;
            this.dataElement = DravoTec.WinForms.Internal.DataElement.YValue;
        }

        /// <summary>
        /// Conditions made through this constructor report their changes to the parent. Conditions
        /// made through the other constructors do not, until repaintTarget is assigned.
        /// </summary>
        internal Condition(IRepaintable parent)
            : this()
        {
            this.repaintTarget = parent;
        }

        void DravoTec.WinForms.Internal.IPersistable.Serialize(bool write, DravoTec.WinForms.Internal.IPersistBase stream)
        {
            // These defaults must stay equal to the constructor and DefaultValue defaults, so that
            // values left at their defaults read back the same.
            stream.Serialize("From", ref from, double.NegativeInfinity);
            stream.Serialize("To", ref to, double.PositiveInfinity);
            stream.Serialize("FromOpen", ref fromOpen, false);
            stream.Serialize("ToOpen", ref toOpen, false);
            stream.Serialize("Inverse", ref inverse, false);
            stream.Serialize("Active", ref active, true);
            // The enum is passed and returned by value rather than by ref, so the result is cast
            // back and assigned.
            dataElement = (DravoTec.WinForms.Internal.DataElement)stream.Serialize("DataElement", dataElement, DravoTec.WinForms.Internal.DataElement.YValue);
        }

        /// <summary>
        /// Returns a string with the type name of this object.
        /// </summary>
        public override string ToString()
        {
            // This returns a fixed name, used as the display text for the expandable property.
            return "Condition";
        }

        /// <summary>
        /// Gets or sets a value to use as a lower limit. Data values that are higher or equal to the value are accepted.
        /// </summary>
        [DravoTec.WinForms.Internal.EldevexDescription("Condition.From")]
        [NotifyParentProperty(true)]
        [DefaultValue(double.NegativeInfinity)]
        public double From
        {
            get { return from; }
            set { from = value; NotifyChanged(); }
        }

        /// <summary>
        /// Gets or sets a value indicating if the lower end of the matching range should be considered open.
        /// </summary>
        /// <remarks>An open limit does not accept the value.</remarks>
        [DefaultValue(false)]
        [DravoTec.WinForms.Internal.EldevexDescription("Condition.FromOpen")]
        [NotifyParentProperty(true)]
        public bool FromOpen
        {
            get { return fromOpen; }
            set { fromOpen = value; NotifyChanged(); }
        }

        /// <summary>
        /// Gets or sets a value to use as a higher limit. Data values that are lower or equal to the value are accepted.
        /// </summary>
        [DravoTec.WinForms.Internal.EldevexDescription("Condition.To")]
        [DefaultValue(double.PositiveInfinity)]
        [NotifyParentProperty(true)]
        public double To
        {
            get { return to; }
            set { to = value; NotifyChanged(); }
        }

        /// <summary>
        /// Gets or sets a value indicating if the higher end of the matching range should be considered open.
        /// </summary>
        /// <remarks>An open limit does not accept the value.</remarks>
        [NotifyParentProperty(true)]
        [DravoTec.WinForms.Internal.EldevexDescription("Condition.ToOpen")]
        [DefaultValue(false)]
        public bool ToOpen
        {
            get { return toOpen; }
            set { toOpen = value; NotifyChanged(); }
        }

        /// <summary>
        /// Gets or sets a value indicating if the entire conditions should be inverted.
        /// </summary>
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [DravoTec.WinForms.Internal.EldevexDescription("Condition.Inverse")]
        public bool Inverse
        {
            get { return inverse; }
            set { inverse = value; NotifyChanged(); }
        }

        /// <summary>
        /// Gets or sets a value indicating if this condition is active.
        /// </summary>
        [NotifyParentProperty(true)]
        [DravoTec.WinForms.Internal.EldevexDescription("Condition.Active")]
        [DefaultValue(true)]
        public bool Active
        {
            get { return active; }
            set { active = value; NotifyChanged(); }
        }

        /// <summary>
        /// Gets or sets a value indicating which value to use for comparison. It may be <see cref="DravoTec.WinForms.Internal.DataElement.YValue"/> (default), <see cref="DravoTec.WinForms.Internal.DataElement.IniValue"/> or <see cref="DravoTec.WinForms.Internal.DataElement.XValue"/>.
        /// </summary>
        [NotifyParentProperty(true)]
        [DravoTec.WinForms.Internal.EldevexDescription("Condition.DataElement")]
        [DefaultValue(DravoTec.WinForms.Internal.DataElement.YValue)]
        public DravoTec.WinForms.Internal.DataElement DataElement
        {
            get { return dataElement; }
            set { dataElement = value; NotifyChanged(); }
        }

        /// <summary>
        /// Returns a boolean indicating if the value matches the conditions.
        /// </summary>
        public bool Evaluate(double value)
        {
            // The lower limit includes From unless FromOpen is set, and the upper limit includes
            // To unless ToOpen is set. With From = 10, To = 20 and ToOpen set, 10 matches and 20
            // does not.
            bool aboveFrom = (fromOpen) ? (value > from) : (value >= from);
            bool belowTo = (toOpen) ? (value < to) : (value <= to);
            // Inverse negates the whole range test, not each limit. With the range above, 5 and 20
            // match, and 15 does not.
            if (inverse)
            {
                return !(aboveFrom && belowTo);
            }
            return aboveFrom && belowTo;
        }

        void NotifyChanged()
        {
            // A condition with no parent changes its own values and triggers nothing else.
            if (repaintTarget != null)
                this.repaintTarget.Repaint();
        }

        /// <summary>
        /// Returns false while the condition is inactive, so an inactive condition never matches,
        /// whatever Inverse is set to.
        /// </summary>
        internal bool Matches(DravoTec.WinForms.Internal.IData idata, int series, int index)
        {
            if (!this.active)
                return false;
            // NaN marks "no fallback value". Only the XValue case replaces it, with the 1-based
            // point position. For example, index 0 gives 1 and index 4 gives 5.
            double value = double.NaN;
            IDataArray dataArray;
            switch (this.dataElement)
            {
                case DravoTec.WinForms.Internal.DataElement.YValue:
                {
                    dataArray = idata.Y;
                    break;
                }
                case DravoTec.WinForms.Internal.DataElement.XValue:
                {
                    dataArray = idata.X;
                    value = index + 1;
                    break;
                }
                // Every element other than YValue and XValue reads from YFrom.
                default:
                {
                    dataArray = idata.YFrom;
                    break;
                }
            }
            // Stored data always wins over the fallback. When the array holds no data, Y and the
            // default case have no fallback value, so the point does not match.
            if (dataArray.HasData)
                value = dataArray[series, index];
            else if (double.IsNaN(value))
                return false;
            return Evaluate(value);
        }
    }

    /// <summary>
    /// Represents an element or elements of properties that are applied to a point or set of points
    /// in a chart according to certain conditions.
    /// </summary>
    [TypeConverter(typeof(DravoTec.WinForms.Internal.InstanceDescriptorConverter))]
    public class ConditionalAttributes : PointAttributes, DravoTec.WinForms.Internal.IPersistable, IRepaintable, DravoTec.WinForms.Internal.ILegendItem, DravoTec.WinForms.Internal.IRequiresIndex, IAttributesOwner
    {
        AttributeCollection owner;
        int series;
        Condition condition;
        int index;

        /// <exclude/> 
        public ConditionalAttributes()
        {
            // The default of -1 means the object applies to all series, matching the Series
            // DefaultValue.
            series = -1;
        }

        /// <exclude/> 
        public ConditionalAttributes(double from, double to, Color color) : this()
        {
            condition = new Condition(from, to);
            condition.repaintTarget = this;
            Color = color;
        }

        void DravoTec.WinForms.Internal.IPersistable.Serialize(bool write, DravoTec.WinForms.Internal.IPersistBase stream)
        {
            base.SerializeAttributes(write, stream);
            stream.Serialize("Series", ref series, -1);

            condition = (Condition)stream.Serialize("Condition", condition, "Condition", DravoTec.WinForms.Internal.ObjFlags.None);
            // A condition read from the stream has no repaint target, so it is reattached to this
            // object. Without that, later edits to its properties would not trigger a repaint.
            if (!write && condition != null)
                condition.repaintTarget = this;
        }

        void IAttributesOwner.SetCollection(AttributeCollection parent)
        {
            owner = parent;
        }

        void IRepaintable.Repaint()
        {
            // In design mode the owning collection is recalculated before the repaint request, so
            // edits made in the designer show at once.
            if (Ambient != null && Ambient.DesignMode)
                this.RecalculateOwner();
            base.RequestRepaint(DravoTec.WinForms.Internal.RepaintFlags.DATA_MODIFIED);
        }

        PointAttributes DravoTec.WinForms.Internal.ILegendItem.Attributes
        {
            get { return this; }
        }

        void DravoTec.WinForms.Internal.IRequiresIndex.SetIndex(int index)
        {
            this.index = index;
        }

        void RecalculateOwner()
        {
            if (this.owner != null)
            {
                ((ConditionalAttributesCollection)this.owner).Recalculate();
            }
        }

        /// <exclude/> 
        protected internal override bool SetAttribute(DravoTec.WinForms.Internal.AttributeCode attributeCode, object attributeValue)
        {
            // A Text change is also passed to the owning collection under this object's index,
            // before the base attribute is stored.
            if ((attributeCode == DravoTec.WinForms.Internal.AttributeCode.Text) && (owner != null))
            {
                this.owner.UpdateText(this.index, (string)attributeValue);
            }
            return base.SetAttribute(attributeCode, attributeValue);
        }

        internal bool IsMatch(DravoTec.WinForms.Internal.IData idata, int series, int index)
        {
            // An object that has never had a condition matches no point.
            if (this.condition == null)
                return false;
            // A series of -1 applies the condition to every series. Any other value applies it
            // only to that exact series index.
            if (this.series == -1 || this.series == series)
                return condition.Matches(idata, series, index);
            return false;
        }

        /// <summary>
        /// Gets or sets the <see cref="Condition"/> object that controls when this attributes object.
        /// is applied to the <see cref="Chart"/></summary>
        [DravoTec.WinForms.Internal.EldevexDescription("ConditionalAttributes.Condition")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Condition Condition
        {
            get
            {
                // The condition is created on first read with this object as its repaint target,
                // so the getter never returns null.
                if (condition == null)
                    this.condition = new Condition(this);
                return this.condition;
            }
        }

        /// <summary>
        /// Gets or sets the 0-based index of the series to which this <b>ConditionalAttributes</b>
        /// object is applied.  If the value is -1, this <b>ConditionalAttributes</b>
        /// object is applied to all series.
        /// </summary>
        [NotifyParentProperty(true)]
        [DravoTec.WinForms.Internal.EldevexDescription("ConditionalAttributes.Series")]
        [DefaultValue(-1)]
        [TypeConverter(typeof(DravoTec.WinForms.Internal.SeriesIndexConverter))]
        public int Series
        {
            get { return series; }
            // The value is kept both here and in the base attributes, and then the owner
            // recalculates so that matches reflect the new series.
            set { series = value; base.Series = value; RecalculateOwner(); }
        }

        /// <summary>
        /// Returns a string with the name of this class.
        /// </summary>
        public override string ToString()
        {
            // The display text is the attribute Text, so it follows whatever Text was last set to.
            return Text;
        }
    }
}
