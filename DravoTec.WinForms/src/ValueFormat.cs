/*
 * Holds a number/date format made of a standard AxisFormat plus a decimal count, or a user-set
 * custom format string, and uses it to turn doubles into text and text back into doubles with a
 * culture resolved through the ambient. The customFormat field is the one string the formatting
 * methods read: with no custom format set, InvalidateFormat fills it from Format and Decimals. The
 * property setters rebuild it and ask the ambient to repaint, adding formatChanged when the first
 * format character changes. Date formats convert the double through PaintUtils to and from
 * DateTime. Serialization stores only a user-set custom format and, on load, clears state, reads
 * it back, then regenerates the format string.
 */
namespace DravoTec.WinForms 
{
    using System;
    using System.ComponentModel;
    
    using DravoTec.WinForms.Internal;
    using System.Globalization;

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class ValueFormat: IPersistable, IRequiresAmbient
    {
        /// <summary>
        /// With format at its default None and decimals 0, InvalidateFormat(false) sets
        /// customFormat to "f0" without repainting.
        /// </summary>
        public ValueFormat()
        {
            decimals = 0;
            InvalidateFormat(false);
            customSeparatorPosition = -1;
            culture = default(AmbientCulture);
        }

        /// <summary>
        /// The chained parameterless constructor runs first, so the format string is built before
        /// the ambient is set and no repaint is requested.
        /// </summary>
        internal ValueFormat(IAmbient a) : this()
        {
            ambient = a;
        }

        #region IRequiresAmbient Members
        /// <summary>
        /// The ambient is used both for repaint requests and for resolving the culture.
        /// </summary>
        void IRequiresAmbient.SetAmbient(IAmbient a)
        {
            ambient = a;
        }
        #endregion

        #region IPersistable Members
        void IPersistable.Serialize(bool store, IPersistBase px)
        {
            // The same call reads or writes depending on the persister, and None is the default
            // value.
            format = (AxisFormat)px.Serialize("Format",
                (Enum)format,
                (Enum)AxisFormat.None);

            px.Serialize("Decimals", ref decimals, 0);

            if (store)
            {
                // Without a user format, customFormat holds the generated standard string, so null
                // is written instead to keep that derived string from loading back as a custom
                // format.
                if ((flags & ValueFormatFlags.HasCustomFormat) == 0)
                {
                    string customTemp = null;
                    px.Serialize("CustomFormat", ref customTemp);
                }
                else
                {
                    px.Serialize("CustomFormat", ref customFormat);
                }
            }
            else
            {
                // Before loading, the old custom format and separator are cleared so that a
                // missing entry falls back to the standard format. The HasCustomFormat flag is
                // cleared as well and set again only when a custom format is loaded.
                customFormat = null;
                flags &= (~ValueFormatFlags.HasCustomFormat);
                customSeparatorPosition = -1;
                px.Serialize("CustomFormat", ref customFormat);

                if (!string.IsNullOrEmpty(customFormat))
                {
                    flags |= ValueFormatFlags.HasCustomFormat;
                    // Records the first ';' so date formatting can use only the section before it,
                    // e.g. "dd.MM;0.0" gives 5.
                    customSeparatorPosition = customFormat.IndexOf(';');
                }
            }

            culture.Serialize("Culture", store, px);

            // Rebuilds customFormat from the loaded Format and Decimals when no custom format was
            // loaded, without repainting.
            if (!store)
                InvalidateFormat(false);
        }
        #endregion

        #region IPersistableMembers
        RepaintFlags repaint;
        /// <summary>
        /// Extra repaint flags that are ORed into every repaint request this object makes.
        /// </summary>
        internal RepaintFlags AffectedMargins
        {
            get { return repaint; }
            set { repaint = value; }
        }
        #endregion

        #region Private section
        private IAmbient ambient;

        [Flags]
        private enum ValueFormatFlags
        {
            HasCustomFormat = 0x01,
        }

        private ValueFormatFlags flags;
        private AxisFormat format;
        private string customFormat;
        //-1 : there is no separator
        private int customSeparatorPosition;
        // digits after decimal place
        private int decimals;
        private AmbientCulture culture;

        /// <summary>
        /// Returns the first character of the active format, or '_' when there is none; callers
        /// compare it before and after a change, e.g. "f2" to "N2" changes 'f' to 'N'.
        /// </summary>
        internal char FirstFormatChar()
        {
            return customFormat != null ? customFormat[0] : '_';
        }

        /// <summary>
        /// Does nothing while a custom format is set, so a user string is never overwritten;
        /// otherwise regenerates it, e.g. Currency with Decimals 2 gives "C2".
        /// </summary>
        internal void InvalidateFormat(bool renderNow)
        {
            if ((flags & ValueFormatFlags.HasCustomFormat) != 0)
                return;

            char oldSeparatorChar = FirstFormatChar();

            customFormat = FormatString;

            // Repainting is skipped during construction and loading (renderNow false) and whenever
            // no ambient is attached.
            if (renderNow && ambient != null)
            {
                RepaintFlags flagsToRepaint = repaint | RepaintFlags.design | RepaintFlags.legendReinit;
                if (FirstFormatChar() != oldSeparatorChar)
                {
                    flagsToRepaint |= RepaintFlags.formatChanged;
                }
                ambient.Repaint(flagsToRepaint);
            }
        }

        /// <summary>
        /// Numeric formats append the decimal count as precision, e.g. Number with 3 gives "N3";
        /// date and time formats ignore Decimals.
        /// </summary>
        private string FormatString
        {
            get
            {
                switch (format)
                {
                    case AxisFormat.LongDate:
                        // e.g. 'Friday, February 17, 2006'
                        return "D";
                    case AxisFormat.Scientific:
                        return "E" + decimals;
                    case AxisFormat.Time:
                        // e.g. '10:15:10'
                        return "T";
                    case AxisFormat.Date:
                        // e.g. '02/17/06'
                        return "d";
                    case AxisFormat.DateTime:
                        // e.g. '02/17/2006 10:15:10'
                        return "G";
                    case AxisFormat.Currency:
                        return "C" + decimals;
                    case AxisFormat.Number:
                        return "N" + decimals;
                    case AxisFormat.Percentage:
                        // e.g. 0.001 = 0.10%
                        return "P" + decimals;
                    case AxisFormat.None:
                    default:
                        return "f" + decimals;
                }
            }
        }

        /// <summary>
        /// Date formats turn the double into a DateTime and go through FormatDateTime so a ';'
        /// section split applies; other formats use the whole active string.
        /// </summary>
        private string FormatDouble(double value, CultureInfo culture)
        {
            switch (format)
            {
                case AxisFormat.Date:
                case AxisFormat.LongDate:
                case AxisFormat.Time:
                case AxisFormat.DateTime:
                    return FormatDateTime(PaintUtils.FromOADateValue(value), culture);
                case AxisFormat.Percentage:
                    // The culture is cloned before changing its number format so the shared
                    // culture passed in keeps its own percent pattern; pattern 1 puts the sign
                    // directly after the number.
                    culture = (CultureInfo)culture.Clone();
                    culture.NumberFormat.PercentPositivePattern = 1;
                    break;
            }

            return value.ToString(customFormat, culture);
        }

        /// <summary>
        /// Picks NumberStyles from the format so the text the matching FormatDouble would produce
        /// can be read back.
        /// </summary>
        private double ParseDouble(string s, CultureInfo culture)
        {
            double factor = +1;

            // These base styles alone apply to None, so thousands separators and exponents are
            // accepted only by the cases below.
            NumberStyles style =
                  NumberStyles.AllowLeadingSign
                | NumberStyles.AllowTrailingSign
                | NumberStyles.AllowParentheses
                | NumberStyles.AllowDecimalPoint;

            switch (format)
            {
                case AxisFormat.Scientific:
                    style |= NumberStyles.AllowExponent;
                    break;

                case AxisFormat.Currency:
                    style |= NumberStyles.AllowThousands
                          | NumberStyles.AllowCurrencySymbol;
                    break;

                case AxisFormat.Number:
                    style |= NumberStyles.AllowThousands;
                    break;

                case AxisFormat.Date:
                case AxisFormat.LongDate:
                case AxisFormat.Time:
                case AxisFormat.DateTime:
                    // Date formats are parsed as a DateTime with the culture and converted back to
                    // the double form.
                    return PaintUtils.ToOADateValue(DateTime.Parse(s, culture));

                case AxisFormat.Percentage:
                    // Everything from the '%' on is cut off, and the result is divided by 100,
                    // e.g. "12.5%" gives 12.5 / 100 = 0.125.
                    int n = s.IndexOf('%');
                    if (n >= 0)
                    {
                        s = s.Substring(0, n);
                    }
                    style |= NumberStyles.AllowTrailingWhite
                          |  NumberStyles.AllowThousands;
                    factor = 100;
                    break;
            }

            return double.Parse(s, style, culture) / factor;
        }
        #endregion

        /// <summary>
        /// Shallow copy: the ambient reference is shared with the original.
        /// </summary>
        internal ValueFormat Clone()
        {
            return (ValueFormat)this.MemberwiseClone();
        }

        //Format a value directly regardless of CustomFormat setting
        internal string FormatWithStandardFormat(double value)
        {
            // Temporarily swaps in the standard string and clears the separator so FormatNumber
            // ignores the user format, then restores both fields.
            string oldValue = customFormat;
            int oldSeparator  = this.customSeparatorPosition;
            customFormat = FormatString;
            this.customSeparatorPosition = -1;
            string s = FormatNumber(value);
            customFormat = oldValue;
            this.customSeparatorPosition = oldSeparator;
            return s;
        }

        public override string ToString()
        {
            return "Number/Date Format";
        }

        #region Public section
        /// <summary>
        /// A number/date format
        /// </summary>
        [DefaultValue("")]
        [EldevexDescription("ValueFormat.CustomFormat")]
        [NotifyParentProperty(true)]
        public string CustomFormat
        {
            // Hides the generated standard string, so an unset custom format reads as "", matching
            // the DefaultValue.
            get { return ((flags & ValueFormatFlags.HasCustomFormat) != 0)
                ? customFormat
                : ""; }
            // Null or empty clears the custom flag, and the final InvalidateFormat then
            // regenerates and repaints with the standard string; a non-empty value repaints here,
            // and InvalidateFormat returns early because the flag is set.
            set
            {
                char oldFirstChar = FirstFormatChar();
                customFormat = value;
                if (string.IsNullOrEmpty(customFormat))
                {
                    flags &= (~ValueFormatFlags.HasCustomFormat);
                    customSeparatorPosition = -1;
                }
                else
                {
                    flags |= ValueFormatFlags.HasCustomFormat;
                    customSeparatorPosition = customFormat.IndexOf(';');
                    if (ambient != null)
                    {
                        RepaintFlags flagsToRepaint = repaint | RepaintFlags.design | RepaintFlags.legendReinit;
                        if (FirstFormatChar() != oldFirstChar)
                            flagsToRepaint |= RepaintFlags.formatChanged;
                        ambient.Repaint(flagsToRepaint);
                    }
                }
                InvalidateFormat(true);
            }
        }
        /// <commentsfrom cref="AxisFormat"/>
        [DefaultValue(AxisFormat.None)]
        [EldevexDescription("ValueFormat.Format")]
        [NotifyParentProperty(true)]
        public AxisFormat Format {
            get { return format; }
            // While a custom format is set this triggers no repaint, yet Format still chooses the
            // date, percent and parsing branches.
            set { 
                format = value;
                InvalidateFormat(true);
            }
        }
        /// <summary>
        /// Decimal Digits After Decimal Place
        /// </summary>
        [DefaultValue(0)]
        [EldevexDescription("ValueFormat.Decimals")]
        [NotifyParentProperty(true)]
        public int Decimals 
       {
            get { return decimals; }
            set
            {
                // No range check; the value is appended to the standard format string, e.g. 2 with
                // Number gives "N2".
                decimals = value;
                InvalidateFormat(true);
            }
        }

        /// <commentsfrom cref="double.ToString(IFormatProvider)"/>
        /// <param name="d">A double to format</param>
        /// <returns><c>Culture</c> string for the value specified</returns>
        public string FormatNumber(double d) {
            return FormatDouble(d, Culture);
        }

        /// <commentsfrom cref="DateTime.ToString(string, IFormatProvider)"/>
        /// <param name="dt">A DateTime to format</param>
        /// <returns><c>Culture</c> string for the value specified</returns>
        public string FormatDateTime(DateTime dt)
        {
            return FormatDateTime(dt, Culture);
        }

        /// <commentsfrom cref="DateTime.ToString(string, IFormatProvider)"/>
        /// <param name="dt">A DateTime to format</param>
        /// <param name="format">IFormatProvider to use for formatting, overriding <c>Culture</c> if available</param>
        /// <returns>format string for the value specified</returns>
        public string FormatDateTime(DateTime dt, IFormatProvider format)
        {
            // A ';' at position 0 is not treated as a split, so the whole string is used in that
            // case.
            if (customSeparatorPosition > 0)
                return dt.ToString(customFormat.Substring(0, customSeparatorPosition), format);

            return dt.ToString(customFormat, format);
        }

        /// <commentsfrom cref="double.Parse(string, IFormatProvider)"/>
        /// <param name="s">A string representation of a double</param>
        /// <returns>double value for the string specified</returns>
        public double Parse(string s) {
            return ParseDouble(s, Culture);
        }

        /// <summary>
        /// Convinient method to set or retrive <c>CultureInfo</c> instance
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CultureInfo Culture
        {
            // Resolved through the ambient on every read, so the result can change with the
            // ambient.
            get { return culture.Get(ambient); }
            set { culture.Set(value); }
        }

        /// <summary>
        /// Return if <c>Format</c> is set to <c>AxisFormat.DateTime</c> or one of its specific members
        /// </summary>
        [Browsable(false)]
        public bool IsDateTime {
            // Counts on every AxisFormat value numbered from Date upward being a date or time
            // format.
            get { return (int)format >= (int)AxisFormat.Date; } 
        }

        /// <summary>
        /// <c>true</c> if <c>Format</c> is set to present date formating (<c>AxisFormat.Date</c> or <c>AxisFormat.LongDate</c>)
        /// </summary>
        [Browsable(false)]
        public bool IsDate {
            get { return format == AxisFormat.Date || format == AxisFormat.LongDate; }
        } 
        
        /// <summary>
        /// <c>true</c> if <c>Format</c> is set to <c>AxisFormat.Time</c> or <c>AxisFormat.DateTime</c>
        /// </summary>
        [Browsable(false)]
        public bool IsTime {
            get { return format == AxisFormat.DateTime || format == AxisFormat.Time; }
        }

        /// <summary>
        /// Return <c>true</c> if Format is set to <c>AxisFormat.Percentage</c>
        /// </summary>
        [Browsable(false)]
        public bool IsPercentage {
            get { return format == AxisFormat.Percentage; }
        } 
        #endregion

    }
}
