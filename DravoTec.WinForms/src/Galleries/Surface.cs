/*
 * Renders a surface chart as coloured elevation bands and builds the matching legend. Paint runs
 * once per data point and keeps each series' last point in a per-series slot. From the second
 * series and second point on, it joins the current point, the stored point and the neighbouring
 * series into a quadrilateral cell. PaintSurface then cuts each cell into horizontal value bands
 * one increment tall, and each band gets its own colour. GetAxisIncr provides that increment to
 * painting, to the legend count and to the legend labels. The colour helpers either blend two
 * colours step by step or index a fixed palette.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms.Galleries
{
	/// <summary>
	/// Represents a surface plot gallery type.
	/// </summary>
	[DesignerSerializer("DravoTec.Designer.GalleryObjSerializer,DravoTec.Designer, Version=7.0.1500.0", typeof(CodeDomSerializer))]

	public sealed class Surface : IGalleryType, IRequiresAmbient, IPersistable, ILegendItemCollection
	{
		private IAmbient m_ambient;

		/// <summary>
		/// One slot per series plus one, holding the x pixel and the y pixel of the last point
		/// passed to Paint for that series; y is -1 when the point was not painted.
		/// </summary>
		private Point[] m_p3AxisMin;
		/// <summary>
		/// The y that the current series' slot held before the latest Paint call overwrote it;
		/// PaintSurface uses it as the back corner at the stored x.
		/// </summary>
		private int m_ztAxis;
		private ColorBlender m_blender;
		/// <summary>
		/// Number of colour bands between the minimum and maximum y, set on the first Paint call.
		/// </summary>
		private int m_steps;
		/// <summary>
		/// Clone of the border pen, used for grid or contour lines; it is disposed by Reset.
		/// </summary>
		private Pen m_penLine;
		private string m_descriptionText;

		/// <summary>
		/// Positive only when set through Step; zero or negative means automatic, and GetAxisIncr
		/// then caches the computed increment negated.
		/// </summary>
		private double m_defaultStep;
		private Color[] m_colors;
		private bool m_showContourLines;
		private bool m_showGridLines;

		#region Implement IRequiresAmbient

		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			this.m_ambient = ambient;
		}
		#endregion

		#region Implement IPersistable

		void IPersistable.Serialize (bool loading, IPersistBase io)
		{
			// Both flags default to false; Colors is cloned and skipped when empty.
			io.Serialize("ShowContourLines", ref m_showContourLines, false);
			io.Serialize("ShowGridLines", ref m_showGridLines, false);
			m_colors = (Color [])io.Serialize("Colors", m_colors, null, ObjFlags.CloneIt | ObjFlags.SkipIfEmpty);
		}
		#endregion

		#region Implement IGalleryType

		/// <summary>
		/// Disposes only the cloned line pen; Paint calls this after the last point of the last
		/// series.
		/// </summary>
		void IGalleryType.Reset()
		{
			if (m_penLine != null)
			{
				m_penLine.Dispose();
				m_penLine = null;
			}
		}

		int IGalleryType.GetNumSeries(		// defined as # of complete series controlled
						// by the gallery regardless the way
						// 	the user wants to cluster them.
			int galleryOption)
		{
			return 1;
		}

		GalleryProp IGalleryType.GetProperties (int galleryOption)
		{
			GalleryProp props = GalleryProp.MustCluster|GalleryProp.NoDetect|GalleryProp.XY|GalleryProp.Centered|GalleryProp.Axis|GalleryProp.NoMulti|GalleryProp.NoClip|GalleryProp.ConnectedZAxis|GalleryProp.CustomLegend;
			// Only option 10 permits 3D; every other option adds No3D.
			if (galleryOption != 10)
			{
				props |= GalleryProp.No3D;
			}
			return props;
		}

		object IGalleryType.GetAttr(int galleryOption, GalleryAttribute attribute, object input, PaintMarkBase paintObj)
		{
			switch (attribute)
			{
				case GalleryAttribute.DesignObject:
					return new SurfaceSampleGenerator();
				case GalleryAttribute.DesignString:
					// Stored so ToString can return it instead of the default name.
					m_descriptionText = input as string;
					return null;
				default:
					return null;
			}
		}

		void IGalleryType.Paint (
			int galleryOption,		// user-defined option (unknown to the framework),
						//	not using the same value as
						//	for requesting gallery properties.
			PaintMarkBase paintObj,
			out int width, out int height)		// default width and height of column/bar
	  {			
			int x = 0, y = 0;  //x/y value
			double minAxisIncr;  //axis increment in terms of y values
			if (paintObj.m_bFirst)
			{
				// Reallocated only when the series count changes, so stored points survive
				// repeated painting.
				if (m_p3AxisMin == null || m_p3AxisMin.Length != paintObj.m_scaleInfo.m_seriesCount + 1)
					m_p3AxisMin = new Point [paintObj.m_scaleInfo.m_seriesCount + 1];

				minAxisIncr = GetAxisIncr(paintObj.m_axisY, paintObj.m_minY, paintObj.m_maxY);
				// Band count rounded up: a range of 0 to 95 with an increment of 10 gives 10
				// bands.
				m_steps = (int)Math.Abs(Math.Ceiling((paintObj.m_maxY - paintObj.m_minY)/minAxisIncr));
			}

			if (paintObj.m_currentSeries == 0 && paintObj.m_currentPoint == paintObj.m_firstPoint)
			{
				// Colours and the line pen are prepared once per pass, at the first point of
				// series 0.
				SetColors(paintObj.m_attributesThis.color, paintObj.m_attributesThis.alternateColor, m_steps);

				if (ShowGridLines || ShowContourLines)
					m_penLine = (Pen) paintObj.m_penBorder.Clone();
				else
					m_penLine = null;
			}

			x = paintObj.m_p3DMarker.x;
			if (paintObj.m_bPaint)
				y = paintObj.m_xyValue;
			else
				y = -1;

			// A cell needs a previous point in this series and an adjacent series, so the first
			// series and the first point only store values.
			if (paintObj.m_bPaint && paintObj.m_currentSeries != paintObj.m_firstSeries && paintObj.m_currentPoint != paintObj.m_firstPoint)
			{
				int seriesStep = (paintObj.m_lastSeries < paintObj.m_firstSeries) ? -1 : +1;
				PaintSurface(paintObj, x, m_p3AxisMin[paintObj.m_currentSeries].X, y, m_p3AxisMin[paintObj.m_currentSeries].Y, m_ztAxis, m_p3AxisMin[paintObj.m_currentSeries - seriesStep].Y);
			}

			//Store current x and y
			m_ztAxis = m_p3AxisMin[paintObj.m_currentSeries].Y;
			m_p3AxisMin[paintObj.m_currentSeries].X = x;
			m_p3AxisMin[paintObj.m_currentSeries].Y = y;

			width = 1;		//Thin
			height = 0;

			if (paintObj.m_currentSeries == paintObj.m_lastSeries && paintObj.m_currentPoint == paintObj.m_lastPoint)
			{
				((IGalleryType)this).Reset();
			}
		}

		/// <summary>
		/// Takes the current point (x1, ytAxis1), the stored point (x2, ytAxis2), the back y at x2
		/// (ztAxis) and the neighbouring series' y at x1 (yMin), and fills the cell band by band.
		/// </summary>
		private void PaintSurface(PaintMarkBase paintObj, int x1, int x2, int ytAxis1, int ytAxis2, int ztAxis, int yMin)
		{
			if (ytAxis1 == -1 || ytAxis2 == -1 || ztAxis == -1 || yMin == -1)
				return;

			IEngine3D engine3D = paintObj.m_engine3D;  //3D Engine used for painting
			Point3D[] polyOutline = new Point3D[4];  //bounding polygon of the cell
			Point3D[] pBorder = new Point3D[8]; 	//outline of the cell clipped to the current band

			int seriesStep = (paintObj.m_lastSeries < paintObj.m_firstSeries) ? -1 : +1;
			// Depth is interpolated by series index, and zBack lies one series slice further along
			// seriesStep.
			int zFront = paintObj.m_p3DMarker.z + PaintUtils.MultiplyDivide(paintObj.m_zDist, paintObj.m_currentSeries, paintObj.m_scaleInfo.m_seriesCount);
			int zBack = zFront - seriesStep * (paintObj.m_zDist / paintObj.m_scaleInfo.m_seriesCount + 1);

			polyOutline[0].x = x2;
			polyOutline[0].y = ytAxis2;
			polyOutline[0].z = zFront;
			polyOutline[1].x = x2;
			polyOutline[1].y = ztAxis;
			polyOutline[1].z = zBack;
			polyOutline[2].x = x1;
			polyOutline[2].y = yMin;
			polyOutline[2].z = zBack;
			polyOutline[3].x = x1;
			polyOutline[3].y = ytAxis1;
			polyOutline[3].z = zFront;

			// opposite corners both above or both below the other two: paint as two triangles
			bool flipped = (polyOutline[0].y > polyOutline[1].y && polyOutline[0].y > polyOutline[3].y && polyOutline[2].y > polyOutline[1].y && polyOutline[2].y > polyOutline[3].y)
				|| (polyOutline[0].y < polyOutline[1].y && polyOutline[0].y < polyOutline[3].y && polyOutline[2].y < polyOutline[1].y && polyOutline[2].y < polyOutline[3].y);

			Axis axisY=paintObj.m_axisY;
			Brush brushBar;
			Pen penBorder;
			Pen penLine;
			double minY = paintObj.m_minY;
			double maxY = paintObj.m_maxY;

			double gapAxis = GetAxisIncr(axisY, minY, maxY);
			int axisMin = paintObj.m_minYPix;		// pixel
			double axisMinDec = minY;				// decimal

			StartColors();

			for (int c = 0 ; c < m_steps ; c++)
			{
				//create color
				Color color = GetColor(c);
				brushBar = new SolidBrush(color);

				//create pens
				if (ShowGridLines) 
					penBorder = m_penLine;
				else 
					penBorder = new Pen(brushBar);

				if (ShowContourLines && !ShowGridLines)
					penLine = m_penLine;
				else
					penLine = null;

				// Each pass raises the upper value by one increment and caps it at maxY, so the
				// last band may be thinner.
				axisMinDec += gapAxis;
				if (axisMinDec > maxY)
					axisMinDec = maxY;

				// The band spans from one pixel past the previous upper bound to the new one; with
				// minY 0 and an increment of 10, band 0 covers values 0 to 10.
				int axisPrev = axisMin + 1;
				axisMin = axisY.ValueToPixel(paintObj.m_scaleInfo, axisMinDec);

				int pointCount;		//returned number of points in polygon
				if (flipped)
				{
					// Corner 1 is restored on every pass because the second triangle below
					// replaces it.
					polyOutline[1].x = x2;
					polyOutline[1].y = ztAxis;
					polyOutline[1].z = zBack;
					pointCount = Chart3DRenderer.ClipPolygon(polyOutline, pBorder, axisMin, axisPrev, 3);
					if (pointCount != 0)
					{
						engine3D.Polygon3D(paintObj.m_gx, pBorder, pointCount, brushBar, penBorder);
						DrawLines(paintObj.m_gx, engine3D, pBorder, pointCount, axisPrev, penLine);
					}

					// Putting corner 3 into slot 1 turns the first three points into the other
					// triangle (0, 3, 2).
					polyOutline[1].x = x1;
					polyOutline[1].y = ytAxis1;
					polyOutline[1].z = zFront;
					pointCount = Chart3DRenderer.ClipPolygon(polyOutline, pBorder, axisMin, axisPrev, 3);
					if (pointCount != 0)
					{
						engine3D.Polygon3D(paintObj.m_gx, pBorder, pointCount, brushBar, penBorder);
						DrawLines(paintObj.m_gx, engine3D, pBorder, pointCount, axisPrev, penLine);
					}
				}
				else
				{
					pointCount = Chart3DRenderer.ClipPolygon(polyOutline, pBorder, axisMin, axisPrev, 4);
					if (pointCount != 0)
					{
						engine3D.Polygon3D(paintObj.m_gx, pBorder, pointCount, brushBar, penBorder);
						DrawLines(paintObj.m_gx, engine3D, pBorder, pointCount, axisPrev, penLine);
					}
				}

				brushBar.Dispose();
				// The shared m_penLine is disposed by Reset, so only the per-band pen is disposed
				// here.
				if (!ShowGridLines)
					penBorder.Dispose();
			}
		}

		/// <summary>
		/// Draws only the clipped edges whose two ends both lie on the row passed as axisMin
		/// (callers pass the band's lower row), which gives contour lines; the modulo closes the
		/// polygon with its last edge.
		/// </summary>
		private void DrawLines(IGraphicsEx graphics, IEngine3D engine3D, Point3D[] pBorder, int pointCount, int axisMin, Pen penBorder)
		{
			if (!ShowContourLines || ShowGridLines) return;
			for (int i = 0 ; i < pointCount ; i++)
			{
				int index = (i + 1) % pointCount;
				if (pBorder[index].y != pBorder[i].y || pBorder[i].y != axisMin) continue;
				engine3D.DrawLine(graphics, penBorder, pBorder[index].x, pBorder[index].y, pBorder[index].z, pBorder[i].x, pBorder[i].y, pBorder[i].z);
			}
		}

		private bool UseColorBlender 
		{
			get 
			{ 
				// An empty or null palette switches to blending between two colours.
				return m_colors == null || m_colors.Length == 0; 
			}
		}

		private void SetColors(Color ambient, Color diffuse, int steps)
		{
			if (UseColorBlender)
			{
				// When no second colour is given, one is derived from the first with
				// AdjustColorContrast.
				if (diffuse.IsEmpty) 
					diffuse = PaintUtils.AdjustColorContrast(ambient, 0f);
				m_blender = new ColorBlender(ambient, diffuse, steps);
			}
		}

		private void StartColors()
		{
			// Restarted for every cell so that band c gets the same colour in each cell.
			if (UseColorBlender)
				m_blender.StartBlending();
		}
		#region Get next color

		/// <summary>
		/// In blender mode the index is ignored and colours come in call order; otherwise the index
		/// wraps around the palette, and an empty entry falls back to the ambient default colour.
		/// </summary>
		private Color GetColor(int currentSeries)
		{
			Color color;
			if (UseColorBlender)
				return m_blender.NextColor();
			else
				color = m_colors[currentSeries%m_colors.Length];
			if (color.IsEmpty)
				color = m_ambient.GetDefaultSeriesColor(currentSeries%m_colors.Length);
			return color;
		}

		#endregion

		private double GetAxisIncr(Axis axisY, double minY, double maxY)
		{
			if (m_defaultStep <= 0)
			{
				// A negated axis step is cached; if the axis step is not positive, one tenth of
				// the range is used instead, so 0 to 200 gives 20.
				m_defaultStep = -axisY.CurrentStep;
				if (m_defaultStep >= 0)
					m_defaultStep = -Math.Abs((maxY - minY) / 10);
			}
			return Math.Abs(m_defaultStep);
		}

		#endregion
		#region Implement ILegendItemCollection interface

		bool ILegendItemCollection.ShowInLegend
		{
			get
			{
				// Shown only when this instance is the chart's global gallery.
				return m_ambient != null && (object) m_ambient.GlobalAttributes.galleryType == this;
			}
		}

		int ILegendItemCollection.CountVisible()
		{
			Axis axisY = m_ambient.GlobalAttributes.axisY;
			double dmin, dmax;
			axisY.GetValueRange(out dmin, out dmax, true);
			double axisIncr = GetAxisIncr(axisY, dmin, dmax);
			// One legend item per band over the axis Min to Max.
			return (int) Math.Ceiling((axisY.Max - axisY.Min) / axisIncr);
		}

		bool ILegendItemCollection.HasKeyLegends
		{
			get
			{
				return false;
			}
		}

		bool ILegendItemCollection.DrawLine(PaintMarkBase paintObj)
		{
			return false;
		}

		// This method is called just before getting into the loop
		// that iterates through single items (outcomes, clusters or series).
		void ILegendItemCollection.BeforeLoop(
			PaintMarkBase paintObj, 
			bool descending,
			bool outcomesMode,	// whether the legend is doing outcomes or not.
			ref bool fillBackground)
		{
			int catCount = ((ILegendItemCollection)this).CountVisible();
			fillBackground = true;
			// Legend items are the bands, iterated from the top band down unless descending is
			// set.
			paintObj.m_firstSeries = catCount - 1;
			paintObj.m_lastSeries = 0;

			if (descending)
			{
				PaintUtils.SwapInts(ref paintObj.m_firstSeries, ref paintObj.m_lastSeries);
			}
			if (descending)
			{
				paintObj.m_seriesSign = 1;
			}
			else
			{
				paintObj.m_seriesSign = -1;
			}
			// Starts one step before the first item because NextItem advances before it reads.
			paintObj.m_currentSeries = paintObj.m_firstSeries - paintObj.m_seriesSign;
			paintObj.SelectSeries(0);

			// The blend direction is swapped along with the iteration order, since blender colours
			// are handed out in call order.
			if (descending)
			{
				SetColors(paintObj.m_attributesThis.color, paintObj.m_attributesThis.alternateColor, catCount);
			}
			else 
			{
				SetColors(paintObj.m_attributesThis.alternateColor, paintObj.m_attributesThis.color, catCount);
			}
		}

		void ILegendItemCollection.AfterLoop(PaintMarkBase paintObj)
		{
		}

		bool ILegendItemCollection.NextItem(
			PaintMarkBase paintObj, 
			bool outcomesMode, 
			out string primaryText, 
			out string secondaryText, 
			out ILegendBoxItem labelsItem, 
			out int index)
		{
			primaryText = secondaryText = null;
			labelsItem = null;
			index = -1;

			// Stops after the last series has been returned.
			if (paintObj.m_currentSeries == paintObj.m_lastSeries) 
				return false;

			paintObj.m_currentSeries += paintObj.m_seriesSign;
			index = paintObj.m_currentSeries;

			Axis axisY = paintObj.m_axisY;
			double axisIncr = GetAxisIncr(axisY, paintObj.m_minY, paintObj.m_maxY);
			ValueFormat format = axisY.GetActiveFormat();
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			// Both bounds are padded to the width of the longer formatted axis limit, so Min 0,
			// Max 100, increment 10 and index 3 give " 30 -  40".
			int maxLength = Math.Max(format.FormatNumber(axisY.Max).Length, format.FormatNumber(axisY.Min).Length);
			double yValue = axisY.Min + axisIncr * paintObj.m_currentSeries;
			string operand = format.FormatNumber(yValue);
			operand = operand.PadLeft(maxLength, ' ');
			buffer.Append(operand);
			buffer.Append(" - ");
			yValue = axisY.Min + axisIncr * (paintObj.m_currentSeries + 1);
			operand = format.FormatNumber(yValue);
			operand = operand.PadLeft(maxLength, ' ');
			buffer.Append(operand);
			secondaryText = buffer.ToString();

			paintObj.m_attributesThis.markerShape = MarkerShape.None;
			paintObj.m_attributesThis.color = GetColor(paintObj.m_currentSeries);
			paintObj.CreateGDIObjects(true);

			return true;
		}

		Size ILegendItemCollection.GetTextExtent(IGraphicsEx graphics, Font font, out bool sizeConstant, out Size scale)
		{
			scale = Size.Empty;
			Axis axisY = m_ambient.GlobalAttributes.axisY;
			ValueFormat axisFormat = axisY.GetActiveFormat();
			int maxLength =  Math.Max(axisFormat.FormatNumber(axisY.Max).Length, axisFormat.FormatNumber(axisY.Min).Length);
			// A constant size is estimated from a string of nines twice the limit width plus the
			// separator; a width of 3 gives "999999 - ".
			string description = String.Empty.PadLeft(maxLength * 2, '9');
			description += " - ";
			sizeConstant = true;
			return graphics.MeasureString(description, font).ToSize();
		}

		bool ILegendItemCollection.GetHighlightArgs(Chart sender, int index, HighlightEventArgs args)
		{
			return false;
		}

		ILabelCollection ILegendItemCollection.Labels
		{
			get
			{
				return (ILabelCollection) null;
			}
		}

		#endregion
		#region Repaint members
		private void Repaint()
		{
			Repaint(RepaintFlags.RescaleAndReDisplay);
		}

		private void Repaint(RepaintFlags flags)
		{
			// Without an ambient nothing is repainted; UpdateObject is always added.
			if (m_ambient != null)
			{
				m_ambient.Repaint(flags| RepaintFlags.UpdateObject);
			}
		}
		#endregion
		/// <summary>
		/// Returns description of this gallery.
		/// </summary>
		public override string ToString()
		{
			if (m_descriptionText != null) 
				return m_descriptionText;
			else
				return "Surface";
		}

		/// <summary>
		/// Gets or sets a value indicating whether contour lines are drawn between the color bands.
		/// </summary>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[EldevexDescription("Surface.ShowContourLines")]
		public bool ShowContourLines
		{
			get
			{
				return m_showContourLines;
			}
			set
			{
				m_showContourLines = value;
				Repaint();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether grid lines are drawn around the surface cells.
		/// </summary>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[EldevexDescription("Surface.ShowGridLines")]
		public bool ShowGridLines
		{
			get
			{
				return m_showGridLines;
			}
			set
			{
				m_showGridLines = value;
				Repaint();
			}
		}

		/// <summary>
		/// Gets or sets the colors used for the color bands of this gallery.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(null)]
		public Color[] Colors 
		{
			get 
			{ 
				return m_colors;
			}
			set 
			{ 
				if (value == null)
					m_colors = null;
				else
				{
					// The incoming array is copied, so later changes to the caller's array are not
					// seen.
					m_colors = new Color [value.Length];
					value.CopyTo(m_colors, 0);
				}
				Repaint(RepaintFlags.ModifyAttributes|RepaintFlags.RescaleAndReDisplay);

			}
		}

		/// <summary>
		/// Gets or sets the value of a single step in this gallery.
		/// </summary>
		[NotifyParentProperty(true)]
		[EldevexDescription("Surface.Step")]
		public double Step
		{
			get 
			{
				// Automatic increments are stored negative, so they read back as 0.
				if (m_defaultStep >= 0) return m_defaultStep;
			return 0d;
			}
			set
			{
				m_defaultStep = value;
				Repaint(RepaintFlags.ModifyAttributes|RepaintFlags.RescaleAndReDisplay);

			}
		}

		/// <summary>
		/// This method is called by serializer and indicates whether
		/// the Step property must be serialized or not. Do NOT use this method
		/// in your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStep() 
		{
			// Only a value set by the user (positive) is serialized.
			return m_defaultStep > 0;
		}

	}
}
