using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using DravoTec.WinForms.Internal;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace DravoTec.WinForms
{
	#region Axis/AxisX/AxisY

	/// <summary>The base class for <see cref="DravoTec.WinForms.AxisX"/> and
	/// <see cref="DravoTec.WinForms.AxisY"/>.</summary>
	public abstract partial class Axis : AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer
	{
		#region methods

		#region AdjustScale -

		/// <summary>
		/// Retrieves the current axis scale from the control's data.
		/// </summary>
		/// <remarks>
		/// Calling this method turns on automatic scaling and adjusts the
		/// axis at once.
		/// </remarks>
		public void AdjustScale()
		{
			this.styles |= AxisStyles.AutoScale;
			if ( ( this.styles & AxisStyles.AutoScale ) == AxisStyles.None )
				return;

			// double.MaxValue in minimum marks a minimum that was never set (see ShouldSerializeMin),
			// so there is nothing to adjust.
			if ( this.minimum == double.MaxValue )
				return;

			// The following steps get minimum and maximum in ascending order. When they are stored reversed,
			// they are swapped for the call and swapped back afterwards, so a reversed axis stays
			// reversed.
			bool swapped = this.minimum > this.maximum;
			if ( swapped )
			{
				PaintUtils.SwapDoubles( ref this.minimum, ref this.maximum );
			}

			this.AssignScaleData( Ambient.ScaleInfo );
			this.autoLayout.ScaleRange( ref this.minimum, ref this.maximum );

			if ( swapped )
			{
				PaintUtils.SwapDoubles( ref this.minimum, ref this.maximum );
			}

			// we have to mark the cached scale data as invalid
			Repaint( this.repaintFlags | RepaintFlags.InvalidateRange );
		}

		#endregion AdjustScale

		#region IPersistable

		#region GetFlags -

		/// <summary>Protected internal virtual.</summary>
		protected internal virtual AxisFlags Flags
		{
            get
            {
                // The base class reports no flags.
                return 0;
            }
		}

		#endregion GetFlags

		#region GetDistance -

		/// <summary>Protected internal virtual.</summary>
		/// <param name="xyDist">Protected internal virtual.</param>
		/// <param name="point">Protected internal virtual.</param>
		protected internal virtual int GetDistance( int xyDist, int point )
		{
			// The base class returns the distance unchanged and ignores point.
			return xyDist;
		}

		#endregion GetDistance

		#region Apply -

		/// <summary>Protected internal virtual.</summary>
		/// <param name="attributes">Protected internal virtual.</param>
		protected internal virtual AttributesBase ApplyAttributes( AttributesBase attributes )
		{
			// The base class applies no attributes and returns null.
			return null;
		}
		#endregion Apply

		#endregion IPersistable

		#region underpurposing-aware serialization methods
		/// <summary>This method is not meant to be used by end-users.
		/// Instead, it is used by the visual designer to determine
		/// whether or not a property has to be serialized.</summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeMin()
		{
			// Min is saved only when auto-scaling is off and minimum holds a real value rather than the
			// double.MaxValue marker.
			return ( this.styles & AxisStyles.AutoScale ) == AxisStyles.None &&
				this.minimum != double.MaxValue;
		}

		/// <summary>This method is not meant to be used by end-users.
		/// Instead, it is used by the visual designer to determine
		/// whether or not a property has to be serialized.</summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeMax()
		{
			// Max is saved only when auto-scaling is off and maximum holds a real value rather than the
			// double.MinValue marker.
			return ( this.styles & AxisStyles.AutoScale ) == AxisStyles.None &&
				this.maximum != double.MinValue;
		}

		/// <summary>This method is not meant to be used by end-users.
		/// Instead, it is used by the visual designer to determine
		/// whether or not a property has to be serialized.</summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializePosition()
		{
			// Serialized only when the position differs from its default. The default is Near for
			// the first axis and not Near for any other: a first axis at Near gives false, and a
			// second axis at Near gives true.
			return (
					( this.position == AxisPosition.Near ) ^ this.IsFirstAxis()
				);
		}
		#endregion underpurposing-aware serialization methods

		private enum LabelLayoutMode
		{
			Single,
			TwoLevels,
			Angle45,
			Angle90,
			Fifth,
		}
		#endregion methods
	}

	/// <summary>Represents an x-axis of a plot area.</summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class AxisX : Axis
	{
		#region ctor

		/// <summary>Default constructor.</summary>
		public AxisX() : this(false)
		{
		}

		/// <summary>
		/// The first base argument is false here and true for AxisY.
		/// </summary>
		internal AxisX(bool isMainAxis)
			: base(false,isMainAxis)
		{
		}

		#endregion ctor

		#region methods

		/// <summary>Overridden.</summary>
		public override string ToString()
		{
			// Index 0 and 1 get fixed names. Others are numbered from one, so Index 2 gives "X
			// Axis #3". The invariant culture keeps the number's format the same on every machine.
			if (Index == 0)
				return "Main X Axis";
			else if (Index == 1)
				return "Secondary X Axis";
			else
			{
				return string.Format(CultureInfo.InvariantCulture, "X Axis #{0}", Index+1);
			}
		}

		#endregion methods
	}

	/// <summary>Represents an y-axis of a plot area.</summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class AxisY : Axis
	{
		#region fields

		Pane pane;

		#endregion fields

        #region ctor

        internal AxisY( bool fMain)
			: base(true,fMain)
		{
		}

		/// <summary>Default constructor.</summary>
		public AxisY() : this(false)
		{
		}

        public AxisY(int index)
            : this(false)
        {
            ((IRequiresIndex)this).SetIndex(index);
        }


		#endregion ctor

		#region methods

        internal override Pane GetPane()
        {
            return this.pane;
        }

        /// <summary>Overridden.</summary>
        public override string ToString()
        {
            // Index 0 and 1 get fixed names. Others are numbered from one, so Index 2 gives "Y
            // Axis #3".
            if (Index == 0)
                return "Main Y Axis";
            else if (Index == 1)
                return "Secondary Y Axis";
            else
            {
                return string.Format(CultureInfo.InvariantCulture, "Y Axis #{0}", Index + 1);
            }
        }

		#endregion methods

		#region underpurposing & serialization (does not make sense for O utility-O chart)

		#region Pane -

		/// <summary>
		/// Gets/sets the <see cref="Pane"/> which carries this axis as Y-axis.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Pane Pane
		{
			get
			{
				return this.pane;
			}
		}

		internal void SetPane( Pane pane )
		{
			this.pane = pane;
		}

		#endregion Pane

		#endregion underpurposing & serialization (does not make sense for O utility-O chart)
	}

	#endregion Axis/AxisX/AxisY

	#region AxisCollection

    public abstract class AxisCollection : RequiresAmbientCollection, IListPersist
    {
        private bool isYAxis;

        internal AxisCollection(IAmbient ambient, bool isYAxis)
			: base(ambient, true, RepaintFlags.NeedWork | RepaintFlags.AllScroll)
		{
			// Always starts with a main axis at index 0. RemoveAt, Remove, Clear and Insert depend
			// on that slot existing.
			this.isYAxis = isYAxis;

			// Add default main axis
            this.Add( this.NewMainAxis() );
		}

        protected abstract Axis NewMainAxis();


        #region IListPersist Members

        int IListPersist.GetIndexes(out string[] names)
        {
            // There is one index dimension, and the returned count must match the length of names.
            names = new string[] { "index" };
            return 1;
        }

        void IListPersist.SetItem(int[] indexes, object item)
        {
            this.Add((Axis)item);
        }

        void IListPersist.EnumeratedItemToIndex(object item, out int[] indexes, out object hashItem)
        {
            indexes = new int[1];
            hashItem = item;
            // A null item leaves the index at 0.
            if (item != null)
            {
                indexes[0] = ((Axis)item).Index;
            }
        }

        object IListPersist.ItemFromIndex(int[] indexes)
        {
            int index = indexes[0];
            // Pads the collection up to the requested index. For example, index 5 on a two-axis
            // collection appends four new axes.
            while (index >= this.Count)
            {
                // IMPORTANT: must not call "Add", as it would assign missing indices wrongly
                base.Add(this.NewItem());
            }
            return this[index];
        }

        #endregion

        #region internal methods

        internal void LayoutAxes(ScaleInfoBase scale, IGraphicsEx g, RepaintFlags repaint, ref Rectangle bounds)
        {
            // Each axis receives the bounds left over by the axes before it, so collection order
            // decides placement. The caller's bounds are written back only after every axis has
            // run.
            Rectangle inflated = bounds;
            foreach (Axis axis in this)
            {
                axis.PaintAxis(scale, g, ref inflated, repaint);
            }

            PaintUtils.CopyRectangle(out bounds, ref inflated);
        }

        internal AxisPaint PaintAxes(
            SeriesMarkPainter s, Rectangle[] innerBounds, AxisPaint repaint)
        {
            AxisPaint needRepaint = AxisPaint.None;
            // flags is shared by all axes in the loop, and the repaint needs of every axis are
            // OR-ed together.
            RepaintFlags flags = 0;
            AxisSection outerSection;
            foreach (Axis axis in this)
            {
                needRepaint |= axis.PaintAxis(
					s, innerBounds, ref flags, repaint, out outerSection);
            }

            return needRepaint;
        }

        internal void UpdateAxes(SeriesMarkPainter e)
        {
            foreach (Axis axis in this)
            {
                axis.PaintSections(e);
            }
        }

        internal IUIObject HitTestAxes(SeriesMarkPainter s, Rectangle[] constraints, int x,
			int y, bool exclusively)
        {
            IUIObject hit = null;
            RepaintFlags flags = 0;
            // The first axis that reports a hit wins, so earlier axes take precedence where axes
            // overlap.
            foreach (Axis axis in this)
            {
                hit = axis.GetTrackedObject(s, x, y, constraints, ref flags, exclusively);
                if (hit != null)
                {
                    break;
                }
            }
            return hit;
        }

        #endregion

        #region Add/Remove/Clear/Insert

        /// <summary>Removes the axis at the given index. The main axis
        /// at index 0 is never removed.</summary>
        public override void RemoveAt(int index)
        {
            // Index 0 is silently ignored, so the main axis survives.
            if (index != 0)
                base.RemoveAt(index);
        }

		/// <summary>Adds an axis; an axis with index 0 replaces the main axis.</summary>
        protected void Add(Axis axis)
        {
            // An axis with index 0 takes the main axis's slot rather than growing the list, so the
            // collection never holds two main axes.
            if (axis.Index == 0)
                this[0] = axis;
            else
                base.Add(axis);
        }

        public override void Clear()
        {
            // Only valid because the constructor always adds a main axis. Clear keeps that axis
            // and drops the rest.
            object oFirst = this[0];
            base.Clear();
            base.Add(oFirst);
        }

        internal void ReplaceAt(int index, Axis axis)
        {
            if ( index >= this.Count )
            {
                throw new IndexOutOfRangeException();
            }
            else if ( axis == null )
            {
                throw new ArgumentNullException();
            }

            // The new axis takes over the old one's Position so that replacing it does not move
            // it. The ambient is told about both axes after the slot has changed.
            Axis old = (Axis)this[index];
			this[index] = axis;
			axis.Position = old.Position;
			Ambient.ReplaceAxis( old, axis );
        }
        #endregion
    }

	/// <summary>Represents a collection of x-axes in a plot area.</summary>
    public sealed class AxisXCollection : AxisCollection
	{
        internal AxisXCollection(IAmbient ambient) :
                base(ambient,false){}

		#region indexer -

		/// <summary>Gets/sets an axis by index.</summary>
		public new AxisX this[int index]
		{
			get
			{
				return (AxisX)base[index];
			}
			set
			{
				// Routed through ReplaceAt so that Position is carried over and the ambient is
				// notified.
				this.ReplaceAt( index, value );
			}
		}

		#endregion indexer

        #region methods

        #region internal methods

        internal void LayoutAxes(ScaleInfoBase scale, IGraphicsEx g, int x, int y)
        {
            foreach (AxisX axis in this)
            {
                axis.DrawAxis(scale, g, x, y, 0, 0);
            }
        }
        #endregion
        #endregion

        #region Underpurposing

        #region NewAxis
        /// <summary>Protected internal overridden.</summary>
        protected override object NewItem()
        {
            // Builds the non-main axes used to fill gaps. NewMainAxis builds the one at index 0.
            return new AxisX();
        }

        protected override Axis NewMainAxis()
        {
            return new AxisX(true);
        }
        #endregion
        #endregion

		#region Add/Remove/Clear/Insert

        /// <summary>Adds a custom axis to the collection.</summary>
        /// <param name="items">The new axis to be added to this collection.</param>
        public void AddRange(AxisX[] items)
        {
            for (int i = 0; i < items.Length; ++i)
            {
                // Each item goes through Add, so an item with index 0 replaces the main axis.
                this.Add(items[i]);
            }
        }

		/// <summary>Adds a custom axis to the collection.</summary>
		/// <param name="item">The new axis to be added to this collection.</param>
		public void Add( AxisX item )
		{
			base.Add( item );
		}

		public void Insert(int index, AxisX item)
		{
			// Inserting at 0 is moved to 1 so the main axis stays first.
			if (index == 0)
				index = 1;
			base.Insert(index, item);
            this.Repaint();
		}

		/// <summary>Copies the axes of the collection to an array.</summary>
		/// <param name="items">The array to be filled with the axes contained in the collection.</param>
		/// <param name="item">Index of the element in the array from which to start the copy.</param>
		/// <remarks>
		/// Use the <c>CopyTo</c> method to copy the axes of the collection to
		/// an array. The array elements are indexed from <c>item</c> to the end
		/// of <c>items</c> argument.
		/// </remarks>
		public void CopyTo( AxisX[] items, int item )
		{
			base.CopyTo( items, item );
		}

		/// <summary>
		/// Removes a custom axis from the collection.
		/// </summary>
		/// <param name="item">The axis object you want to remove.</param>
		public void Remove( AxisX item )
		{
			// The main axis (index 0) is silently ignored.
			if ( item.Index != 0 )
				base.Remove( item );
		}

		#endregion Add/Remove/Clear/Insert
	}







	/// <summary>Represents a collection of y-axes in a plot area.</summary>
    public sealed class AxisYCollection : AxisCollection, IRequiresAmbient
	{
        Pane pane;

        #region ctor

        /// <summary>
        /// The base constructor has already added the main axis before pane is set, so that axis
        /// starts without a pane; the loop below assigns it.
        /// </summary>
        internal AxisYCollection( IAmbient ambient, Pane pane )
			: base(ambient, true)
		{
			this.pane = pane;

			// Set axis Pane for eventually existing default axis;
			foreach ( AxisY axisY in (IEnumerable)this )
			{
				axisY.SetPane( pane );
			}
		}

		#endregion ctor

        protected override void PrepareItemBeforeAdding(object item, int index)
        {
            ((AxisY)item).SetPane(this.pane);
            base.PrepareItemBeforeAdding(item, index);
        }



        void IRequiresAmbient.SetAmbient(IAmbient ambient)
        {
            // After the ambient changes, each axis is pointed at this collection's pane again.
            base.SetAmbient(ambient);
            foreach (AxisY axis in this)
            {
                axis.SetPane(this.pane);
            }
            
        }

		#region indexer -

        public AxisY this[int index]
        {
            get
            {
                return (AxisY)base[index];
            }
            set
            {
                // Routed through ReplaceAt so that Position is carried over and the ambient is
                // notified.
                this.ReplaceAt(index, value);
            }
        }

		#endregion indexer

		#region Underpurposing

		#region NewAxis
        protected override object NewItem()
        {
            return new AxisY();
        }

        protected override Axis NewMainAxis()
        {
            return new AxisY(true);
        }
		#endregion
		#endregion

		#region Add/Remove/Clear/Insert

		/// <summary>Adds a custom axis to the collection.</summary>
		/// <param name="items">The new axis to be added to this collection.</param>
		public void AddRange( AxisY[] items )
		{
			for ( int i = 0; i < items.Length; ++i )
			{
				// Each item goes through Add, so an item with index 0 replaces the main axis.
				this.Add( items[i] );
			}
		}

		/// <summary>Adds a custom axis to the collection.</summary>
		/// <param name="item">The new axis to be added to this collection.</param>
		public void Add( AxisY item )
		{
			base.Add( item );
		}

		public void Insert( int index, AxisY item )
		{
			// Inserting at 0 is moved to 1 so the main axis stays first.
			if ( index == 0 )
				index = 1;
			base.Insert( index, item );
		}

		/// <summary>Copies the axes of the collection to an array.</summary>
		/// <param name="items">The array to be filled with the axes contained in the collection.</param>
		/// <param name="item">Index of the element in the array from which to start the copy.</param>
		/// <remarks>
		/// Use the <c>CopyTo</c> method to copy the axes of the collection to
		/// an array. The array elements are indexed from <c>item</c> to the end
		/// of <c>items</c> argument.
		/// </remarks>
		public void CopyTo( AxisY[] items, int item )
		{
			base.CopyTo( items, item );
		}

		/// <summary>
		/// Removes a custom axis from the collection.
		/// </summary>
		/// <param name="item">The axis object you want to remove.</param>
		public void Remove( AxisY item )
		{
			// The main axis (index 0) is silently ignored.
			if ( item.Index != 0 )
				base.Remove( item );
		}

		#endregion Add/Remove/Clear/Insert
	}

	#endregion AxisCollection
}
