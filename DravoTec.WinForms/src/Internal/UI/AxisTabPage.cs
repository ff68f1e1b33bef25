/*
 * Options-dialog tab that edits one chart axis: gridlines, interlacing, scale limits and step,
 * label number format, logarithmic scale and label angle. LoadFrom binds the chart and axis,
 * falling back to the chart's Y axis. The controls are built the first time the page becomes
 * visible, and LoadValues then copies the axis settings into them. Edits stay in the controls, the
 * gridColor field and the editFormat clone until Reset writes them all back to the axis and
 * repaints the chart with its layout invalidated. Scale text is converted both ways through the
 * axis ScaleUnit, and a localized Auto string stands for unset values.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal.UI
{
	internal sealed class AxisTabPage : BaseTabPage
	{
		public AxisTabPage(ResourceSet resources)
		{
			this.resources = resources;
		}

		/// <summary>
		/// The owner must be a Chart, or the cast throws InvalidCastException, and the same object
		/// serves as the IAmbient for localized strings and palette colors. A uiObject that is not
		/// an Axis, including null, selects the chart's Y axis.
		/// </summary>
		public override void LoadFrom(object owner, IUIObject uiObject, OptionsDialog dialog)
		{
			this.chart = (Chart)owner;
			this.ambient = this.chart;
			Axis axis = uiObject as Axis;
			this.axis = ((axis != null) ? axis : this.chart.AxisY);
			// The page title comes from the string table, keyed by the axis orientation.
			this.Text = this.ambient.GetStringFromTable(this.axis.YAxis ? "YAxis" : "XAxis");
		}

		public override bool AllowClose()
		{
			return true;
		}

		/// <summary>
		/// Controls are built on first display, and an empty Controls collection marks that they do
		/// not exist yet, so later visibility changes reuse the same controls.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs ev)
		{
			if (this.Visible)
			{
				if (this.Controls.Count == 0)
				{
					this.CreateControls();
				}
			}
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
			// The selection brush is created in CreateControls and released together with the
			// window handle.
			if (this.selectionBrush != null)
			{
				this.selectionBrush.Dispose();
			}
		}

		private void CreateControls()
		{
			if (this.selectionBrush == null)
			{
				// Highlight color at alpha 64 out of 255, so the selected combo item gets a light
				// tint instead of solid highlight.
				this.selectionBrush = new SolidBrush(Color.FromArgb(64, SystemColors.Highlight.R, SystemColors.Highlight.G, SystemColors.Highlight.B));
			}
			ResourceLoader resourceLoader = new ResourceLoader(this.resources, typeof(AxisTabPage));
			CommandCollection commands = this.chart.Commands;
			base.SuspendLayout();
			this.labelTickmark = OptionsDialog.CreateLabel(resourceLoader, "lbTickmark");
			this.labelGridColor = OptionsDialog.CreateLabel(resourceLoader, "lbGridColor");
			this.labelGridStyle = OptionsDialog.CreateLabel(resourceLoader, "lbGridStyle");
			this.labelGridWeight = OptionsDialog.CreateLabel(resourceLoader, "lbGridWeight");
			this.comboTickmark = OptionsDialog.CreateComboBox(resourceLoader, "cbTickmark");
			// Both color pickers start from the axis's current major-grid and interlaced colors,
			// passed as ARGB integers.
			this.pickerGridColor = OptionsDialog.CreateCommandControl(resourceLoader, "cbGridColor", commands, 19, this.axis.Grids.Major.Color.ToArgb());
			this.comboGridStyle = OptionsDialog.CreateComboBox(resourceLoader, "cbGridStyle");
			this.comboGridWeight = OptionsDialog.CreateComboBox(resourceLoader, "cbGridWeight");
			this.checkGridlines = OptionsDialog.CreateCheckBox(resourceLoader, "checkGridlines");
			this.checkInterlaced = OptionsDialog.CreateCheckBox(resourceLoader, "checkInterlaced");
			this.labelInterlacedColor = OptionsDialog.CreateLabel(resourceLoader, "lbInterlacedColor");
			this.pickerInterlacedColor = OptionsDialog.CreateCommandControl(resourceLoader, "cbInterlacedColor", commands, 19, this.axis.Grids.InterlacedColor.ToArgb());
			this.groupGridlines = OptionsDialog.CreateGroupBox(resourceLoader, "groupGridlines", new Control[]
			{
				this.checkGridlines,
				this.labelTickmark,
				this.comboTickmark,
				this.labelGridColor,
				this.pickerGridColor,
				this.labelGridStyle,
				this.comboGridStyle,
				this.labelGridWeight,
				this.comboGridWeight,
				this.checkInterlaced,
				this.labelInterlacedColor,
				this.pickerInterlacedColor
			});
			this.labelStep = OptionsDialog.CreateLabel(resourceLoader, "lbStep");
			this.labelMin = OptionsDialog.CreateLabel(resourceLoader, "lbMin");
			this.labelMax = OptionsDialog.CreateLabel(resourceLoader, "lbMax");
			this.labelFormat = OptionsDialog.CreateLabel(resourceLoader, "lbFormat");
			this.labelDecimals = OptionsDialog.CreateLabel(resourceLoader, "lbDecimals");
			this.textStep = OptionsDialog.CreateTextBox(resourceLoader, "textStep");
			this.textMin = OptionsDialog.CreateTextBox(resourceLoader, "textMin");
			this.textMax = OptionsDialog.CreateTextBox(resourceLoader, "textMax");
			this.upDownDecimals = OptionsDialog.CreateNumericUpDown(resourceLoader, "udDecimals");
			this.comboFormat = OptionsDialog.CreateComboBox(resourceLoader, "cbFormat");
			this.checkLog = OptionsDialog.CreateCheckBox(resourceLoader, "checkLog");
			this.groupScale = OptionsDialog.CreateGroupBox(resourceLoader, "groupScale", new Control[]
			{
				this.labelStep,
				this.textStep,
				this.labelMin,
				this.textMin,
				this.labelMax,
				this.textMax,
				this.labelDecimals,
				this.upDownDecimals,
				this.labelFormat,
				this.comboFormat,
				this.checkLog
			});
			this.check2Levels = OptionsDialog.CreateCheckBox(resourceLoader, "check2Levels");
			this.comboLabelAngle = OptionsDialog.CreateComboBox(resourceLoader, "cbLabelAngle");
			this.labelLabelAngle = OptionsDialog.CreateLabel(resourceLoader, "lbLabelAngle");
			this.groupLabels = OptionsDialog.CreateGroupBox(resourceLoader, "groupLabels", new Control[]
			{
				this.check2Levels,
				this.labelLabelAngle,
				this.comboLabelAngle
			});
			// Reset and DrawGridStyleItem cast an item's index straight to DashStyle, so the items
			// must stay in enum order. The last filled entry is removed here.
			PaintUtils.FillEnumItems(this.comboGridStyle, typeof(DashStyle));
			this.comboGridStyle.Items.RemoveAt(this.comboGridStyle.Items.Count - 1);
			// Weights 1 to 5: index i means a line width of i + 1, which matches LoadValues and
			// Reset.
			PaintUtils.FillIntegerRange(this.comboGridWeight, 1, 5);
			PaintUtils.FillEnumItems(this.comboTickmark, typeof(TickMark));
			// Three angle entries, matching the 0/90/45 index mapping in LoadValues and Reset.
			PaintUtils.FillFormattedItems(this.comboLabelAngle, this.chart, "Label{0}", 3);
			// Owner drawing lets the style and weight combos preview lines in the current grid
			// color, and lets the other combos show localized text.
			this.comboGridStyle.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboGridWeight.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboFormat.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboLabelAngle.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboTickmark.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboGridStyle.DrawItem += new DrawItemEventHandler(this.DrawGridStyleItem);
			this.comboGridWeight.DrawItem += new DrawItemEventHandler(this.DrawGridWeightItem);
			this.comboFormat.DrawItem += new DrawItemEventHandler(this.DrawFormatItem);
			this.comboFormat.SelectedIndexChanged += new EventHandler(this.OnFormatChanged);
			this.comboLabelAngle.DrawItem += new DrawItemEventHandler(this.DrawLabelAngleItem);
			this.comboTickmark.DrawItem += new DrawItemEventHandler(this.DrawTickmarkItem);
			this.pickerGridColor.AddSelectionChanged(new EventHandler(this.OnGridColorChanged));
			this.checkInterlaced.CheckedChanged += new EventHandler(this.OnInterlacedChanged);
			// Handlers are attached before LoadValues runs, so setting the decimals value there
			// already triggers OnDecimalsChanged and ChangeFormat.
			this.upDownDecimals.ValueChanged += new EventHandler(this.OnDecimalsChanged);
			base.Controls.AddRange(new Control[]
			{
				this.groupGridlines,
				this.groupScale,
				this.groupLabels
			});
			// LoadValues runs inside the suspended layout, after every control exists and is
			// wired.
			this.LoadValues();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Despite its name, this method writes every edited value from the page back to the axis
		/// and then repaints the chart.
		/// </summary>
		public override void Reset()
		{
			GridLine major = this.axis.Grids.Major;
			// gridColor holds the choice made in the grid color picker, and the axis color is
			// written only when it differs.
			if (this.gridColor != this.axis.Grids.Major.Color)
			{
				this.axis.Grids.Major.Color = this.gridColor;
			}
			int paletteId = this.pickerInterlacedColor.GetSelectedId();
			Color color;
			// A palette selection (non-negative id) keeps the current interlaced alpha and takes
			// its RGB from the palette. Otherwise the picker's control id is read as a full ARGB
			// value.
			if (paletteId >= 0)
			{
				color = Color.FromArgb((int)this.axis.Grids.InterlacedColor.A, this.ambient.GetPaletteColor(paletteId));
			}
			else
			{
				color = Color.FromArgb(this.pickerInterlacedColor.GetControlId());
			}
			if (color != this.axis.Grids.InterlacedColor)
			{
				this.axis.Grids.InterlacedColor = color;
			}
			// Combo indices are cast directly to enum values, and weight index 0 becomes width 1.
			major.TickMark = (TickMark)this.comboTickmark.SelectedIndex;
			major.Style = (DashStyle)this.comboGridStyle.SelectedIndex;
			major.Width = (short)(this.comboGridWeight.SelectedIndex + 1);
			major.Visible = this.checkGridlines.Checked;
			this.axis.Grids.Interlaced = this.checkInterlaced.Checked;
			this.axis.Staggered = this.check2Levels.Checked;
			// Decimals and format are copied from the editFormat working clone into the axis's own
			// LabelsFormat.
			ValueFormat valueFormat = this.axis.LabelsFormat;
			valueFormat.Decimals = this.editFormat.Decimals;
			valueFormat.Format = this.editFormat.Format;
			this.ApplyScale();
			// An indeterminate box means a log base other than 0 or 10 was loaded, and that base
			// is left untouched. Checked writes base 10 and unchecked writes 0.
			if (this.checkLog.CheckState != CheckState.Indeterminate)
			{
				this.axis.LogBase = ((this.checkLog.CheckState == CheckState.Checked) ? 10.0 : 0.0);
			}
			short labelAngle;
			// Index 2, or any other index, becomes 45 degrees.
			switch (this.comboLabelAngle.SelectedIndex)
			{
			case 0:
				labelAngle = 0;
				break;
			case 1:
				labelAngle = 90;
				break;
			default:
				labelAngle = 45;
				break;
			}
			this.axis.LabelAngle = labelAngle;
			this.chart.ProcessRepaint(RepaintFlags.InvalidateLayout);
		}

		/// <summary>
		/// Copies the axis state into the freshly built controls; CreateControls calls it once.
		/// </summary>
		private void LoadValues()
		{
			GridLine major = this.axis.Grids.Major;
			this.gridColor = major.Color;
			this.comboTickmark.SelectedIndex = (int)major.TickMark;
			this.comboGridStyle.SelectedIndex = (int)major.Style;
			this.comboGridWeight.SelectedIndex = (int)(major.Width - 1);
			this.checkGridlines.Checked = major.Visible;
			this.checkInterlaced.Checked = this.axis.Grids.Interlaced;
			this.check2Levels.Checked = this.axis.Staggered;
			// Label-format edits go to this clone until Reset, so switching formats in the dialog
			// does not change the axis yet.
			this.editFormat = this.axis.LabelsFormat.Clone();
			ValueFormat labelsFormat = this.axis.LabelsFormat;
			bool isDateTime = labelsFormat.IsDateTime;
			// Date-time formats take values 5 to 8 and numeric formats 0 to 4. The combo holds
			// only the family of the current format, so date-time indices are offset by 5: format
			// 6 selects index 1.
			if (isDateTime)
			{
				PaintUtils.FillIntegerRange(this.comboFormat, 5, 8);
			}
			else
			{
				PaintUtils.FillIntegerRange(this.comboFormat, 0, 4);
			}
			// The handler is detached while the initial format is selected, because ChangeFormat
			// would otherwise reparse the scale text boxes before ShowScale has filled them.
			this.comboFormat.SelectedIndexChanged -= new EventHandler(this.OnFormatChanged);
			this.comboFormat.SelectedIndex = isDateTime ? ((int)labelsFormat.Format - 5) : (int)labelsFormat.Format;
			this.comboFormat.SelectedIndexChanged += new EventHandler(this.OnFormatChanged);
			// Scale text must be in place before the decimals value is set, since that assignment
			// can fire OnDecimalsChanged, which reparses the text.
			this.ShowScale();
			// The decimals box is disabled for date-time formats.
			this.upDownDecimals.Enabled = !isDateTime;
			this.upDownDecimals.Value = (decimal)labelsFormat.Decimals;
			this.checkLog.Enabled = this.chart.IsChangeAllowed(AllowChanges.LogarithmicScale);
			// LogBase 0 shows as unchecked and 10 as checked. Any other base, such as 2, shows as
			// indeterminate, and three-state mode is turned on only in that case.
			this.checkLog.CheckState = (this.axis.LogBase == 0.0) ? CheckState.Unchecked : ((this.axis.LogBase == 10.0) ? CheckState.Checked : CheckState.Indeterminate);
			this.checkLog.ThreeState = (this.checkLog.CheckState == CheckState.Indeterminate);
			// An angle other than 0 or 90, for example 30, selects the third entry, and Reset will
			// later write it back as 45.
			switch (this.axis.LabelAngle)
			{
			case 0:
				this.comboLabelAngle.SelectedIndex = 0;
				break;
			case 90:
				this.comboLabelAngle.SelectedIndex = 1;
				break;
			default:
				this.comboLabelAngle.SelectedIndex = 2;
				break;
			}
			// The chart's AllowChanges flags decide which scale fields the user may edit.
			this.textStep.Enabled = this.chart.IsChangeAllowed(AllowChanges.AxisStep);
			bool scaleAllowed = this.chart.IsChangeAllowed(AllowChanges.AxisScale);
			this.textMin.Enabled = scaleAllowed;
			this.textMax.Enabled = scaleAllowed;
			// Called explicitly because setting Checked raises CheckedChanged only when the value
			// actually changes.
			this.UpdateInterlacedState();
		}

		/// <summary>
		/// Parses the three scale boxes and writes each successfully parsed value to the axis.
		/// </summary>
		private void ApplyScale()
		{
			// MaxValue for min and MinValue for max are sentinels meaning Auto or unparsable.
			// ParseScale leaves a sentinel in place for any such box.
			double min = double.MaxValue;
			double max = double.MinValue;
			double step = 0.0;
			this.ParseScale(ref min, ref max, ref step);
			if (step != double.MaxValue)
			{
				this.axis.Step = step;
			}
			// A min still at its sentinel leaves axis.Min as it was.
			if (min != double.MaxValue)
			{
				this.axis.Min = min;
			}
			// Max starts at MinValue, so that value marks an Auto max box, which is not written.
			if (max != double.MinValue)
			{
				this.axis.Max = max;
			}
		}

		/// <summary>
		/// Each field is parsed in its own try block, so a FormatException leaves only that value
		/// at what the caller passed in. Empty text, or text equal to the localized Auto string
		/// (compared case-insensitively in the edit culture), counts as unset. Parsed values are in
		/// displayed units and are multiplied by the axis ScaleUnit.
		/// </summary>
		private void ParseScale(ref double min, ref double max, ref double step)
		{
			string autoText = this.ambient.GetStringFromTable("Auto");
			double scaleUnit = this.axis.ScaleUnit;
			try
			{
				string stepText = this.textStep.Text;
				if (stepText.Length != 0 && string.Compare(stepText, autoText, true, this.editFormat.Culture) != 0)
				{
					// A date-time step is entered as a TimeSpan for time formats ("01:30:00" gives
					// TotalDays 0.0625) or as a whole count otherwise. Either value is then scaled
					// by ScaleUnit.
					if (this.editFormat.IsDateTime)
					{
						double stepUnits;
						if (this.editFormat.IsTime)
						{
							stepUnits = TimeSpan.Parse(stepText).TotalDays;
						}
						else
						{
							stepUnits = (double)int.Parse(stepText, this.editFormat.Culture);
						}
						step = stepUnits * scaleUnit;
					}
					else
					{
						step = this.editFormat.Parse(stepText) * scaleUnit;
					}
				}
				else
				{
					// An empty or Auto step yields 0, which SetScaleText displays as Auto again.
					step = 0.0;
				}
			}
			catch (FormatException)
			{
			}
			try
			{
				string minText = this.textMin.Text;
				if (minText.Length != 0 && string.Compare(minText, autoText, true, this.editFormat.Culture) != 0)
				{
					min = this.editFormat.Parse(minText) * scaleUnit;
				}
			}
			catch (FormatException)
			{
			}
			try
			{
				string maxText = this.textMax.Text;
				if (maxText.Length != 0 && string.Compare(maxText, autoText, true, this.editFormat.Culture) != 0)
				{
					max = this.editFormat.Parse(maxText) * scaleUnit;
				}
			}
			catch (FormatException)
			{
			}
		}

		/// <summary>
		/// With AutoScale on, the min and max sentinels make both boxes show Auto.
		/// </summary>
		private void ShowScale()
		{
			double min = this.axis.AutoScale ? double.MaxValue : this.axis.Min;
			double max = this.axis.AutoScale ? double.MinValue : this.axis.Max;
			this.SetScaleText(min, max, this.axis.Step);
		}

		/// <summary>
		/// Inverse of ParseScale: values are divided by ScaleUnit for display. A step of zero or
		/// less, or a min or max at its sentinel, is shown as the Auto string.
		/// </summary>
		private void SetScaleText(double min, double max, double step)
		{
			if (!this.editFormat.IsDateTime)
			{
				// For numeric formats, a step of zero or less shows as Auto.
				this.textStep.Text = this.FormatScaleValue(Math.Abs(step), step <= 0.0, this.editFormat);
			}
			else if (step <= 0.0)
			{
				// The format is null here, which FormatScaleValue never reads when isAuto is true.
				this.textStep.Text = this.FormatScaleValue(0.0, true, null);
			}
			else if (!this.editFormat.IsTime)
			{
				// A non-time date-time step is shown as a truncated whole count in the chart
				// culture.
				this.textStep.Text = ((int)(step / this.axis.ScaleUnit)).ToString(this.chart.Culture);
			}
			else
			{
				// Days become 100-nanosecond ticks at 24 × 3600 × 10^7 per day, so 0.0625 days
				// gives 54,000,000,000 ticks, shown as 01:30:00.
				this.textStep.Text = new TimeSpan((long)(step / this.axis.ScaleUnit * 24.0 * 3600.0 * 10000000.0)).ToString();
			}
			this.textMin.Text = this.FormatScaleValue(min, min == double.MaxValue, this.editFormat);
			this.textMax.Text = this.FormatScaleValue(max, max == double.MinValue, this.editFormat);
		}

		/// <summary>
		/// Re-renders the scale boxes under a new format. The text is parsed with the old
		/// editFormat first and then formatted with the new one, so values the user typed survive
		/// the switch.
		/// </summary>
		private void ChangeFormat(AxisFormat format)
		{
			double min = double.MaxValue;
			double max = double.MinValue;
			double step = 0.0;
			this.ParseScale(ref min, ref max, ref step);
			this.editFormat.Format = format;
			this.SetScaleText(min, max, step);
		}

		private void UpdateInterlacedState()
		{
			this.pickerInterlacedColor.Enabled = this.checkInterlaced.Checked;
		}

		/// <summary>
		/// The format may be null only when isAuto is true.
		/// </summary>
		private string FormatScaleValue(double value, bool isAuto, ValueFormat format)
		{
			if (isAuto)
			{
				return this.ambient.GetStringFromTable("Auto");
			}
			return format.FormatWithStandardFormat(value / this.axis.ScaleUnit);
		}

		/// <summary>
		/// Shared background for the owner-drawn combos: the control color when disabled, the
		/// translucent selection brush for the selected item, and the window color otherwise.
		/// </summary>
		private void DrawItemBackground(object sender, DrawItemEventArgs e)
		{
			Brush brush;
			if (((Control)sender).Enabled)
			{
				if ((e.State & DrawItemState.Selected) != DrawItemState.None)
				{
					brush = this.selectionBrush;
				}
				else
				{
					brush = SystemBrushes.Window;
				}
			}
			else
			{
				brush = SystemBrushes.Control;
			}
			e.Graphics.FillRectangle(brush, e.Bounds);
		}

		/// <summary>
		/// Previews each dash style as a 2-pixel line in the current grid color, drawn across the
		/// item with a 2-pixel inset on each side.
		/// </summary>
		private void DrawGridStyleItem(object sender, DrawItemEventArgs e)
		{
			this.DrawItemBackground(sender, e);
			Pen pen = new Pen(this.gridColor, 2f);
			pen.DashStyle = (DashStyle)e.Index;
			// Vertical middle of the item: bounds Y 20 and bottom 36 give y 28.
			int y = (e.Bounds.Y + e.Bounds.Bottom) / 2;
			e.Graphics.DrawLine(pen, e.Bounds.X + 2, y, e.Bounds.Right - 2, y);
			pen.Dispose();
		}

		/// <summary>
		/// Index i previews a line i + 1 pixels wide, the same width Reset assigns for that index.
		/// </summary>
		private void DrawGridWeightItem(object sender, DrawItemEventArgs e)
		{
			this.DrawItemBackground(sender, e);
			Pen pen = new Pen(this.gridColor, (float)(e.Index + 1));
			int y = (e.Bounds.Y + e.Bounds.Bottom) / 2;
			e.Graphics.DrawLine(pen, e.Bounds.X + 2, y, e.Bounds.Right - 2, y);
			pen.Dispose();
		}

		/// <summary>
		/// Picking a palette entry keeps the current alpha of gridColor, while a non-palette pick
		/// supplies full ARGB. Invalidating the combos repaints their line previews in the new
		/// color.
		/// </summary>
		private void OnGridColorChanged(object sender, EventArgs e)
		{
			int paletteId = this.pickerGridColor.GetSelectedId();
			this.gridColor = ((paletteId >= 0) ? Color.FromArgb((int)this.gridColor.A, this.ambient.GetPaletteColor(paletteId)) : Color.FromArgb(this.pickerGridColor.GetControlId()));
			this.comboGridWeight.Invalidate();
			this.comboGridStyle.Invalidate();
		}

		/// <summary>
		/// Each item is cast to AxisFormat, and its name is used as the string-table key for the
		/// localized label.
		/// </summary>
		private void DrawFormatItem(object sender, DrawItemEventArgs e)
		{
			this.DrawItemBackground(sender, e);
			StringFormat stringFormat = new StringFormat();
			stringFormat.LineAlignment = StringAlignment.Center;
			AxisFormat axisFormat = (AxisFormat)this.comboFormat.Items[e.Index];
			e.Graphics.DrawString(this.ambient.GetStringFromTable(axisFormat.ToString()), e.Font, SystemBrushes.WindowText, e.Bounds, stringFormat);
		}

		private void DrawLabelAngleItem(object sender, DrawItemEventArgs e)
		{
			this.DrawItemBackground(sender, e);
			StringFormat stringFormat = new StringFormat();
			stringFormat.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(this.comboLabelAngle.Items[e.Index].ToString(), e.Font, SystemBrushes.WindowText, e.Bounds, stringFormat);
		}

		/// <summary>
		/// Tickmark items are shown through the string table, keyed by each item's text.
		/// </summary>
		private void DrawTickmarkItem(object sender, DrawItemEventArgs e)
		{
			this.DrawItemBackground(sender, e);
			StringFormat stringFormat = new StringFormat();
			stringFormat.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(this.ambient.GetStringFromTable(this.comboTickmark.Items[e.Index].ToString()), e.Font, SystemBrushes.WindowText, e.Bounds, stringFormat);
		}

		private void OnInterlacedChanged(object sender, EventArgs e)
		{
			this.UpdateInterlacedState();
		}

		/// <summary>
		/// Stores the new decimal count in the working format, then reruns ChangeFormat with the
		/// unchanged format to reformat the scale boxes.
		/// </summary>
		private void OnDecimalsChanged(object sender, EventArgs e)
		{
			this.editFormat.Decimals = Convert.ToInt16(this.upDownDecimals.Value, this.chart.Culture);
			this.ChangeFormat(this.editFormat.Format);
		}

		/// <summary>
		/// Switches the working format to the selected item and reformats the scale boxes.
		/// </summary>
		private void OnFormatChanged(object sender, EventArgs e)
		{
			this.ChangeFormat((AxisFormat)this.comboFormat.Items[this.comboFormat.SelectedIndex]);
		}

		private ResourceSet resources;

		private Chart chart;

		/// <summary>
		/// The same object as chart, used through IAmbient for localized strings and palette
		/// colors.
		/// </summary>
		private IAmbient ambient;

		/// <summary>
		/// The axis being edited, set in LoadFrom.
		/// </summary>
		private Axis axis;

		private GroupBox groupGridlines;

		private Label labelTickmark;

		private Label labelGridColor;

		private Label labelGridStyle;

		private Label labelGridWeight;

		private CommandPickerControl pickerGridColor;

		private ComboBox comboTickmark;

		private ComboBox comboGridStyle;

		private ComboBox comboGridWeight;

		private CheckBox checkGridlines;

		private TextBox textStep;

		private Label labelStep;

		private Label labelMin;

		private TextBox textMin;

		private Label labelMax;

		private TextBox textMax;

		private Label labelDecimals;

		private NumericUpDown upDownDecimals;

		private Label labelFormat;

		private ComboBox comboFormat;

		private CheckBox checkInterlaced;

		private CheckBox check2Levels;

		private ComboBox comboLabelAngle;

		private Label labelLabelAngle;

		private CheckBox checkLog;

		private CommandPickerControl pickerInterlacedColor;

		private GroupBox groupLabels;

		private Label labelInterlacedColor;

		private GroupBox groupScale;

		/// <summary>
		/// Created on the first CreateControls call and disposed when the handle is destroyed.
		/// </summary>
		private Brush selectionBrush;

		/// <summary>
		/// Working major-grid color: loaded from the axis, changed by the grid color picker, used
		/// for the previews and written back in Reset.
		/// </summary>
		private Color gridColor;

		/// <summary>
		/// Clone of the axis label format, used for parsing and display and copied back to the axis
		/// in Reset.
		/// </summary>
		private ValueFormat editFormat;
	}
}
