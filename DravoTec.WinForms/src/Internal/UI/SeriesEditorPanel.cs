/*
 * Implements the Series tab of the chart options dialog, which edits one series or all series:
 * gallery type, fill scheme and colours, marker, bar shape, and border or line pen. LoadFrom picks
 * the target, either one series (index ≥ 0) or chart.AllSeries (index -1), and must run before the
 * page is first shown. On first display CreateControls builds the controls and LoadValues copies
 * the attributes into the controls and into working fields. Event handlers update those fields,
 * repaint the owner-drawn previews and refresh enabled and visible state. Reset writes everything
 * back, drops per-series values equal to the global ones and repaints the chart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Resources;
using DravoTec.WinForms;
using DravoTec.WinForms.Adornments;

namespace DravoTec.WinForms.Internal.UI
{
	internal sealed class SeriesEditorPanel: BaseTabPage
	{
		private GroupBox groupBorder;
		private GroupBox groupMarker;
		private CheckBox checkPointLabels;
		private Label labelMarkerShape;
		private GroupBox groupFill;
		private Label labelFillColor;
		private CheckBox checkUseBorderForLines;
		private Label labelSeries;
		private ComboBox comboBorderStyle;
		private Label labelBorderWeight;
		private ComboBox comboBorderWeight;
		private Label labelMarkerSize;
		private Label labelBorderStyle;
		private Label labelBorderColor;
		private Label labelGallery;
		private Label labelScheme;
		private Label labelPattern;
		private Label labelAlternateColor;
		private Label labelBorderEffect;
		private ComboBox comboMarkerShape;
		private ComboBox comboPattern;
		private ComboBox comboBorderEffect;
		private NumericUpDown numericMarkerSize;
		private CheckBox checkBorder;
		private RadioButton radioSquare;
		private RadioButton radioCylinder;
		private RadioButton radioCone;
		private Label labelGapWidth;
		private NumericUpDown numericGapWidth;
		private GroupBox groupBar;
		private CommandPickerControl pickerAlternateColor;
		private CommandPickerControl pickerFillColor;
		private CommandPickerControl pickerBorderColor;
		private CommandComboBox comboGallery;
		private CommandComboBox comboScheme;
		private System.Resources.ResourceSet resources;
		private Chart chart;
		private IAmbient chartAmbient;
		private SeriesAttributes series;
		/// <summary>
		/// -1 means the page edits chart.AllSeries; a non-negative value is the series number used
		/// to fetch chart.Series when applying.
		/// </summary>
		private int seriesIndex;
		/// <summary>
		/// Translucent selection background for owner-drawn combo items; created once in
		/// CreateControls and disposed with the handle.
		/// </summary>
		private Brush highlightBrush;
		private Gallery gallery;
		private bool oneSeries;
		private BarShape barShape;
		/// <summary>
		/// Flag set for the currently chosen gallery, refreshed by UpdateGalleryProperties and
		/// tested for NeedPen, Marker, Cylinder and OneSeries.
		/// </summary>
		private GalleryProp _galleryProp = 0;
		/// <summary>
		/// fillMode, the three colours and borderEffect are working copies changed by the handlers;
		/// they reach the series only in Reset.
		/// </summary>
		private FillMode fillMode;
		private Color fillColor = Color.Empty;
		private Color alternateColor;
		private Color borderColor;
		private BorderEffect borderEffect;
	
		public SeriesEditorPanel(System.Resources.ResourceSet r) 
		{
			resources = r;
		}

		public override void LoadFrom(Object ambient, IUIObject obj, OptionsDialog dialog) 
		{
			// The cast throws InvalidCastException if the ambient object is not a Chart.
			chart = (Chart) ambient;
			chartAmbient = chart;
			Text = chartAmbient.GetStringFromTable("Series");
			PointTrackElement pc = obj as PointTrackElement;
			if (pc != null) 
			{
				// With the multi flag set, the chart's own series object is edited in place;
				// otherwise a new SeriesAttributes for that index is built from the chart.
				series = chart.HasMultiFlag() ? chart.Series[pc.SeriesIndex()] : new SeriesAttributes((IAmbient) chart, pc.SeriesIndex());
				seriesIndex = pc.SeriesIndex();
			} 
			else 
			{
				SeriesAttributes lc = obj as SeriesAttributes;
				if (lc != null) 
				{
					series = lc;
					seriesIndex = lc.Series;
				} 
				else 
				{
					// Any other object, including null, selects all series, marked by index -1.
					series = chart.AllSeries;
					seriesIndex = -1;
				}
			}
		}

		public override bool AllowClose() { return true; }

		protected override void OnVisibleChanged(EventArgs ev) 
		{
			// Controls are built on the first display only, because CreateControls adds children
			// and later visibility changes see a non-zero count.
			if(Visible && Controls.Count == 0) CreateControls();
		}

		protected override void OnHandleDestroyed(EventArgs e) 
		{
			base.OnHandleDestroyed (e);
			if (highlightBrush != null)
				highlightBrush.Dispose ();
		}

		private void CreateControls() 
		{
			if (highlightBrush == null)
				highlightBrush = new SolidBrush (Color.FromArgb (0x40, SystemColors.Highlight.R, SystemColors.Highlight.G, SystemColors.Highlight.B));

			SuspendLayout();
			ResourceLoader loader = new ResourceLoader(resources, typeof(SeriesEditorPanel));
			CommandCollection co = chart.Commands;

			labelBorderColor = OptionsDialog.CreateLabel(loader, "lbBorderColor");
			checkUseBorderForLines = OptionsDialog.CreateCheckBox(loader, "checkUseBorderForLines");
			labelFillColor = OptionsDialog.CreateLabel(loader, "lbFillColor");
			// The picker starts from the series colour packed as an ARGB integer;
			// OnFillColorChanged reads it back with Color.FromArgb.
			pickerFillColor = OptionsDialog.CreateCommandControl(loader, "cbFillColor", co, 19, series.Color.ToArgb());
			checkPointLabels = OptionsDialog.CreateCheckBox(loader, "checkPointLabels");
			numericMarkerSize = OptionsDialog.CreateNumericUpDown(loader, "udMarkerSize");
			labelMarkerSize = OptionsDialog.CreateLabel(loader, "lbMarkerSize");
			comboMarkerShape = OptionsDialog.CreateComboBox(loader, "cbMarkerShape");
			labelMarkerShape = OptionsDialog.CreateLabel(loader, "lbMarkerShape");
			labelGallery = OptionsDialog.CreateLabel(loader, "lbGallery");

			comboGallery = OptionsDialog.CreateCommandComboBox(loader, "cbGallery", co, 27, 41, -1);
			comboBorderStyle = OptionsDialog.CreateComboBox(loader, "cbBorderStyle");
			pickerBorderColor = OptionsDialog.CreateCommandControl(loader, "cbBorderColor", co, 19, series.Border.Color.ToArgb());
			labelBorderWeight = OptionsDialog.CreateLabel(loader, "lbBorderWeight");
			labelBorderStyle = OptionsDialog.CreateLabel(loader, "lbBorderStyle");
			comboBorderWeight = OptionsDialog.CreateComboBox(loader, "cbBorderWeight");
			labelSeries = OptionsDialog.CreateLabel(loader, "lbSeries");
			labelBorderEffect = OptionsDialog.CreateLabel(loader, "lbBorderEffect");
			comboBorderEffect = OptionsDialog.CreateComboBox(loader, "cbBorderEffect");
			labelScheme = OptionsDialog.CreateLabel(loader, "lbScheme");
			comboScheme = OptionsDialog.CreateCommandComboBox(loader, "cbScheme", co, -1, 68, -1);
			labelPattern = OptionsDialog.CreateLabel(loader, "lbPattern");
			comboPattern = OptionsDialog.CreateComboBox(loader, "cbPattern");
			labelAlternateColor = OptionsDialog.CreateLabel(loader, "lbAlternateColor");
			pickerAlternateColor = OptionsDialog.CreateCommandControl(loader, "cbAlternateColor", co, 19, series.AlternateColor.ToArgb());
			checkBorder = OptionsDialog.CreateCheckBox(loader, "checkBorder");
			labelGapWidth = OptionsDialog.CreateLabel(loader, "lbGapWidth");
			numericGapWidth = OptionsDialog.CreateNumericUpDown(loader, "udGapWidth");
			radioSquare = OptionsDialog.CreateRadioButton(loader, "radioSquare");
			radioCylinder = OptionsDialog.CreateRadioButton(loader, "radioCylinder");
			radioCone = OptionsDialog.CreateRadioButton(loader, "radioCone");

			// Minimum is set before LoadValues, which lowers it again if the stored marker size is
			// below 1.
			numericMarkerSize.Minimum = 1;
			numericGapWidth.Increment = 10;

			groupFill = OptionsDialog.CreateGroupBox(loader, "groupFill", new Control [] {labelFillColor, pickerFillColor, labelScheme, comboScheme, labelPattern, comboPattern, labelAlternateColor, pickerAlternateColor});
			groupMarker = OptionsDialog.CreateGroupBox(loader, "groupMarker", new Control [] {numericMarkerSize, labelMarkerSize, comboMarkerShape, labelMarkerShape, checkUseBorderForLines});
			groupBar = OptionsDialog.CreateGroupBox(loader, "groupBar", new Control [] {labelGapWidth, numericGapWidth, radioSquare, radioCylinder, radioCone});
			groupBorder = OptionsDialog.CreateGroupBox(loader, "groupBorder", new Control [] {comboBorderStyle, pickerBorderColor, labelBorderWeight, labelBorderStyle, labelBorderColor, comboBorderWeight, labelBorderEffect, comboBorderEffect, checkBorder});

			PaintUtils.FillEnumItems(comboMarkerShape, typeof (MarkerShape));
			PaintUtils.FillEnumItems(comboPattern, typeof (HatchStyle));
			PaintUtils.FillEnumItems(comboBorderStyle, typeof (DashStyle));
			// Removes the last entry filled from DashStyle, so the item indices stay equal to the
			// DashStyle values that Reset and OnDrawBorderStyleItem cast them to.
			comboBorderStyle.Items.RemoveAt(comboBorderStyle.Items.Count-1);
			// Items are weights 1 to 5, so a weight equals SelectedIndex + 1; index 0 is weight 1.
			PaintUtils.FillIntegerRange(comboBorderWeight, 1, 5);
			PaintUtils.FillEnumItems(comboBorderEffect, typeof (BorderEffect));

			// Owner drawing lets the handlers below paint a preview of each shape, pattern, dash
			// style, weight and effect instead of plain text.
			comboMarkerShape.DrawMode = DrawMode.OwnerDrawFixed;
			comboPattern.DrawMode = DrawMode.OwnerDrawFixed;
			comboBorderStyle.DrawMode = DrawMode.OwnerDrawFixed;
			comboBorderWeight.DrawMode = DrawMode.OwnerDrawFixed;
			comboBorderEffect.DrawMode = DrawMode.OwnerDrawFixed;
			comboMarkerShape.DrawItem += new DrawItemEventHandler(this.OnDrawMarkerShapeItem);
			comboPattern.DrawItem += new DrawItemEventHandler(this.OnDrawPatternItem);
			comboBorderStyle.DrawItem += new DrawItemEventHandler(OnDrawBorderStyleItem);
			comboBorderWeight.DrawItem += new DrawItemEventHandler(this.OnDrawBorderWeightItem);
			comboBorderEffect.DrawItem += new DrawItemEventHandler(this.OnDrawBorderEffectItem);

			comboBorderEffect.SelectionChangeCommitted += new EventHandler(this.OnBorderEffectChanged);
			comboScheme.SelectionChangeCommitted += new EventHandler(this.OnSchemeChanged);
			comboGallery.SelectionChangeCommitted += new EventHandler(this.OnGalleryChanged);
			pickerAlternateColor.AddSelectionChanged (new EventHandler(this.OnAlternateColorChanged));
			pickerFillColor.AddSelectionChanged (new EventHandler(this.OnFillColorChanged));
			pickerBorderColor.AddSelectionChanged (new EventHandler(OnBorderColorChanged));
			checkBorder.CheckedChanged += new EventHandler(OnBorderCheckedChanged);

			Controls.AddRange(new Control [] {checkPointLabels, groupMarker, groupBar, groupBorder, groupFill, labelSeries, labelGallery, comboGallery});
			LoadValues();
			// Attached after LoadValues so setting Checked while loading does not fire it;
			// LoadValues calls UpdateGalleryState itself at its end.
			checkUseBorderForLines.CheckedChanged += new EventHandler(OnUseBorderForLinesChanged);

			ResumeLayout(false);
		}

		public override void Reset() 
		{
			SeriesAttributes obj;
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			// Single-series edits go to the chart's live series object, not to the possibly newly
			// built instance held in series.
			if (seriesIndex >= 0) 
				obj = chart.Series [seriesIndex];
			else
				obj = series;

			if (obj.Gallery != gallery) 
			{
				// Gallery changes go through the chart with the index, so -1 changes the gallery
				// of all series.
				chart.ChangeSeriesGallery (seriesIndex, (int) gallery);
			}

			// Fill and alternate colours are written only for a single series; UpdateFillState
			// disables their pickers for all series.
			if (seriesIndex >= 0) 
			{
				if (obj.Color != fillColor) 
				{
					obj.Color = fillColor;
				}

				if (obj.AlternateColor != alternateColor)
					obj.AlternateColor = alternateColor;
			}

			int pd = comboMarkerShape.SelectedIndex;
			// -1 means no selection, and the marker shape is then left unchanged.
			if (pd >= 0)
				obj.MarkerShape = (MarkerShape) pd;

			obj.FillMode = fillMode;
			HatchStyle pattern = (HatchStyle) comboPattern.SelectedIndex;
			if (obj.Pattern != pattern) 
				obj.Pattern = pattern;

			// Flags are recomputed because the user may have picked a gallery other than the one
			// loaded.
			UpdateGalleryProperties ();
			bool needPen = (_galleryProp & GalleryProp.NeedPen) != 0;
			// For pen galleries the weight and style combos drive the line pen. They drive the
			// border when the gallery needs no pen or the box is checked. Example: NeedPen set and
			// box unchecked writes only Line; NeedPen clear writes only Border.
			if (needPen) 
			{
				obj.Line.Width = (short) (comboBorderWeight.SelectedIndex + 1);
				obj.Line.Style = (DashStyle) comboBorderStyle.SelectedIndex;
			}

			if (!needPen || checkUseBorderForLines.Checked) 
			{
				obj.Border.Width = (short) (comboBorderWeight.SelectedIndex + 1);
				obj.Border.Style = (DashStyle) comboBorderStyle.SelectedIndex;
			}

			if (obj.Border.Color != borderColor)
				obj.Border.Color = borderColor;

			obj.Border.Effect = borderEffect;
			obj.Border.Visible = checkBorder.Checked;
			obj.Border.UseForLines = checkUseBorderForLines.Checked;
			obj.PointLabels.Visible = checkPointLabels.Checked;
			obj.MarkerSize = (short) Convert.ToInt16(numericMarkerSize.Value, culture);
			// Volume is stored as 100 minus the gap width, so a gap of 30 becomes volume 70;
			// LoadValues applies the inverse.
			obj.Volume = (short) (100 - Convert.ToInt16(numericGapWidth.Value, culture));

			// If neither of the first two radios is checked, the shape falls through to Cone.
			if (radioSquare.Checked)
				obj.BarShape = BarShape.Block;
			else if (radioCylinder.Checked)
				obj.BarShape = BarShape.Cylinder;
			else
				obj.BarShape = BarShape.Cone;

			if (seriesIndex != -1)
				RemoveInheritedAttributes (obj);

			chart.ProcessRepaint ((RepaintFlags) 0x1F0020);
		}

		private void RemoveInheritedAttributes(SeriesAttributes attributes)
		{
			AttributeCode code = AttributeCode.BarShape;
			// The loop runs from BarShape up to the integer equal to the number of AttributeCode
			// values minus one. For example, with 12 values it stops after code 11.
			AttributeCode last = (AttributeCode) (System.Enum.GetValues (typeof (AttributeCode)).Length-1);
			SeriesAttributes sa = chart.AllSeries;
			while (code <= last) 
			{
				Object globalValue = sa.GetAttribute (code, false);
				Object seriesValue = attributes.GetAttribute (code, false);
				// A code is removed only when both sides return a value and the two are equal; a
				// null on either side leaves it.
				if (!(globalValue == null || seriesValue == null) && globalValue.Equals (seriesValue))
					attributes.RemoveAttribute (code);
				code++;
			}
			// After the pass, DelayedMultiMask is cleared on the chart.
			chart.ClearAttribute(AttributeCode.DelayedMultiMask);
		}

		private void LoadValues() 
		{
			// A single series shows its own name; all series show the localized "AllSeries" text.
			this.labelSeries.Text = (seriesIndex >= 0) ? series.ToString() : chartAmbient.GetStringFromTable("AllSeries");

			fillMode = series.FillMode;
			fillColor = series.Color;
			if (fillColor.IsEmpty)
				fillColor = chartAmbient.GetDefaultSeriesColor (0);

			alternateColor = series.AlternateColor;
			gallery = series.Gallery;
			UpdateGalleryProperties ();

			bool pen = (_galleryProp & GalleryProp.NeedPen) != 0;

			checkUseBorderForLines.Checked = series.Border.UseForLines;

			// When the gallery draws lines and the border is not used for them, the combos show
			// the line pen; otherwise they show the border. A width of 1 selects index 0.
			if (pen && !series.Border.UseForLines) 
			{
				comboBorderWeight.SelectedIndex = series.Line.Width - 1;
				comboBorderStyle.SelectedIndex = (int) series.Line.Style;
			} 
			else 
			{
				comboBorderWeight.SelectedIndex = series.Border.Width - 1;
				comboBorderStyle.SelectedIndex = (int) series.Border.Style;
			}

			borderEffect = series.Border.Effect;
			borderColor = series.Border.Color;

			checkBorder.Checked = series.Border.Visible;
			// Scheme, pattern and effect combos use enum values directly as item indices.
			comboScheme.SelectedIndex = (int) fillMode;
			comboPattern.SelectedIndex = (int) series.Pattern;
			comboBorderEffect.SelectedIndex = (int) borderEffect;

			int commandIndex;
			// Galleries up to 20 map to fixed command indices starting at 41, so gallery 1 is 41
			// and gallery 20 is 60. Larger IDs are looked up in the command collection;
			// OnGalleryChanged reverses this mapping.
			if ((int) gallery > 20) 
			{
				ICommandCollection commands = chart.Commands;
				commandIndex = commands.GetCommandIndexFromID ((int) gallery);
			} 
			else
				commandIndex = (int) gallery - 1 + 41;

			// The combo items hold command indices; if the index is absent, IndexOf returns -1 and
			// nothing is selected.
			comboGallery.SelectedIndex = comboGallery.Items.IndexOf (commandIndex);

			checkPointLabels.Checked = series.PointLabels.Visible;

			int pos = (int) series.MarkerShape;
			if (pos >= 0)
				comboMarkerShape.SelectedIndex = pos;

			int markerSize = series.MarkerSize;
			// The range is widened to fit the stored size, because setting NumericUpDown.Value
			// outside Minimum to Maximum throws. A stored size of 0 lowers Minimum from 1 to 0.
			if (markerSize < numericMarkerSize.Minimum)
				numericMarkerSize.Minimum = markerSize;
			else if (markerSize > numericMarkerSize.Maximum)
				numericMarkerSize.Maximum = markerSize;
			numericMarkerSize.Value = markerSize;
			numericGapWidth.Value = (100 - series.Volume);

			barShape = series.BarShape;
			// Any shape other than Block or Cone is shown as Cylinder.
			if (barShape == BarShape.Block)
				radioSquare.Checked = true;
			else if (barShape == BarShape.Cone)
				radioCone.Checked = true;
			else
				radioCylinder.Checked = true;

			// Gallery changes are allowed or blocked by a different permission value for all
			// series than for a single series.
			comboGallery.Enabled = chart.IsChangeAllowed ((AllowChanges) (seriesIndex == -1 ? 4 : 8));
			// UpdateGalleryState must run before UpdateFillState, which reads the oneSeries flag
			// it sets.
			UpdateGalleryState();
			UpdateFillState();
			UpdateBorderState();
		}

		private void UpdateGalleryState() 
		{
			UpdateGalleryProperties();
			this.oneSeries = (_galleryProp & GalleryProp.OneSeries) != 0;
			bool marker = (_galleryProp & GalleryProp.Marker) != 0;
			bool cyl = (_galleryProp & GalleryProp.Cylinder) != 0;
			bool pen = (_galleryProp & GalleryProp.NeedPen) != 0;

			groupMarker.Visible = marker;
			// The bar group shows only for cylinder-capable galleries without markers; marker
			// galleries show the marker group instead.
			groupBar.Visible = !marker && cyl;
			checkUseBorderForLines.Visible = pen;
			// Pen galleries disable the border check box, and the group title names what the
			// combos edit: "Line" unless the border is used for lines.
			if (!pen) 
			{
				checkBorder.Enabled = true;
				groupBorder.Text = chartAmbient.GetStringFromTable("Border");
			} 
			else 
			{
				checkBorder.Enabled = false;
				groupBorder.Text = chartAmbient.GetStringFromTable(checkUseBorderForLines.Checked ? "Border" : "Line");
			}

			this.UpdateBorderState();
		}

		private void UpdateGalleryProperties() 
		{
			IGalleryType galleryType;
			IGalleryTypeEx galleryTypeEx;
			int id;
			// Built-in galleries up to 20 are resolved through AllSeries with their own number as
			// id. Larger values are looked up in the chart's extensions, which also return the id
			// passed to GetProperties.
			if ((int) gallery <= 20) 
			{
				chart.AllSeries.ResolveGalleryType (gallery, out galleryType, out galleryTypeEx);
				id = (int) gallery;
			} 
			else 
			{
				galleryType = chart.Extensions.FindGalleryByIndex ((int) gallery, out id);
			}
			_galleryProp = galleryType.GetProperties(id);
		}

		private void UpdateFillState() 
		{
			// Every fill control is disabled for all series or one-series galleries. Pattern needs
			// Monochrome or Pattern, alternate colour needs Pattern or Gradient, and fill colour
			// works for any mode except Monochrome.
			comboPattern.Enabled = seriesIndex >= 0 && (fillMode == FillMode.Monochrome || fillMode == FillMode.Pattern) && !oneSeries;
			pickerAlternateColor.Enabled = seriesIndex >= 0 && (fillMode == FillMode.Pattern || fillMode == FillMode.Gradient) && !oneSeries;
			pickerFillColor.Enabled = seriesIndex >= 0 && fillMode != FillMode.Monochrome && !oneSeries;
		}

		private void UpdateBorderState() 
		{
			bool borderOn = checkBorder.Checked;
			bool needsPen = (_galleryProp & GalleryProp.NeedPen) != 0;
			// editingLinePen is true when the combos are editing the line pen rather than the border. Effect
			// and border colour then do not apply.
			bool editingLinePen = needsPen && !checkUseBorderForLines.Checked;
			comboBorderEffect.Enabled = borderOn && !editingLinePen;
			// With an effect chosen the border colour is derived from the fill colour in
			// CreateBorderPen, so the picker is disabled.
			pickerBorderColor.Enabled = borderOn && !editingLinePen && borderEffect == BorderEffect.None;
			comboBorderWeight.Enabled = borderOn;
			comboBorderStyle.Enabled = borderOn;
		}
		
		private void DrawItemBackground(Object sender, DrawItemEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = e.Bounds;
			// Disabled combos get the control colour; otherwise selected items get the translucent
			// highlight and others the window colour.
			g.FillRectangle(((Control) sender).Enabled ? ((e.State & DrawItemState.Selected) != 0 ? highlightBrush : SystemBrushes.Window) : SystemBrushes.Control, r);
		}

		private void OnDrawBorderEffectItem(Object sender, DrawItemEventArgs e)
		{
			this.DrawItemBackground (sender, e);
			StringFormat sf = new StringFormat ();
			sf.LineAlignment = StringAlignment.Center;
			// The item's text is used as the key into the chart's string table, so the effect
			// names appear localized.
			e.Graphics.DrawString(chartAmbient.GetStringFromTable(comboBorderEffect.Items[e.Index].ToString ()), e.Font, SystemBrushes.WindowText, e.Bounds, sf);
		}

		private void OnDrawPatternItem(Object sender, DrawItemEventArgs e)
		{
			DrawItemBackground (sender, e);
			if (e.Index < 0) 
				return;

			// The modulo keeps the index within the 53 HatchStyle values 0 to 52; index 53 would
			// draw as 0.
			HatchStyle hs = (HatchStyle) (e.Index%53);
			// Monochrome previews are black on white; other modes use the fill and alternate
			// colours being edited.
			Brush hbr = new HatchBrush (hs, fillMode == FillMode.Monochrome ? Color.Black : fillColor, fillMode == FillMode.Monochrome ? Color.White : alternateColor);
			Rectangle r = e.Bounds;
			// Shrinks the swatch by 3 pixels on each side so the background shows as a margin
			// around it.
			r.Inflate (-3, -3);
			e.Graphics.FillRectangle (hbr, r);
			e.Graphics.DrawRectangle (SystemPens.ControlDarkDark, r);
			hbr.Dispose ();
		}

		private Pen CreateBorderPen(int width, DashStyle style)
		{
			// With an effect, the colour comes from the fill colour, or black if that is empty.
			// Without an effect, the chosen border colour is used directly.
			Color color = fillColor;
			if (color.IsEmpty)
				color = Color.Black;
			if (borderEffect != BorderEffect.None)
				color = PaintUtils.GetBorderColor (borderEffect, color);
			else 
				color = borderColor;
			Pen p = new Pen(color, width);
			p.DashStyle = style;
			return p;
		}

		private void OnDrawBorderStyleItem(Object sender, DrawItemEventArgs e)
		{
			DrawItemBackground (sender, e);
			Pen p = CreateBorderPen (2, (DashStyle) e.Index);
			// The line is centred vertically; bounds from Y 10 to Bottom 26 give middleY 18.
			int middleY = (e.Bounds.Y + e.Bounds.Bottom)/2;
			e.Graphics.DrawLine(p, e.Bounds.X+2, middleY, e.Bounds.Right-2, middleY);
			p.Dispose();
		}

		private void OnDrawBorderWeightItem(Object sender, DrawItemEventArgs e)
		{
			DrawItemBackground (sender, e);
			// Each weight item previews at its own width, index 0 at 1 pixel up to index 4 at 5
			// pixels.
			Pen p = CreateBorderPen (e.Index + 1, DashStyle.Solid);
			int middleY = (e.Bounds.Y + e.Bounds.Bottom)/2;
			e.Graphics.DrawLine(p, e.Bounds.X + 2, middleY, e.Bounds.Right - 2, middleY);
			p.Dispose();
		}

		private void OnDrawMarkerShapeItem(Object sender, DrawItemEventArgs e)
		{
			DrawItemBackground (sender, e);
			if (e.Index < 0)
				return;
			MarkerShape mc = (MarkerShape) e.Index;
			Brush mcb = new SolidBrush (fillColor);
			Pen p = CreateBorderPen (1, DashStyle.Solid);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// The marker is centred in the item with a size of half the item height minus 2,
			// filled with the fill colour and outlined with the border pen.
			SeriesMarkPainter.DrawMarkerShape (new GraphicsEx (e.Graphics), e.Bounds.X + e.Bounds.Width/2, e.Bounds.Y + e.Bounds.Height/2, e.Bounds.Height/2 - 2, mc, mcb, p, p, false, null, null, fillColor);
			p.Dispose ();
			mcb.Dispose();
		}

		private void OnGalleryChanged(Object sender, EventArgs e)
		{
			int index = (int) comboGallery.SelectedItem;
			// Command indices 41 to 60 are built-in galleries, so index 45 gives gallery 5. Any
			// other index is read as a command whose ID is the gallery.
			if (index < 41 || index > 60)
			{ // extended gallery
				ICommandCollection cmc = chart.Commands;
				gallery = (Gallery) cmc.GetCommandFromIndex (index).ID;
			}
			else
			{ // gallery
				gallery = (Gallery) (index - 41 + 1);
			}
			// Gallery state first, because the new flags change oneSeries, which the fill state
			// reads.
			UpdateGalleryState ();
			UpdateFillState ();
		}

		private void OnSchemeChanged(Object sender, EventArgs e)
		{
			fillMode = (FillMode) comboScheme.SelectedIndex;
			UpdateFillState ();
		}

		private void OnBorderEffectChanged(Object sender, EventArgs e)
		{
			borderEffect = (BorderEffect) comboBorderEffect.SelectedIndex;
			// These previews draw with CreateBorderPen, whose colour depends on the effect.
			comboMarkerShape.Invalidate ();
			comboBorderWeight.Invalidate ();
			comboBorderStyle.Invalidate ();
			UpdateBorderState ();
		}

		private void OnFillColorChanged(Object sender, EventArgs e)
		{
			int pc = pickerFillColor.GetSelectedId ();
			// A palette choice keeps the current alpha and takes the palette's colour; otherwise
			// the control id is read as a full ARGB value.
			fillColor = pc >= 0 ? Color.FromArgb (fillColor.A, chartAmbient.GetPaletteColor (pc)) : Color.FromArgb (pickerFillColor.GetControlId ());
			comboPattern.Invalidate ();
			comboMarkerShape.Invalidate ();
			comboBorderWeight.Invalidate ();
			comboBorderStyle.Invalidate ();
		}

		private void OnAlternateColorChanged(Object sender, EventArgs e)
		{
			int pc = pickerAlternateColor.GetSelectedId ();
			alternateColor = pc >= 0 ? Color.FromArgb (alternateColor.A, chartAmbient.GetPaletteColor (pc)) : Color.FromArgb (pickerAlternateColor.GetControlId ());
			// Only the pattern previews use the alternate colour.
			comboPattern.Invalidate ();
		}

		private void OnBorderColorChanged(Object sender, EventArgs e)
		{
			int pc = pickerBorderColor.GetSelectedId ();
			borderColor = pc >= 0 ? Color.FromArgb (borderColor.A, chartAmbient.GetPaletteColor (pc)) : Color.FromArgb (pickerBorderColor.GetControlId ());
			// The pattern previews do not use the border colour, so only the pen-drawn combos
			// repaint.
			comboMarkerShape.Invalidate ();
			comboBorderWeight.Invalidate ();
			comboBorderStyle.Invalidate ();
		}

		private void OnBorderCheckedChanged(Object sender, EventArgs e)
		{
			UpdateBorderState();
		}

		private void OnUseBorderForLinesChanged(Object sender, EventArgs e)
		{
			// The check box changes both the group title and which pen the combos edit, so the
			// whole gallery state is refreshed.
			UpdateGalleryState();
		}
	}
}
