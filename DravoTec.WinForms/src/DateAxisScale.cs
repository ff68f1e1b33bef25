/*
 * Works out tick steps, the first label position, the label-to-label stepping and the label text
 * for axes whose values are OLE Automation dates counted in days. ComputeTicks picks major and
 * minor steps from a threshold table. GetLabelPosition then sorts the label step into yearly,
 * quarterly, monthly, half-monthly, weekly or plain spacing, and picks the label formats. It also
 * aligns the first label to a period end. GetLabelValue and TransformValue move from label to
 * label by that calendar period, and FormatValue reads the same flags and formats. So
 * GetLabelPosition must run before the others for each labelling pass.
 */
using System;
using DravoTec.WinForms.Adornments;
using System.Globalization;

namespace DravoTec.WinForms {
	#region Time labels

	/// <summary>
	/// Overrides Labels calculation scheme for those Axes displaying Datetime Labels
	/// </summary>
	class DateAxisScale : AxisDataCursor, AxisScaleData {
		/// <summary>
		/// Turned on only after the AutoFirstLabel check passes, so TransformValue snaps monthly
		/// steps to month end only in that case.
		/// </summary>
		bool alignToMonthEnd;
		bool isMonthly;
		bool isYearly;
		bool isHalfMonthly;
		bool isWeekly;
		bool isQuarterly;
		/// <summary>
		/// Year of the last monthly label that got the year suffix; -1 forces the suffix on the
		/// next label.
		/// </summary>
		int lastfirst;
		String sformat;
		String yearFormat;

		#region Constructors
		public DateAxisScale(Axis axis, IDataArray axisArray, int i) : base(axis, axisArray, i) {
		}

		#endregion

		#region AxisScaleData Members
		public void ScaleRange(ref double a, ref double b) {
		}

		public void ComputeTicks(double range, ref double min, ref double dif) {
			// Steps beyond a year are rounded to whole years, with a minor step of one year per
			// ten years or part of ten. For example, min 800 gives years 3, min 1095 and dif 365.
			if (min > 365.0) {
				double years = System.Math.Ceiling(min / 365.0);
				min = years * 365.0;
				dif = System.Math.Ceiling(years / 10.0) * 365.0;
				return;
			}
			double step = 0.0;
			double minorStep = 0.0;
			AxisFormat axisFormat = axis.LabelsFormat.Format;
			// For non-date formats, a step under one is raised to one and then, with step still
			// zero, returned as both min and dif.
			if (axisFormat != AxisFormat.Time && axisFormat != AxisFormat.DateTime && min < 1.0) {
				min = 1.0;
			} else {
				int count = _dTable.GetUpperBound(0) + 1;
				// The rows are in falling threshold order, so the first row below min wins. For
				// example, min 100 skips 180, matches 90 and gives step 180 with minor step 30.
				for (int row = 0; row < count; row++) {
					if (min > _dTable[row, 0]) {
						step = _dTable[row, 1];
						minorStep = _dTable[row, 2];
						break;
					}
				}
			}
			// No row matched because min is at or under the smallest threshold, so the value
			// itself is kept as the step.
			if (step == 0.0) {
				dif = min;
				return;
			}
			min = step;
			if ((axis.Style & AxisStyles.AutoMinorStep) != 0)
				dif = minorStep;
			else
				dif = 0.0;
		}

		/// <summary>
		/// Each row holds a threshold, the major step used when the requested step exceeds it, and
		/// the minor step.
		/// </summary>
		static double[,] _dTable = new double[,] {
				{ 180,  365,  30},
				{  90,  180,  30},
				{  60,   90,  30},
				{  30,   60,  15},
				{  14,   30,   7},
				{   7,   15,   7},
				{   1,    7,   1},
				{   0.5,  1,   1},
				{   0.25, 0.5, 1.0/24.0},
				{   0.125,0.25, 1.0/24.0},
				{ 1.0/12.0, 0.125, 1.0/24.0},
				{ 1.0/24.0, 1.0/12.0, 1.0/24.0},
				{ 1.0/48.0, 1.0/24.0, 1.0/96.0},
				{ 1.0/96.0, 1.0/48.0, 1.0/288.0},
				{ 1.0/144.0, 1.0/96.0, 1.0/288.0},
				{ 1.0/288.0, 1.0/144.0, 1.0/288.0},
				{ 1.0/1440.0, 1.0/288.0, 1.0/1440.0},
				{ 1.0/2880.0, 1.0/1440.0, 1.0/5760.0},
				{ 1.0/5760.0, 1.0/2880.0, 1.0/17280.0},
				{ 1.0/8640.0, 1.0/5760.0, 1.0/17280.0},
				{ 1.0/17280.0, 1.0/8640.0, 1.0/17280.0},
				{ 1.0/86400.0, 1.0/17280.0, 1.0/86400.0},
				{ 1.0/172800.0, 1.0/86400.0, 1.0/86400.0}
				};

		public double GetLabelPosition(double a, double b, double label_step, ref bool xlab) {
			bool forceCenter = false;
			DateTime date;

			InitializeData();
			unitScale = System.Math.Abs(label_step);
			a = base.SeekValue(a, b);
			isQuarterly = alignToMonthEnd = isWeekly = isHalfMonthly = isYearly = isMonthly = false;
			lastfirst = -1;

			// A step that is a whole multiple of 30 counts as monthly, and 90 counts as quarterly.
			// Only yearly steps under 730, quarterly steps and single months ask for centred
			// labels.
			if (unitScale >= 365) {
				isYearly = true;
				forceCenter = unitScale < 730;
			} else {
				int months = (int)unitScale / 30;
				if (months * 30 == unitScale) {
					isMonthly = true;
					if (months == 3) {
						isQuarterly = true;
						forceCenter = true;
					} else {
						forceCenter = months == 1;
					}
				} else if (unitScale == 15) {
					isHalfMonthly = true;
				} else if (unitScale == 7) {
					isWeekly = true;
				}
			}

			sformat = null;
			yearFormat = null;
			// Without AutoFirstLabel, sformat stays null, so FormatValue falls back to plain
			// number formatting.
			if ((axis.Style & AxisStyles.AutoFirstLabel) == 0) {
				return 0;
			}
			if ((axis.Style & AxisStyles.AutoCenter) != 0 && forceCenter) {
				xlab = true;
			}
			isInverted = xlab;
			alignToMonthEnd = true;

			if (xlab) {
				sformat = axis.LabelsFormat.CustomFormat;
				yearFormat = null;
				if (!string.IsNullOrEmpty(sformat)) {
					// Custom format slots split on ';' are: 0 for other steps, 1 for months, 2 for
					// the year suffix, 3 for quarters and 4 for years. Missing slots fall back to
					// the defaults below.
					String[] formats = sformat.Split(new char[] { ';' });
					if (isMonthly) {
						if (isQuarterly)
							sformat = formats.Length < 4 ? null : formats[3];
						else
							sformat = formats.Length < 2 ? null : formats[1];
						yearFormat = formats.Length < 3 ? null : formats[2];
					} else if (isYearly) {
						sformat = formats.Length < 5 ? null : formats[4];
					} else {
						sformat = formats[0];
					}
				}
				if (yearFormat == null)
					yearFormat = " `yy";
				if (sformat == null || sformat.Length == 0) {
					if (isMonthly) {
						if (isQuarterly) {
							sformat = "Q{q}";
						} else if (axis.LabelsFormat.Format != AxisFormat.LongDate) {
							sformat = "MMM";
						} else {
							sformat = "MMMM";
						}
					} else if (isYearly) {
						sformat = "yyyy";
					} else {
						sformat = null;
					}
				}
			}

			date = PaintUtils.FromOADateValue(a);
			if (isMonthly) {
				if (isQuarterly) {
					// Rounds up to the quarter's last month. For example, May (5) gives 7 / 3 * 3
					// = 6, so the label lands on June 30.
					int month = (date.Month + 2) / 3 * 3;
					date = new DateTime(date.Year, month, DateTime.DaysInMonth(date.Year, month));
				} else {
					int days = DateTime.DaysInMonth(date.Year, date.Month);
					if (date.Day != days)
						date = new DateTime(date.Year, date.Month, days);
				}
			} else if (isHalfMonthly) {
				if (date.Day <= 15)
					date = new DateTime(date.Year, date.Month, 15);
				else
					date = new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
			} else if (isWeekly) {
				// Moves to the coming Sunday. A Sunday has DayOfWeek 0, so it moves a full week.
				date = date.AddDays(7 - (int)date.DayOfWeek);
			} else if (isYearly) {
				date = new DateTime(date.Year, 12, DateTime.DaysInMonth(date.Year, 12));
			} else {
				// Other steps put the first label on the first whole multiple of the step at or
				// after a.
				date = PaintUtils.FromOADateValue(System.Math.Ceiling(a / unitScale) * unitScale);
			}

			double xx = PaintUtils.ToOADateValue(date);

			return AdvanceValue(true, xx - a, ref xx);
		}

		public double GetLabelValue(double value, double step, out bool first, out bool usetaily, ref double fix) {
			usetaily = true;
			first = HasDataSource();
			// A value at or past the step ends the stepping with 1.0, after resolving the ref
			// argument when a data source is attached.
			if (value >= step) {
				if (HasDataSource())
					fix = ResolveValue(value);
				return 1.0;
			}
			value = ResolveValue(value);
			double next = TransformValue(value);
			return AdvanceValue(false, next - value, ref fix);
		}

		protected override double TransformValue(double value) {
			DateTime date;

			date = PaintUtils.FromOADateValue(value);
			if (isMonthly) {
				// AddMonths clamps to shorter months, so Jan 31 gives Feb 28. The snap below then
				// keeps later steps on month ends, so Feb 28 plus one month gives Mar 28, which is
				// moved to Mar 31.
				date = date.AddMonths((int)(unitScale / 30.0));
				if (alignToMonthEnd) {
					int days = DateTime.DaysInMonth(date.Year, date.Month);
					if (date.Day < days)
						date = date.AddDays(days - date.Day);
				}
			} else if (isYearly) {
				date = date.AddYears((int)(unitScale / 365.0));
			} else if (isHalfMonthly) {
				int maxday = DateTime.DaysInMonth(date.Year, date.Month);
				// Half-monthly steps alternate between the 15th and the month's last day. From the
				// last day, the next step is the 15th of the following month.
				if (date.Day < 15) {
					date = new DateTime(date.Year, date.Month, 15);
				} else if (date.Day != maxday) {
					date = new DateTime(date.Year, date.Month, maxday);
				} else {
					date = new DateTime(date.Year, date.Month, 15);
					date = date.AddMonths(1);
				}
			} else {
				return value + unitScale;
			}

			return PaintUtils.ToOADateValue(date);
		}

		public String FormatValue(double value, ValueFormat valueFormat) {
			if (sformat == null) {
				return valueFormat.FormatNumber(value);
			}
			DateTime date2 = PaintUtils.FromOADateValue(value);
			int year = date2.Year;
			CultureInfo culture = valueFormat.Culture;
			String formatText;
			if (isQuarterly) {
				// Months 1-3 give quarter 1, months 4-6 give 2, and so on, and this value replaces
				// the {q} placeholder.
				int quarter = (date2.Month - 1) / 3 + 1;
				formatText = sformat.Replace("{q}", quarter.ToString(culture));
			} else {
				formatText = sformat;
			}
			// Only the first monthly label of each year gets the year suffix. GetLabelPosition resets
			// lastfirst to -1 so that the first label always gets it.
			if (isMonthly && year != lastfirst) {
				lastfirst = year;
				return date2.ToString(formatText + yearFormat, culture);
			}
			return date2.ToString(formatText, culture);
		}
		#endregion
	}

	#endregion
}
