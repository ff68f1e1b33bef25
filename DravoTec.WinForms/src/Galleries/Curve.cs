/*
 * Draws a series as a smooth curve or filled curve area in two passes over its points. On the
 * first pass Paint stores each point's pixel position in m_apt, starting at slot m_nPoints, and
 * records each run of connected points as four ints in m_alPath; a pen or brush change or a point
 * flagged hidden ends a run. At the last point CloseCurve adds off-range neighbor points at both
 * ends, pads the array, turns the records into m_arnPoints and, when GDI curves are not used,
 * solves the spline, while Paint rewinds the point loop. On the second pass PaintSegments draws
 * each run, either with GDI curve calls or pixel by pixel through PaintSegmentPixels and
 * GetSplineY, before each point's marker is drawn.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace DravoTec.WinForms.Galleries
{
	/// <summary>
	/// Gallery type that connects the points of a series with smooth curves.
	/// </summary>
	[DesignerSerializer("DravoTec.Designer.GalleryObjSerializer,DravoTec.Designer, Version=7.0.1500.0", typeof(CodeDomSerializer))]
	public sealed class Curve : IGalleryType, IPersistable, IRequiresAmbient
	{
		/// <summary>
		/// Capability bits checked in PrepareBuffers: Curve enables native curve drawing, Path
		/// enables drawing it through a GraphicsPath.
		/// </summary>
		private const GraphicsExCaps CapsCurve = GraphicsExCaps.Curve;
		private const GraphicsExCaps CapsPath = GraphicsExCaps.Path;
		/// <summary>
		/// Face flags added to the 3D trapezoid faces on the last step of a curve area run, chosen
		/// by drawing direction and detection.
		/// </summary>
		private const Face FaceEndCap = (Face)0x40000;
		private const Face FaceStartCap = (Face)0x80000;
		/// <summary>
		/// Flags handed to the ambient when Native or Tension changes.
		/// </summary>
		private const RepaintFlags RepaintSettings = (RepaintFlags)0x1000020;

		private IAmbient m_ambient;
		private double m_lastValue;
		private int m_prevX;
		private int m_prevY;
		/// <summary>
		/// Next free slot in m_apt while collecting; collection starts at m_nPoints so the slots
		/// below stay free for neighbor points.
		/// </summary>
		private int m_cc;
		/// <summary>
		/// True during the second pass, when the collected runs are painted.
		/// </summary>
		private bool m_bFill;
		private Point[] m_apt;
		/// <summary>
		/// Work arrays for the tridiagonal solve in SetupSpline; m_deriv2 keeps the second
		/// derivatives that GetSplineY reads.
		/// </summary>
		private double[] m_diag;
		private double[] m_rhs;
		private double[] m_deriv2;
		/// <summary>
		/// Flat list of four ints per run: closed flag, data point where the run starts, first
		/// m_apt slot, and the slot one past its last point.
		/// </summary>
		private ArrayList m_alPath;
		private int[] m_arnPoints;
		/// <summary>
		/// m_apt slot where the current run starts.
		/// </summary>
		private int m_ccPrev;
		/// <summary>
		/// Data point index where the current run starts.
		/// </summary>
		private int m_iLastPoint;
		/// <summary>
		/// Read cursor into m_arnPoints during the second pass, advanced by one four-int record per
		/// call.
		/// </summary>
		private int m_iCheckExtent;
		private bool m_bSpline;
		private bool m_bUsePath;
		/// <summary>
		/// Number of neighbor slots at each end of m_apt, and so also the first slot used for
		/// collected points.
		/// </summary>
		private int m_nPoints;
		/// <summary>
		/// Slot of the last collected point, used by CloseCurve to place the tail neighbors.
		/// </summary>
		private int m_iLastIndex;
		private float m_tensile;
		private bool m_bNative;
		private string m_designString;

        public Curve()
		{
			this.m_nPoints = 2;
			this.m_bNative = true;
            this.m_tensile = 0.5f;
        }

        #region IPersistable Members

        /// <summary>
        /// The defaults given here match the constructor and the DefaultValue attributes of Native
        /// and Tension.
        /// </summary>
        void IPersistable.Serialize(bool loading, IPersistBase persist)
        {
            persist.Serialize("Native", ref m_bNative, true);
            persist.Serialize("Tension", ref m_tensile, 0.5f);
        }

		#endregion

        #region IRequiresAmbient Members

        void IRequiresAmbient.SetAmbient(IAmbient ambient)
        {
            m_ambient = ambient;
        }

        #endregion

        #region IGalleryType Members

        void IGalleryType.Reset()
		{
			this.ResetState();
		}

		/// <summary>
		/// Rewinds collection to slot m_nPoints and drops the recorded runs; m_alPath is created in
		/// PrepareBuffers, which Paint runs first.
		/// </summary>
		internal void ResetState()
		{
			this.m_cc = this.m_nPoints;
			this.m_bFill = false;
			this.m_ccPrev = this.m_nPoints;
			this.m_alPath.Clear();
			this.m_arnPoints = null;
			this.m_iCheckExtent = 0;
		}

		int IGalleryType.GetNumSeries(int index)
		{
			return 1;
		}

		GalleryProp IGalleryType.GetProperties(int index)
		{
			// The Gallery.Curve index gets a pen and markers; any other index gets the MustCluster
			// flag instead.
			if (index == (int)Gallery.Curve)// Marker
				return GalleryProp.NeedPen | GalleryProp.Connected | GalleryProp.Marker | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis | GalleryProp.NoClip;
			return GalleryProp.Connected | GalleryProp.MustCluster | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis | GalleryProp.NoClip;
		}

        object IGalleryType.GetAttr(int index, GalleryAttribute attribute, object value, PaintMarkBase pm)
		{
			switch (attribute)
			{
                case GalleryAttribute.Highlight:
                    // Highlighting reuses the point attribute resolution of the Lines gallery.
                    return Chart.ResolvePointAttributes(Gallery.Lines, value);
				case GalleryAttribute.NumSeriesPaint:
					break;
                case GalleryAttribute.DesignString:
                    // Kept so ToString can return it.
                    m_designString = value as string;
                    return null;
			}
			return null;
		}

		void IGalleryType.Paint(int index, PaintMarkBase pm, out int start, out int count)
		{
			start = 0;
			// Each call handles one point, so start and count are always 0 and 1.
			count = 1;
			if (pm.m_bFirst)
			{
				this.PrepareBuffers(pm);
				this.ResetState();
				this.m_iLastPoint = pm.m_firstPoint;
			}

			int x = pm.m_p3DMarker.x;
			int y = pm.m_p3DMarker.y;

			if (this.m_bFill)
			{
				// paint the curve segments that end at the previous point
				if (this.m_iCheckExtent < this.m_arnPoints.Length && this.m_arnPoints[this.m_iCheckExtent + 1] == pm.m_currentPoint - pm.m_pointSign)
				{
					// A record is painted once the loop reaches the point after its starting data
					// point, one record per call, before the marker call below.
					this.PaintSegments(pm, this.m_iCheckExtent, this.m_iCheckExtent + 4);
					this.m_iCheckExtent += 4;
				}

				Line.PaintPointMarker(pm, m_prevX, m_prevY, pm.m_p3DMarker.x, pm.m_p3DMarker.y, !pm.IsFlag(AttributesFlags.Show3D) && pm.m_attributesThis.gallery == Gallery.Curve);
				// Counts non-empty points so m_cc stays in step with the slots filled during the
				// first pass.
				if (pm.m_dValue != double.MaxValue)
					this.m_cc++;
				// The last point ends the series; resetting readies the state for the next one.
				if (pm.m_currentPoint == pm.m_lastPoint)
					this.ResetState();

				m_prevX = x;
				m_prevY = y;
				m_lastValue = pm.m_dValue;
				return;
			}

			// first pass: collect the points of the curve
			if (pm.m_dValue == double.MaxValue)
				return;

			bool bAddPoint = true;
			// When the series has hidden points, a point flagged hidden closes the current run as
			// closed and is not stored; any other point restarts the run bookkeeping at itself.
			if (pm.m_hiddenCount != 0)
			{
				bool bNewSegment;
				if (pm.m_hidden)
				{
					bNewSegment = this.AddSegment(pm, true);
					bAddPoint = false;
				}
				else
					bNewSegment = true;

				if (bNewSegment)
				{
					this.m_iLastPoint = pm.m_currentPoint;
					this.m_ccPrev = this.m_cc;
				}
			}

			// A pen or brush change ends the run before this point is stored; the new run starts
			// at the previous point, slot m_cc - 1, so both runs share it and the line stays
			// connected. Example: slots 2 to 5 filled, m_cc is 6; the record ends at 6 and the new
			// run starts at slot 5.
			if
			(
				(pm.m_flags & (PaintMarkFlags.NewBrush | PaintMarkFlags.NewPen)) != 0 &&
				this.m_cc != this.m_nPoints &&
				bAddPoint &&
				this.AddSegment(pm, false)
			)
			{
				this.m_iLastPoint = pm.m_currentPoint - pm.m_pointSign;
				this.m_ccPrev = this.m_cc - 1;
			}

			if (bAddPoint)
			{
				this.m_apt[this.m_cc].X = x;
				this.m_apt[this.m_cc].Y = pm.m_xyValue;
				this.m_iLastIndex = this.m_cc;
				this.m_cc++;
			}

			pm.m_nValues++;
			if (pm.m_currentPoint == pm.m_lastPoint)
			{
				// restart the loop to paint the collected segments
				this.AddSegment(pm, true);
				this.m_bFill = true;
				this.m_cc = this.m_nPoints;
				// One step before the first point, so the iteration starts over at the first point
				// for the painting pass.
				pm.m_currentPoint = pm.m_firstPoint - pm.m_pointSign;
				pm.m_bHitMarker = false;
				this.m_iLastPoint = pm.m_firstPoint;
				// CloseCurve needs m_iLastIndex and the closing record added above.
				this.CloseCurve(pm);
			}
			this.m_iCheckExtent = 0;
		}

		#endregion

		/// <summary>
		/// Native curves are only used in 2D, when the graphics reports the Curve capability and
		/// Native is true. Buffer size example: 100 marks and m_nPoints 2 give 104 slots; arrays
		/// are only reallocated when that size changes.
		/// </summary>
		void PrepareBuffers(PaintMarkBase pm)
		{
			int size = pm.m_scaleInfo.m_nNumMark;

			if (pm.IsFlag(AttributesFlags.Show3D))
				this.m_bSpline = false;
			else
			{
				GraphicsExCaps caps = pm.m_gx.Caps;
				this.m_bSpline = (caps & CapsCurve) != 0;
				this.m_bUsePath = (caps & CapsPath) != 0;
			}

			if (!this.m_bNative)
				this.m_bSpline = false;

			if (this.m_alPath == null)
				this.m_alPath = new ArrayList();

			size += this.m_nPoints * 2;
			if (this.m_apt != null && this.m_apt.Length == size)
				return;

			this.m_apt = new Point[size];
			this.m_diag = new double[size];
			this.m_rhs = new double[size];
			this.m_deriv2 = new double[size];
		}

		/// <summary>
		/// Draws count segments starting at slot index for data point point; returns false only
		/// when detecting and a hit was found, with pm.m_currentPoint set to the hit point.
		/// </summary>
		bool PaintSegment(PaintMarkBase pm, int index, int count, int point)
		{
			int i, nSegments, next, lastPoint;
			int length = this.m_apt.Length;

			if (index >= length)
				return true;

			// Keeps index + nSegments inside the array. Example: length 10, index 7, count 5 gives
			// 2.
			nSegments = Math.Min(length - index - 1, count);

			// detect each segment on its own
			if (pm.m_bDetecting && ((pm.m_flags & PaintMarkFlags.UseXData) != 0 || !this.m_bSpline) && nSegments > 1)
			{
				for (i = 0; i < nSegments; i++)
				{
					next = point + pm.m_pointSign;
					if (!this.PaintSegment(pm, index, 1, point))
					{
						pm.m_currentPoint = next;
						return false;
					}
					index++;
					point = next;
				}
				return true;
			}

			if (this.m_bSpline)
			{
				// An OutOfMemoryException from the drawing calls is swallowed, so that run is
				// simply left undrawn.
				try
				{
					if (pm.m_attributesThis.gallery == Gallery.CurveArea)
					{
						Point[] apt = new Point[4];
						GraphicsPath path = new GraphicsPath();

						if (nSegments > 1 || nSegments < this.m_apt.Length)
							path.AddCurve(this.m_apt, index, nSegments, this.m_tensile);
						else
							path.AddLine(this.m_apt[index], this.m_apt[index + nSegments]);

						// Closes the shape: down to the zero line under the last point, across to
						// under the first point, and back up to the first point.
						apt[0] = this.m_apt[index + nSegments];
						apt[1] = new Point(this.m_apt[index + nSegments].X, pm.m_xyZero);
						apt[2] = new Point(this.m_apt[index].X, pm.m_xyZero);
						apt[3] = this.m_apt[index];
						path.AddLines(apt);
						pm.m_gx.FillPath(pm.m_brushFill, path);
						pm.m_gx.DrawPath(pm.m_penBorder, path);
						path.Dispose();

						if (pm.IsFlag(AttributesFlags.InternalBorder))
						{
							for (i = index; i < index + nSegments; i++)
								pm.m_gx.DrawLine(pm.m_penBorder, this.m_apt[i].X, this.m_apt[i].Y, this.m_apt[i].X, pm.m_xyZero);
						}
					}
					else if (this.m_bUsePath)
					{
						GraphicsPath curvePath = new GraphicsPath();
						curvePath.AddCurve(this.m_apt, index, nSegments, this.m_tensile);
						pm.m_gx.DrawPath(pm.m_penBorder, curvePath);
						curvePath.Dispose();
					}
					else
						pm.m_gx.DrawCurve(pm.m_penBorder, this.m_apt, index, nSegments, this.m_tensile);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			else
			{
				for (i = 0; i < nSegments; i++)
				{
					// Own spline path, one segment between consecutive slots per call.
					this.PaintSegmentPixels(pm, index, i, nSegments, this.m_apt[index].X, this.m_apt[index].Y, this.m_apt[index + 1].X, this.m_apt[index + 1].Y);
					index++;
				}
			}

			if (!pm.m_bDetecting || !pm.DetectCheck())
				return true;

			// Example: point 5 and count 3 give lastPoint 8 with sign +1, reporting 5; with sign
			// -1 lastPoint is 2 and 2 is reported.
			lastPoint = point + count * pm.m_pointSign;
			if (pm.m_pointSign > 0)
				pm.m_currentPoint = point;
			else
				pm.m_currentPoint = lastPoint;

			if ((pm.m_flags & PaintMarkFlags.UseXData) == 0 && nSegments != 1)
			{
				// For a run of several segments without X data, the point comes from the detected
				// x pixel through the axis, minus one, clamped into the run's range.
				pm.m_currentPoint = (int)pm.m_axisX.PixelToValue(pm.m_xDetect) - 1;
				if (point > lastPoint)
					PaintUtils.SwapInts(ref point, ref lastPoint);
				pm.m_currentPoint = Math.Max(pm.m_currentPoint, point);
				pm.m_currentPoint = Math.Min(pm.m_currentPoint, lastPoint);
			}
			return false;
		}

		// adds up to m_nPoints visible neighbor points used to shape the curve ends
		int AddNeighborPoints(PaintMarkBase pm, int point, int index, int direction)
		{
			double value;
			int count = 0;

			while (count < this.m_nPoints)
			{
				// Hidden values are skipped without counting, so the loop may scan past several
				// points; it stops at the series bounds. Slots are written outward from index,
				// e.g. 1 then 0 for direction -1 from slot 2.
				point += direction * pm.m_pointSign;
				if (point < 0 || point >= pm.m_scaleInfo.m_pointCount)
					break;

				value = pm.m_scaleInfo.m_data.Y[pm.m_currentSeries, point];
				if (DataValues.IsHiddenValue(value))
					continue;

				index += direction;
				this.m_apt[index].Y = pm.m_axisY.ValueToPixel(pm.m_scaleInfo, value);
				this.m_apt[index].X = pm.GetMarkerPos(pm.m_currentSeries, point, out value);
				count++;
			}

			return count;
		}

		bool AddSegment(PaintMarkBase pm, bool closed)
		{
			// A run needs at least two slots. Example: m_ccPrev 4 and m_cc 5 give false and
			// nothing is recorded; true tells the caller to start a new run.
			if (Math.Abs(this.m_cc - this.m_ccPrev) <= 1)
				return false;

			if (this.m_ccPrev != this.m_cc)
			{
				this.m_alPath.Add(closed ? 1 : 0);
				this.m_alPath.Add(this.m_iLastPoint);
				this.m_alPath.Add(this.m_ccPrev);
				this.m_alPath.Add(this.m_cc);
			}
			return true;
		}

		void CloseCurve(PaintMarkBase pm)
		{
			// The neighbor slots hold real off-range data so the curve ends bend toward it, since
			// GDI+ curves drawn with an offset take their tangents from the adjacent array points
			// and SetupSpline also spans them.
			int first = this.m_nPoints;
			int before = this.AddNeighborPoints(pm, pm.m_firstPoint, this.m_nPoints, -1);
			// Example: m_nPoints 2 and before 1 give i = 1, so slot 0 copies slot 1; with before
			// 0, slots 0 and 1 copy slot 2.
			int i = first - before;
			Point pt = this.m_apt[i];

			// pad the unused head of the array with the first point
			i--;
			while (i >= 0)
			{
				this.m_apt[i] = pt;
				i--;
			}

			// pad the unused tail of the array with the last point
			int after = this.AddNeighborPoints(pm, pm.m_lastPoint, this.m_iLastIndex, 1);
			// Example: m_iLastIndex 9 and after 2 fill slots 10 and 11, and every slot from 12 on
			// copies slot 11.
			i = this.m_iLastIndex + after;
			if (i < this.m_apt.Length)
			{
				pt = this.m_apt[i];
				i++;
				while (i < this.m_apt.Length)
				{
					this.m_apt[i] = pt;
					i++;
				}
			}

			// The spline is solved only when the own interpolator draws the curve.
			if (!this.m_bSpline)
				this.SetupSpline(pm, first - before, this.m_iLastIndex + after);

			this.m_arnPoints = (int[])this.m_alPath.ToArray(typeof(int));
		}

		/// <summary>
		/// from and to are offsets into m_arnPoints in steps of four; to is clamped to the array
		/// length.
		/// </summary>
		void PaintSegments(PaintMarkBase pm, int from, int to)
		{
			int point, startIndex, endIndex, size;

			if (pm.m_regionClip != null)
				pm.m_gx.Clip = pm.m_regionClip;

			to = Math.Min(this.m_arnPoints.Length, to);
			for (int loop = from; loop < to; )
			{
				loop++; // closed flag
				point = this.m_arnPoints[loop++];
				startIndex = this.m_arnPoints[loop++];
				endIndex = this.m_arnPoints[loop++];
				// n points give n - 1 segments. Example: slots 2 to 6 hold points 2 to 5, so size
				// is 3.
				size = Math.Abs(endIndex - startIndex) - 1;

				// Painting stops at the first hit while detecting.
				if (size >= 1 && !this.PaintSegment(pm, startIndex, size, point))
					break;
			}

			if (pm.m_regionClip != null)
				pm.m_gx.Clip = pm.m_regionFull;
		}

#region Spline Interpolator

		/// <summary>
		/// The x gap between a slot and the next; it can be zero or negative.
		/// </summary>
		private double GetInterval(int index)
		{
			return this.m_apt[index + 1].X - this.m_apt[index].X;
		}

        /// <summary>
        /// Computes natural cubic spline second derivatives over slots start to stop with a
        /// tridiagonal solve: forward elimination, then back substitution.
        /// </summary>
        private void SetupSpline(PaintMarkBase pm, int start, int stop)
        {
            int i;
            double h1, h0;

            for (i = start + 1; i < stop; i++)
            {
                // Zero diagonals and intervals are replaced by 1 so no division by zero occurs.
                m_diag[i] = 2 * (m_apt[i + 1].X - m_apt[i - 1].X);
                if (m_diag[i] == 0)
                    m_diag[i] = 1;
            }

            for (i = start + 1; i < stop; i++)
            {
                h1 = GetInterval(i);
                if (h1 == 0)
                    h1 = 1;
                h0 = GetInterval(i - 1);
                if (h0 == 0)
                    h0 = 1;
                m_rhs[i] = 6 * ((m_apt[i + 1].Y - m_apt[i].Y) / h1 - (m_apt[i].Y - m_apt[i - 1].Y) / h0);
            }

            // Natural ends: zero curvature at both boundary slots.
            m_deriv2[start] = 0;
            m_deriv2[stop] = 0;

            // Forward elimination removes the sub-diagonal entry of each row.
            for (i = start + 1; i < stop - 1; i++)
            {
                m_rhs[i + 1] -= m_rhs[i] * GetInterval(i) / m_diag[i];
                m_diag[i + 1] -= GetInterval(i) * GetInterval(i) / m_diag[i];
            }

            // Back substitution fills m_deriv2 from right to left.
            for (i = stop - 1; i > start; i--)
                m_deriv2[i] = (m_rhs[i] - GetInterval(i) * m_deriv2[i + 1]) / m_diag[i];
        }

        /// <summary>
        /// Cubic basis term, zero at 0 and 1 so the curve passes through the points. Example:
        /// SX(0.5) = 0.125 - 0.5 = -0.375.
        /// </summary>
        private static double SX(double b)
        {
            return b * b * b - b;
        }

        /// <summary>
        /// Linear interpolation plus a curvature term. Example: t = 0.5 and both second derivatives
        /// M give yCurve = h * h * (-0.75 M) / 6 = -h * h * M / 8.
        /// </summary>
        private int GetSplineY(int x, int i, PaintMarkBase pm)
        {
            double  t,
                    yLinear,
                    yCurve,
                    interval;

            interval = GetInterval(i);
            if (interval == 0)
                interval = 1;

            t = (x - m_apt[i].X) / interval;
            yLinear = t * m_apt[i + 1].Y + (1 - t) * m_apt[i].Y;
            yCurve = GetInterval(i) * GetInterval(i) * (SX(t) * m_deriv2[i + 1] + SX(1 - t) * m_deriv2[i]) / 6;

            return (int)(yLinear + yCurve);
        }
#endregion

        // paints one curve segment evaluating the spline pixel by pixel
        void PaintSegmentPixels(PaintMarkBase pm, int index, int step, int steps, int x1, int y1, int x2, int y2)
        {
            int xPix, yPix = 0, zStart, zEnd;
            IGraphicsEx gx;
            IEngine3D engine;
            int edgeX;
            Face faces, edgeFace, face;
            Point3D pos0 = new Point3D(), pos1 = new Point3D(), hidden;
            bool bOutside;
            int clipX, clipY;
            bool bPrevClipped, bClipped;
            int lastX, lastY;
            SmoothFlags smooth;

            // segment is completely outside of the plot area
            if (x1 * pm.m_scaleInfo.m_xSign < pm.m_minXPix * pm.m_scaleInfo.m_xSign && x2 * pm.m_scaleInfo.m_xSign < pm.m_minXPix * pm.m_scaleInfo.m_xSign)
                return;
            // Multiplying by m_xSign flips the comparisons for a reversed axis; the check above
            // drops segments left of the plot, this one segments right of it.
            if (x1 * pm.m_scaleInfo.m_xSign > pm.m_maxXPix * pm.m_scaleInfo.m_xSign && x2 * pm.m_scaleInfo.m_xSign > pm.m_maxXPix * pm.m_scaleInfo.m_xSign)
                return;

            zEnd = zStart = pm.m_p3DMarker.z;
            // The visibility test of a point at z -100 decides which end of the depth range faces
            // front, swapping zStart and zEnd.
            if (pm.m_engine3D.IsVisible(0, 0, -100, out hidden))
                zEnd += pm.m_zWidth;
            else
                zStart += pm.m_zWidth;

            gx = pm.m_gx;

            if (pm.IsFlag(AttributesFlags.Show3D))
            {
                engine = pm.m_engine3D;
                edgeX = pm.m_bDetecting ? x1 : x2;

                // 3D trapezoids are built left to right, so reversed ends are swapped; the cap
                // face flips with direction and detection, is kept only on the last step of the
                // run, and only for curve areas.
                if (x1 <= x2)
                    edgeFace = pm.m_bDetecting ? FaceStartCap : FaceEndCap;
                else
                {
                    PaintUtils.SwapInts(ref x1, ref x2);
                    PaintUtils.SwapInts(ref y1, ref y2);
                    edgeFace = pm.m_bDetecting ? FaceEndCap : FaceStartCap;
                }

                if (step != steps - 1)
                    edgeFace = 0;

                if (pm.m_attributesThis.gallery == Gallery.CurveArea)
                    faces = Face.Front | Face.Back | Face.Top | Face.Bottom | Face.NoSideBorders;
                else
                {
                    faces = Face.Top | Face.Bottom | Face.NoSideBorders;
                    edgeFace = 0;
                }

                pos0.z = zStart;
                pos1.z = zEnd;
                yPix = y1;
                bOutside = false;
                xPix = x1;

                // Steps of at most 6 pixels, the last one cut at x2; each step is a trapezoid
                // between the previous and the new spline y.
                while (xPix < x2)
                {
                    pos0.x = xPix;
                    pos0.y = yPix;
                    xPix += 6;
                    xPix = Math.Min(xPix, x2);
                    pos1.x = xPix;
                    yPix = GetSplineY(xPix, index, pm);

                    if (pm.m_attributesThis.gallery == Gallery.CurveArea)
                    {
                        // Inside the plot y lies between m_maxYPix and m_minYPix, m_minYPix being
                        // the larger; the area runs from the clamped curve down to the zero line.
                        yPix = Math.Min(yPix, pm.m_minYPix);
                        yPix = Math.Max(yPix, pm.m_maxYPix);
                        pos0.y = Math.Min(pos0.y, pm.m_minYPix);
                        pos0.y = Math.Max(pos0.y, pm.m_maxYPix);
                        pos1.y = pm.m_xyZero;
                        face = faces;
                        if (pos0.x == edgeX || pos1.x == edgeX)
                            face |= edgeFace;

                        engine.Trapezoid(gx, pos0, pos1, pm.m_brushFill, pm.m_penBorder, (pm.m_clippedFlags != 0) ? pm.m_brushClipped : null, face, Flag3D.None, 0, yPix - pos0.y);
                        continue;
                    }

                    pos1.y = yPix;
                    if (!bOutside && yPix <= pm.m_minYPix && yPix >= pm.m_maxYPix)
                    {
                        engine.Trapezoid(gx, pos0, pos1, pm.m_brushFill, pm.m_penBorder, null, faces, Flag3D.None, pos0.y - pos1.y, pos1.y - pos0.y);
                        continue;
                    }

                    // A flat step needs no clipping, and skipping it avoids a zero divisor below.
                    if (yPix == pos0.y)
                        continue;

                    // clip against the top or bottom of the plot area
                    pm.m_clippedFlags = Outside.Up;
                    // The x where the chord reaches the m_minYPix edge; if outside this step, the
                    // m_maxYPix edge is tried, and if neither falls in the step the step lies
                    // wholly outside.
                    clipX = (int)((double)((pm.m_minYPix - pos0.y) * (xPix - pos0.x)) / (double)(yPix - pos0.y) + pos0.x);
                    if (clipX < pos0.x || clipX > xPix)
                    {
                        clipX = (int)((double)((pm.m_maxYPix - pos0.y) * (xPix - pos0.x)) / (double)(yPix - pos0.y) + pos0.x);
                        if (clipX < pos0.x || clipX > xPix)
                        {
                            bOutside = true;
                            continue;
                        }
                        clipY = pm.m_maxYPix;
                    }
                    else
                        clipY = pm.m_minYPix;

                    // When re-entering the plot the step starts at the crossing; when leaving it
                    // ends there.
                    if (bOutside)
                    {
                        pos0.x = clipX;
                        pos0.y = clipY;
                    }
                    else
                    {
                        pos1.x = clipX;
                        pos1.y = clipY;
                    }

                    bOutside = yPix > pm.m_minYPix || yPix < pm.m_maxYPix;
                    engine.Trapezoid(gx, pos0, pos1, pm.m_brushFill, pm.m_penBorder, null, faces, Flag3D.None, pos0.y - pos1.y, pos1.y - pos0.y);
                }

                // Vertical edge at the left end, drawn for internal borders or for the run
                // starting at the first collected slot.
                if (pm.m_attributesThis.gallery == Gallery.CurveArea && (pm.IsFlag(AttributesFlags.InternalBorder) || index == m_nPoints))
                {
                    engine.MoveTo3D(gx, x1, pm.m_xyZero, zStart);
                    engine.LineTo3D(gx, pm.m_penBorder, x1, y1, zStart);
                    engine.LineTo3D(gx, pm.m_penBorder, x1, y1, zEnd);
                }
                return;
            }

            if (x1 > x2)
            {
                PaintUtils.SwapInts(ref x1, ref x2);
                PaintUtils.SwapInts(ref y1, ref y2);
            }

            // In 2D the x range is clamped to the plot and smoothing is off while drawing pixel
            // lines, restored afterwards.
            x1 = Math.Max(pm.m_minXPix, x1);
            x2 = Math.Min(pm.m_maxXPix, x2);
            bPrevClipped = bClipped = true;
            lastX = lastY = 0;
            smooth = gx.Smooth;
            gx.Smooth = 0;

            for (xPix = x1; xPix <= x2; xPix++)
            {
                if (xPix == x1)
                    yPix = y1;
                else if (xPix == x2)
                    yPix = y2;
                else
                    yPix = GetSplineY(xPix, index, pm);

                if (yPix > pm.m_minYPix || yPix < pm.m_maxYPix)
                {
                    yPix = Math.Min(yPix, pm.m_minYPix);
                    yPix = Math.Max(yPix, pm.m_maxYPix);
                    bClipped = true;
                    pm.m_clippedFlags = Outside.Up;
                }
                else
                    bClipped = false;

                if (xPix == x1)
                {
                    lastX = xPix;
                    lastY = yPix;
                }

                // Draws from the last kept pixel unless both this and the previous pixel were
                // clamped, so clamped stretches along the edge are not drawn.
                if (!bPrevClipped || !bClipped)
                {
                    gx.DrawLine(pm.m_penBorder, lastX, lastY, xPix, yPix);
                    lastX = xPix;
                    lastY = yPix;
                }

                if (pm.m_attributesThis.gallery == Gallery.CurveArea)
                    gx.FillRectangle(pm.m_brushFill, xPix, yPix, 1, pm.m_xyZero - yPix);

                bPrevClipped = bClipped;
            }

            gx.Smooth = smooth;

            if (pm.m_attributesThis.gallery != Gallery.CurveArea)
                return;

            gx.DrawLine(pm.m_penBorder, x1, pm.m_xyZero, x2, pm.m_xyZero);
            if (pm.m_currentPoint == pm.m_firstPoint + 1)
                gx.DrawLine(pm.m_penBorder, x1, pm.m_xyZero, x1, y1);
            // After the loop xPix is x2 + 1, so xPix - 1 is the right end.
            if (pm.m_currentPoint == pm.m_lastPoint || pm.IsFlag(AttributesFlags.InternalBorder))
                gx.DrawLine(pm.m_penBorder, xPix - 1, pm.m_xyZero, xPix - 1, yPix);
        }

		private void RequestRepaint()
		{
			// m_ambient stays null until SetAmbient is called.
			if (m_ambient != null)
				m_ambient.Repaint(RepaintSettings);
		}

		public override string ToString()
		{
			if (this.m_designString != null)
				return this.m_designString;
			return "Curve";
		}

		/// <summary>
		/// When false, the own spline interpolator draws the curve instead of GDI curve calls.
		/// </summary>
		[DefaultValue(true)]
		[EldevexDescription("Curve.Native")]
		[NotifyParentProperty(true)]
		public bool Native
		{
			get
			{
				return this.m_bNative;
			}
			set
			{
				this.m_bNative = value;
				this.RequestRepaint();
			}
		}

		/// <summary>
		/// Used only by the GDI curve calls; the own spline path does not read it.
		/// </summary>
		[EldevexDescription("Curve.Tension")]
		[DefaultValue(0.5f)]
		[NotifyParentProperty(true)]
		public float Tension
		{
			get
			{
				return this.m_tensile;
			}
			set
			{
				this.m_tensile = value;
				this.RequestRepaint();
			}
		}
	}
}
