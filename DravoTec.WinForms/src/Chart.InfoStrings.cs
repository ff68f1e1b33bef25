/*
 * Turns a mask of percent codes into the text shown for one chart point, and provides helpers that
 * fetch localized strings and map license flags to a message key. GetInfoString needs the active
 * data, the series attributes and the axis formats. With no mask it takes one from the gallery
 * type or from LookupString, which prefers an entry in messageTable over the loaded string
 * resources. GetResourceString opens and closes a resource set on every call, and
 * GetFormattedResource formats the result with the current culture.
 */
namespace DravoTec.WinForms
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Data;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.Globalization;
	using System.Text;
	using System.Windows.Forms;
	using System.Resources;
	using System.Threading;
	using System.Runtime.Serialization;

	using DravoTec.WinForms.Internal;

	using S = System.String;

	/// <summary>
	/// Chart class.
	/// </summary>
	/// <exclude/>
	public partial class Chart : Control, IDeserializationCallback, IFrameClient, IAdornmentHost, IContainerX, IDualData, IDataAmbient, IPaintDCHost, IPersistable, ISerializable, ISupportInitialize, IChartHost
	{
		#region Private / Protected
		/// <summary>
		/// Builds the info string of a point by expanding the % codes of a mask.
		/// </summary>
		private string GetInfoString(string mask, HitType hitType, int seriesIndex, int pointIndex, GetInfoStringFlag flags, string newLine)
		{
			IData data = activeDataValues;
			// Negative indexes are clamped to 0 for data lookups, while %N and %S still print the
			// raw indexes passed in.
			int series = Math.Max(seriesIndex, 0);
			int point = Math.Max(pointIndex, 0);
			SeriesAttributes attr = GetSeriesAttributes(series);
			Axis axisX = attr.AxisX;
			Axis axisY = attr.AxisY;
			ValueFormat formatX = axisX.GetActiveFormat();
			ValueFormat formatY = axisY.GetActiveFormat();
			Gallery gallery = attr.Gallery;
			GalleryProp typeProp = attr.TypeProp;
			int points = data.Points;
			// Initial (from) values are used only when YFrom holds data and the gallery declares
			// UseIniValues.
			bool iniData = data.YFrom.HasData && (typeProp & GalleryProp.UseIniValues) != 0;
			int firstSeries = -1;
			bool multiGallery = globalAttributes.HasMultiFlag(MultiFlag.Gallery);
			CultureInfo culture = Culture;
			// Decimals of 2 gives "N2", so a share of 12.345 prints as 12.35 in the chart culture.
			string percentFormat = "N" + formatY.Decimals.ToString(CultureInfo.InvariantCulture);
			bool hasX = data.X.HasData;
			StringBuilder sb = new StringBuilder(128);
			if (mask == null)
			{
				if ((typeProp & GalleryProp.InfoString) != 0)
				{
					// The hit type value is reused directly as attribute flags, then the XData and
					// IniData bits are added.
					GalleryAttrFlag attrFlags = (GalleryAttrFlag) hitType;
					if (hasX)
						attrFlags |= GalleryAttrFlag.XData;
					if (iniData)
						attrFlags |= GalleryAttrFlag.IniData;
					mask = (string) attr.GalleryType.GetAttr
					(
						(int) attr.Gallery,
						GalleryAttribute.InfoString,
						(int) attrFlags,
						null
					);
				}
				else
				{
					// The order of checks decides which mask wins: a candlestick series with X
					// data still gets Mask.OHLC, and Mask.Between applies only when nothing
					// earlier matched.
					string key;
					if ((typeProp & GalleryProp.Percentage) != 0)
						key = "Mask.Percentage";
					else if (gallery == Gallery.OpenHighLowClose || gallery == Gallery.Candlestick)
						key = "Mask.OHLC";
					else if (gallery == Gallery.HighLowClose)
						key = "Mask.HLC";
					else if (iniData)
						key = "Mask.Ini";
					else if (hasX)
						key = "Mask.XY";
					else if (hitType == HitType.Between)
						key = "Mask.Between";
					else
						key = "Mask.Default";
					mask = LookupString(key);
				}
			}

			int seriesPerGroup;
			{
				// The number of series a gallery paints together falls back to RequiredSeries; it
				// sizes the group that digit offsets address.
				object paintCount = attr.GalleryType.GetAttr
				(
					(int) attr.Gallery,
					GalleryAttribute.NumSeriesPaint,
					null,
					null
				);
				if (paintCount != null)
					seriesPerGroup = (int) paintCount;
				else
					seriesPerGroup = attr.RequiredSeries;
			}

			// Totals start as Hidden and are computed once, on the first code that needs them,
			// then reused for the rest of the mask.
			double seriesTotal = Hidden, pointTotal = Hidden;
			double seriesAux1, seriesAux2, pointAux1, pointAux2;
			// These counters let a repeated code step through later points: a second %v reads
			// point + 1, wrapping modulo the point count.
			int valueCount = 0, legendCount = 0, keyLegendCount = 0, xCount = 0, iniCount = 0;
			int length = mask.Length;
			int pos = 0;
			while (pos < length)
			{
				bool skipSeparators = false;
				if (mask[pos] != '%')
				{
					if (newLine != null && mask[pos] == '\n')
						sb.Append(newLine);
					else
						sb.Append(mask[pos]);
				}
				else
				{
					pos++;
					// A % at the very end of the mask yields '\0', which matches no case, so
					// nothing is appended.
					char code = pos < length ? mask[pos] : '\0';
					// A % followed by a digit or a lowercase a to f is literal text: the default
					// case writes the % and leaves that character to be copied, so "%5" stays
					// "%5".
					bool isHexDigit = (code >= '0' && code <= '9') || (code >= 'a' && code <= 'f');
					int offset = -1;
					// A code followed by a digit, such as "%v2", addresses a series within the
					// current group; the digit is consumed here.
					if (!isHexDigit && pos + 1 < length)
					{
						char next = mask[pos + 1];
						if (char.IsDigit(next))
						{
							if (firstSeries == -1)
							{
								// With 3 series per group, series 5 gives firstSeries 3; with
								// mixed galleries the group starts at the earliest preceding
								// series of the same gallery.
								if (!multiGallery)
									firstSeries = series / seriesPerGroup * seriesPerGroup;
								else
								{
									firstSeries = series;
									while (firstSeries > 0 && GetSeriesAttributes(firstSeries - 1).Gallery == gallery)
										firstSeries--;
								}
							}

							// The digit '1' gives offset 0; '0' gives -1, which later code treats
							// as no offset.
							offset = next - '1';
							pos++;
							// An offset past the group ends expansion, returning only the text
							// built so far.
							if (offset >= seriesPerGroup)
								return sb.ToString();
						}
					}

					ILabelCollection labels;
					string text;
					switch (code)
					{
						case '%':
							sb.Append('%');
							break;

						case 'L':
							text = null;
							if (pointAttributes != null)
							{
								// Point text set for this series wins; otherwise the text set for
								// the point across all series (series -1) is used.
								PointAttributes pointAttr = pointAttributes.GetAtOrNull(series, point);
								if (pointAttr != null)
									text = pointAttr.Text;
								if (text == null)
								{
									pointAttr = pointAttributes.GetAtOrNull(-1, point);
									if (pointAttr != null)
										text = pointAttr.Text;
								}
							}

							if (text != null)
								sb.Append(text);
							break;

						case 'N':
							sb.Append(pointIndex);
							break;

						case 'S':
							sb.Append(seriesIndex);
							break;

						case 'P':
						case 'T':
							if (DataValues.IsHiddenValue(pointTotal))
								pointTotal = data.GetPointTotal(point, out pointAux1, out pointAux2);
							if (code == 'T')
								sb.Append(formatY.FormatNumber(pointTotal));
							else
							{
								// The value is this point's share of the total across series; a
								// zero total prints 0 instead of dividing.
								double percent = pointTotal == 0d ? 0d : data.Y[offset >= 0 ? firstSeries + offset : series, point] / pointTotal * 100d;
								sb.Append(percent.ToString(percentFormat, culture));
							}
							break;

						case 'p':
						case 't':
							if (DataValues.IsHiddenValue(seriesTotal))
								seriesTotal = data.GetSeriesTotal(series, out seriesAux1, out seriesAux2);
							if (code == 't')
								sb.Append(formatY.FormatNumber(seriesTotal));
							else
							{
								double percent = seriesTotal == 0d ? 0d : data.Y[offset >= 0 ? firstSeries + offset : series, point] / seriesTotal * 100d;
								sb.Append(percent.ToString(percentFormat, culture));
							}
							break;

						case 's':
							labels = data.GetSeriesAttributes();
							if (labels == null)
							{
								skipSeparators = true;
								break;
							}

							// With an offset the label comes from firstSeries + offset, so "%s2"
							// names the second series of the group.
							text = labels[offset >= 0 ? firstSeries + offset : series];
							if (text == null || text.Length == 0)
								skipSeparators = true;
							else
								sb.Append(PaintUtils.PassThroughString(culture, text, flags));
							break;

						case 'l':
							labels = data.GetValuesLegend(false);
							if (labels == null)
							{
								skipSeparators = true;
								// The counter advances even with no legend, so later %l codes stay
								// aligned with their points.
								legendCount++;
								break;
							}

							if (offset < 0)
								offset = legendCount++;
							// Without a digit, successive %l codes take the labels of successive
							// points, wrapping past the last point.
							text = labels[(point + offset) % points];
							if (text == null || text.Length == 0)
								skipSeparators = true;
							else
								sb.Append(PaintUtils.PassThroughString(culture, text, flags));
							break;

						case 'k':
							labels = data.GetValuesLegend(true);
							if (labels != null)
							{
								text = labels[(point + keyLegendCount) % points];
								if (text == null || text.Length == 0)
									skipSeparators = true;
								else
									sb.Append(PaintUtils.PassThroughString(culture, text, flags));
							}

							// Advanced whether or not the legend exists, so each %k maps to a
							// fixed point step.
							keyLegendCount++;
							break;

						case 'x':
							if (hasX)
							{
								// X values are divided by the axis ScaleUnit before formatting,
								// matching how the axis shows them.
								sb.Append(formatX.FormatNumber(data.X[series, (point + xCount) % points] / axisX.ScaleUnit));
								xCount++;
							}
							break;

						case 'i':
							if (iniData)
							{
								sb.Append(formatY.FormatNumber(data.YFrom[series, (point + iniCount) % points] / axisY.ScaleUnit));
								iniCount++;
							}
							break;

						case 'v':
							double value;
							if (offset >= 0)
								value = data.Y[firstSeries + offset, point];
							else
							{
								value = data.Y[series, (point + valueCount) % points];
								valueCount++;
							}

							sb.Append(formatY.FormatNumber(value / axisY.ScaleUnit));
							break;

						default:
							if (isHexDigit)
							{
								sb.Append('%');
								// Stepping back makes the digit after the % be copied as ordinary
								// text on the next pass.
								pos--;
							}
							break;
					}
				}

				pos++;
				// After an empty label, following newlines, spaces and dashes are dropped, so "%s
				// - %v" with no series label prints only the value.
				if (skipSeparators)
				{
					while (pos < length && (mask[pos] == '\n' || mask[pos] == ' ' || mask[pos] == '-'))
						pos++;
				}
			}

			return sb.ToString();
		}

		internal S ValidateLicense(out S licb)
		{
			// licb stays null only for the expired case; otherwise it carries the flags in
			// hexadecimal next to the returned resource key name.
			licb = null;
			LicenseFlags c = licenseInfo.GetRuntimeFlags();
			int code = (int) c;
			if ((c & LicenseFlags.a) != 0)
				return "LicExpired";
			if ((c & LicenseFlags.x) != 0)
			{
				licb = code.ToString("X", Culture);
				return "LicInvalid";
			}

			licb = code.ToString("X", Culture);
			return "LicError";
		}

		internal static S GetResourceString(S name)
		{
			ResourceManager manager = CreateResourceManager("CfxStrings", null);
			// The lookup uses the UI culture and, with tryParents true, falls back to parent
			// cultures; the set is closed after the single read.
			ResourceSet resources = manager.GetResourceSet(Thread.CurrentThread.CurrentUICulture, true, true);
			S value = resources.GetString(name);
			resources.Close();
			return value;
		}

		internal static S GetFormattedResource(string name, params object[] args)
		{
			S format = GetResourceString(name);
			// The text is looked up by UI culture but its placeholders are formatted with the
			// current culture.
			return string.Format(Thread.CurrentThread.CurrentCulture, format, args);
		}

		private S LookupString(string key)
		{
			// A non-null entry in messageTable overrides the resource text.
			if (messageTable != null)
			{
				string value = (string) messageTable[key];
				if (value != null)
					return value;
			}

			// String resources are loaded lazily on the first lookup that misses messageTable.
			if (stringResourceSet == null)
				EnsureStringResources();
			return stringResourceSet.GetString(key);
		}
		#endregion Private / Protected
	}
}
