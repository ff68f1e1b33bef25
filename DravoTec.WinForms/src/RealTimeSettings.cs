/*
 * Manages a circular point buffer for real-time charts. Callers bracket each batch with
 * BeginAddData and EndAddData: Begin grows the point count or caps it and marks the buffer full on
 * overflow, and End rotates bufferHead by the batch size and then invalidates single points,
 * scrolls the plot area or repaints everything. MapIndex and ResolveIndex turn logical point
 * indices into physical slots using the head and the flags set during a batch. Initialize must
 * supply the DataValues block before other members are used, since most of them read through it.
 */
using System;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
    /// <summary>
    /// Gallery real time settings.
    /// </summary>
    public class RealTimeSettings : IPersistable
    {
        IDataEx dataValues;
        IDataAmbient dataValuesAmbient;
        #region Members
        Line loopLine;
        int bufferSize;         // in points
        RealTimeMode mode;
        /// <summary>
        /// Physical slot of logical point 0; the modulo updates keep it within 0 to bufferSize - 1.
        /// </summary>
        int bufferHead;
        /// <summary>
        /// Size of the batch between BeginAddData and EndAddData; zeroed when the batch ends.
        /// </summary>
        int addedPoints;
        /// <summary>
        /// Incremented once for each batch that scrolls a full buffer; labelOffset copies it when
        /// labels scroll too.
        /// </summary>
        int dataOffset;
        int labelOffset;
        /// <summary>
        /// Holds the in-batch bits (AddingPoints for appends, ScrollingData otherwise), BufferFull
        /// and FastScroll.
        /// </summary>
        RealTimeFlags flags;

        public RealTimeSettings()
        {
 
        }
        #endregion

        #region Constructors
        internal RealTimeSettings(DataValues dataBlock)
        {
            Initialize(dataBlock);
        }
        #endregion

        #region Methods
        internal void Initialize(DataValues dataBlock)
        {
            this.dataValues = dataBlock;
            this.dataValuesAmbient = dataBlock.Ambient;
            ResetBuffer();
        }

        #region IPersistable Members

        void IPersistable.Serialize(bool write, IPersistBase persist)
        {
            persist.Serialize("BufferSize", ref bufferSize, 0);
            persist.Serialize("BufferHead", ref bufferHead, 0);
            persist.Serialize("AddedPoints", ref addedPoints, 0);
            persist.Serialize("DataOffset", ref dataOffset, 0);
            persist.Serialize("LabelOffset", ref labelOffset, 0);
            mode       = (RealTimeMode)      persist.Serialize("Mode",           (Enum)mode, RealTimeMode.Scroll);
            flags      = (RealTimeFlags)     persist.Serialize("Flags",          (Enum)flags, RealTimeFlags.None2);
            loopLine   = (Line)              persist.Serialize("LoopMarker",     loopLine, "Line",ObjFlags.None);
        }

        #endregion

        internal void ResetBuffer()
        {
            // Data growing during an add that fills the buffer keeps the head and full flag set
            // by BeginAddData.
            if (AddingValues && IsBufferFull)
                return;
            bufferHead = 0;
            labelOffset = dataOffset = 0;
            // Data is shifted by the pending batch size only while a scrolling batch is open on a
            // buffer that has not overflowed.
            if ((flags & RealTimeFlags.ScrollingData) != 0 && (flags & RealTimeFlags.BufferFull) == 0)
                dataValues.ShiftData(addedPoints);
            flags &= ~RealTimeFlags.BufferFull;
        }

        /// <summary>
        /// With logicalBuffer false the index is rotated by the head, e.g. index 2, head 4, size 5
        /// gives slot 1; bufferSize must then be nonzero or the modulo throws
        /// DivideByZeroException.
        /// </summary>
        internal int ResolveIndex(int index, bool logicalBuffer)
        {
            if (!logicalBuffer)
                return (index + bufferHead) % bufferSize;
            return index;
        }

        internal int MapIndex(int index)
        {
            // With no buffer, indices are offset past the current point count instead of wrapped.
            if (bufferSize == 0)
            {
                return index + dataValues.Points;
            }
            bool bufferFull = (flags & RealTimeFlags.BufferFull) != 0;
            // Outside an add, an index maps to itself before the head rotation.
            int result = index;
            if ((flags & RealTimeFlags.AddingPoints) != 0)
            {
                // During an append the index counts back from the newest point: with 3 points
                // added to a full buffer, index 0 maps to 2 before rotation.
                if (bufferFull)
                    result = addedPoints - index - 1;
                else
                    result = dataValues.Points - index - 1;
            }
            else if ((flags & RealTimeFlags.ScrollingData) != 0)
            {
                if (bufferFull)
                {
                    // A full scrolling buffer counts back from its last slot, and an index past
                    // the buffer wraps by adding bufferSize once.
                    result = bufferSize - index - 1;
                    if (result < 0)
                        result += bufferSize;
                }
                else
                    result = index;
            }
            // Final rotation by the head, e.g. result 2 with head 1 and size 6 gives slot 3.
            return ResolveIndex(result, false);
        }

        #endregion


        #region Properties
        
        /// <summary>
        /// True only between BeginAddData and EndAddData.
        /// </summary>
        internal bool AddingValues
        {
            get {return (flags & (RealTimeFlags.AddingPoints|RealTimeFlags.ScrollingData)) != 0;}
        }
        
        internal int BufferHead
        {
            get {return bufferHead;}
        }

        internal int DataOffset
        {
            get {return dataOffset;}
        }

        internal int LabelOffset
        {
            get {return labelOffset;}
        }

        private void Repaint(RepaintFlags flags)
        {
            // Repaints are skipped while no ambient is set.
            if (dataValuesAmbient != null)
                ((IAmbient)dataValuesAmbient).Repaint(flags);
        }
        /// <summary>
        /// Sets or gets the total buffer size.
        /// </summary>
        /// <remarks>
        /// If you are adding more points than buffer size (between <see cref="BeginAddData" /> 
        /// and <see cref="EndAddData" />), the last data added is saved when buffer is full.
        /// </remarks>
        /// <value>Points</value>
        public int BufferSize
        {
            get {return bufferSize;}
            set
            {
                bufferSize = value;
                // Counts are read before Clear so they can be restored; points are clamped to the
                // new size, e.g. 10 points with size 6 leave 6, and size 0 leaves none.
                int oldSeries = dataValues.Series;
                int oldPoints = dataValues.Points;
                dataValues.SuspendUpdate();
                dataValues.Clear();
                dataValues.Series = oldSeries;
                dataValues.Points= Math.Min (oldPoints, bufferSize);
                dataValues.ResumeUpdate();
                Repaint(RepaintFlags.ProcessMask);
            }
        }

        /// <summary>
        /// Returns or sets the current real time mode.
        /// </summary>
        public RealTimeMode Mode
        {
            get {return mode;}
            set
            {
                mode = value;
                Repaint(RepaintFlags.BYPASS);
            }
        }
      
        /// <summary>
        /// Sets the marker for real time in <see cref="RealTimeMode.Loop"/> mode.
        /// </summary>
        public Line LoopMarker
        {
            get
            {	
                // Created on first access from the ambient with the back color, so the getter
                // never returns null.
                switch(loopLine == null) {
                    case true:
                        loopLine = new Line((IAmbient)dataValuesAmbient, ElementColor.Back);
                        break;
                }
                return loopLine;
            }
        }
        /// <summary>
        /// True if buffer is full.
        /// </summary>
        public bool IsBufferFull
        {
            get
            {
                return (flags & RealTimeFlags.BufferFull) != 0;
            }
        }

        /// <summary>
        /// Sets the fast scrolling.
        /// </summary>
        public bool FastScroll
        {
            get
            {
                return (flags & RealTimeFlags.FastScroll) != 0;
            }
            set
            {
                switch(value) {
                    case true:
                        flags |= RealTimeFlags.FastScroll;
                        break;
                    case false:
                        flags &= ~RealTimeFlags.FastScroll;
                        break;
                }
                Repaint(RepaintFlags.BYPASS|RepaintFlags.Scroll);
            }
        }

        /// <summary>
        /// The right place to start adding data.
        /// </summary>
        /// <param name="points">Points to add at once</param>
        /// <param name="action">How the new points are placed in the buffer.</param>
        public void BeginAddData(int points, RealTimeAction action)
        {
            // A batch of either kind that is still open is rejected, so batches cannot nest.
            if ((flags & (RealTimeFlags.AddingPoints|RealTimeFlags.ScrollingData)) != 0)
                throw new InvalidOperationException ("BeginAddData and EndAddData must be called in pairs");
            if (action == RealTimeAction.First)
                flags |= RealTimeFlags.AddingPoints;
            else
                flags |= RealTimeFlags.ScrollingData;
            // addedPoints keeps the batch size, and points becomes the requested total.
            addedPoints = points;
            points += dataValues.Points;
            if (bufferSize != 0 && points > bufferSize)
            {
                // Points added at the end go on after those the buffer holds, e.g. 4 held plus 3
                // added with size 6 start at slot 4 and leave the head at 1.
                if (action == RealTimeAction.First)
                    bufferHead = (bufferHead + dataValues.Points) % bufferSize;
                // Overflow marks the buffer full and caps the count at bufferSize; a size of 0
                // never overflows.
                flags |= RealTimeFlags.BufferFull;
                points = bufferSize;
            }
            // Points is set before SuspendUpdate, and updates stay suspended until EndAddData
            // resumes them.
            dataValues.Points = points;
            dataValues.SuspendUpdate();

        }

        /// <summary>
        /// Finishes adding data.
        /// </summary>
        /// <param name="scrollLabels">If true, axis labels will be updated as well as data</param>
        /// <param name="scrollToEnd">If true, new data will be shown.</param>
        public void EndAddData(bool scrollLabels, bool scrollToEnd)
        {
            if ((flags & (RealTimeFlags.AddingPoints | RealTimeFlags.ScrollingData))==0)
                throw new InvalidOperationException ("BeginAddData and EndAddData must be called in pairs");

            bool bufferFull = (flags & RealTimeFlags.BufferFull) != 0;
            bool addingPoints = (flags & RealTimeFlags.AddingPoints) != 0;
            int startPoint = bufferHead;

            // Only a full buffer rotates: appends move the head forward by the batch and other
            // actions move it back, with the double modulo keeping it non-negative, e.g. head 1, 3
            // points, size 6 gives 4.
            if (bufferFull)
            {
                // next head becomes current head position
                if (addingPoints)
                    bufferHead = (startPoint + addedPoints) % bufferSize;
                else
                    bufferHead = ((startPoint - addedPoints) % bufferSize + bufferSize) % bufferSize;
            }

            bool repaint = true;
            Axis theAxis = dataValuesAmbient.GlobalAttributes.axisX;
            // With no scrollable axis and a buffer that is not full, this block is skipped and the
            // end does a full repaint.
            if (theAxis.ScrollSize != 0 || bufferFull)
            {
                repaint = false;
                if (mode == RealTimeMode.Loop)
                {
                    #region Invalidate data and labels
                    // With markers in the gallery, each invalidated point is widened by the marker
                    // size plus the loop line width, or plus 1 if no loop marker has been created.
                    int axisOffset = 0;
                    if ((dataValuesAmbient.GlobalAttributes.typeProp & GalleryProp.Marker) != 0)
                    {
                        axisOffset = dataValuesAmbient.GlobalAttributes.markerSize;
                        if (loopLine != null)
                            axisOffset += loopLine.Width;
                        else
                            axisOffset++;
                    }

                    // Appends invalidate from the old head and other batches from the new head,
                    // one point for each added point.
                    int startInvPoint = addingPoints ? startPoint : bufferHead;
                    for (int n = 0; n < addedPoints; n ++)
                    {
                        dataValuesAmbient.InvalidatePoint (startInvPoint, dataValuesAmbient.GlobalAttributes.typeProp, true, scrollLabels, axisOffset);
                        startInvPoint++;
                    }
                    #endregion Invalidate data and labels
                }
                else if (bufferFull)
                {
                    // A full buffer outside loop mode scrolls the plot area by the batch size
                    // instead of repainting, positive for appends and negative otherwise.
                    dataOffset ++;
                    if (addingPoints)
                        dataValuesAmbient.ScrollPlotArea (addedPoints, scrollLabels, false);
                    else
                        dataValuesAmbient.ScrollPlotArea (-addedPoints, scrollLabels, false);

                    if (scrollLabels)
                        labelOffset = dataOffset;

                    // Keeps the newest data in view: the end of the scroll range for appends, the
                    // start otherwise.
                    if (scrollToEnd)
                        theAxis.ScrollPosition = addingPoints ? theAxis.ScrollSize : 0;
                }
                else if (scrollToEnd)
                {
                    // perform scrolling
                    theAxis.ScrollPosition = addingPoints ? theAxis.ScrollSize + addedPoints : 0;
                    // Scrolling a buffer that is not full still ends with a full repaint, and
                    // appends move the position past ScrollSize by the batch size.
                    repaint = true;
                }
            }

            // Closing the batch clears the in-batch bits and the count, but BufferFull stays set
            // until ResetBuffer clears it.
            flags &= ~(RealTimeFlags.AddingPoints | RealTimeFlags.ScrollingData);
            addedPoints = 0;
            // Pairs with the SuspendUpdate in BeginAddData.
            dataValues.ResumeUpdate();

            if (repaint)
                Repaint(RepaintFlags.BYPASS | RepaintFlags.Data);
        }
        #endregion
    }

}
