/*
 * Prints and previews a chart through a PrintDocument, holding the print options that are
 * persisted with the chart: colors, resolution, compression, orientation, margins and background.
 * Print, PrintDialog and PrintPreview each obtain a document through CreateDocument, run it, then
 * dispose it and clear the field so the next call builds a new one. The document's BeginPrint
 * handler saves the chart's style and axis scroll positions and sets the scale resolution.
 * PrintPage lays out once and then scrolls the X axis page by page, and EndPrint restores what was
 * saved. PageSetup edits only the stored margins and orientation, which the next created document
 * picks up.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Windows.Forms;

using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
namespace DravoTec.WinForms
{
	/// <include file="DocTags.Main.xml" path="help/base[@name='DocExpFx']/*"/>
	/// <include file="DocTags.Main.xml" path="help/base[@name='Chart.Printer']/*"/>
	public class Printer : IPersistable, IRequiresAmbient, IDisposable
	{
		/// <include file="DocTags.Main.xml" path="help/ctor[@name='Printer']/*"/>
		public Printer()
		{
			// Margins are in hundredths of an inch, so each default margin is half an inch.
			m_marginsOfDoc = new PersistentMargins(50, 50, 50, 50);
		}
		internal Printer(Chart chart):
			this()
		{
			m_chart = chart;
			// The chart serves as both the drawn chart and the ambient that supplies strings and
			// scale info.
			m_pAmb = chart;
		}
		void IDisposable.Dispose()
		{
			if(m_document != null)
				m_document.Dispose();
		}
		#region IRequiresAmbient Members
		void IRequiresAmbient.SetAmbient(IAmbient pAmb)
		{
			m_pAmb = pAmb;
			// The ambient must be a Chart, or this cast throws.
			m_chart = (Chart)pAmb;
		}
		#endregion

		#region IPersistable Members
		/// <summary>
		/// The same calls both load and save, so bLoad is not consulted; the last argument of each
		/// call is the default value.
		/// </summary>
		void IPersistable.Serialize(bool bLoad, IPersistBase pX)
		{
			pX.Serialize("ForceColors", ref m_bForceColors, false);
			pX.Serialize("UsePrinterResolution", ref m_bUsePrinterResolution, false);
			pX.Serialize("Compress", ref m_bCompress, false);
			m_eOrientation = (PageOrientation)pX.Serialize("Orientation", m_eOrientation, PageOrientation.Default);
			m_marginsOfDoc = (PersistentMargins)pX.Serialize("Margins", m_marginsOfDoc, "MyMargins", ObjFlags.NewInstance);
			pX.Serialize("DrawBackground", ref m_bDrawBackground, false);
		}
		#endregion

		void CreateDocument()
		{
			// Title, orientation, margins and event handlers are applied only to a document this
			// method creates; an existing one is reused as is.
			if(m_document != null)
				return;
			m_document = new PrintDocument();
			// The first title names the print job when titles are in use; otherwise the string
			// table's "Chart" entry is used.
			if(m_chart.ShouldSerializeTitles() && (m_chart.Titles[0] != null))
				m_document.DocumentName = m_chart.Titles[0].Text;
			else
				m_document.DocumentName = m_pAmb.GetStringFromTable("Chart");
			// Default leaves the printer's own orientation untouched.
			if(m_eOrientation != PageOrientation.Default)
				m_document.DefaultPageSettings.Landscape = (m_eOrientation == PageOrientation.Landscape);
			if(m_marginsOfDoc != null)
				m_document.DefaultPageSettings.Margins = m_marginsOfDoc;
			m_document.BeginPrint += new PrintEventHandler(OnPrintStart);
			m_document.EndPrint += new PrintEventHandler(OnPrintEnd);
			m_document.PrintPage += new PrintPageEventHandler(OnPrintPage);
			printingSelectedRange = false;
		}
		/// <summary>
		/// Gets or sets the System.Drawing.Printing.PrintDocument used to controlp printing of the chart.
		/// </summary>
		/// <include file="DocTags.Main.xml" path="help/prop[@name='Printer.Document']/*"/>
		public PrintDocument Document
		{
			get
			{
				if(m_document == null)
					CreateDocument();
				return m_document;
			}
			set
			{
				// A replaced document is disposed here, so the caller hands over ownership of the
				// new one.
				if(m_document != null)
					m_document.Dispose();
				m_document = value;
			}
		}
		/// <summary>
		/// Prints the chart object. 
		/// </summary>
		/// <include file="DocTags.Main.xml" path="help/method[@name='Printer.Print']/*"/>
		public void Print()
		{
			Print(0, 0);
		}
		/// <summary>
		/// Prints the chart object choosing the pages to be printed 
		/// allowing you to specify the same page for fromPage to toPage, to just print a single page.
		/// </summary>
		/// <include file="DocTags.Main.xml" path="help/method[@name='Printer.Print_int_int']/*"/>
		public void Print(int fromPage, int toPage)
		{
			CreateDocument();
			// Passing -1 for both prints only the current view. Print() passes 0 and 0, which
			// OnPrintStart turns into page 1 and OnPrintPage into the last page, so every page is
			// printed.
			if(fromPage == -1 && toPage == -1)
				printingSelectedRange = true;
			else
			{
				if(fromPage >= 0)
					m_document.PrinterSettings.FromPage = fromPage;
				if(toPage >= 0)
					m_document.PrinterSettings.ToPage = toPage;
			}
			m_document.Print();
			// The document is discarded after each job, so the next call rebuilds it from the
			// current settings.
			m_document.Dispose();
			m_document = null;
		}
		/// <summary>
		/// Prints the chart object. 
		/// </summary>
		/// <include file="DocTags.Main.xml" path="help/method[@name='Printer.PrintDialog']/*"/>
		public DialogResult PrintDialog()
		{
			return PrintDialog(false);
		}
		/// <include file="DocTags.Main.xml" path="help/method[@name='Printer.PrintDialog_bool']/*"/>
		public DialogResult PrintDialog(bool fromTo)
		{
			CreateDocument();
			PrintDialog printDialog = new PrintDialog();
			printDialog.Document = m_document;
			printDialog.AllowSomePages = fromTo;
			printDialog.AllowSelection = true;
			DialogResult result = printDialog.ShowDialog();
			if(result == DialogResult.OK)
			{
				m_document = printDialog.Document;
				// Choosing Selection in the dialog prints the current view without scrolling.
				printingSelectedRange = (printDialog.PrinterSettings.PrintRange == PrintRange.Selection);
				m_document.Print();
			}
			printDialog.Dispose();
			// Disposed whether or not the user confirmed.
			m_document.Dispose();
			m_document = null;
			return result;
		}

		/// <summary>
		/// Shows the chart object in a full page preview screen. 
		/// </summary>
		/// <include file="DocTags.Main.xml" path="help/method[@name='Printer.PrintPreview']/*"/>
		public DialogResult PrintPreview()
		{
			CreateDocument();
			DialogResult result;
			PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
			printPreviewDialog.Document = m_document;
			result = printPreviewDialog.ShowDialog();
			printPreviewDialog.Dispose();
			m_document.Dispose();
			m_document = null;
			return result;
		}
		/// <include file="DocTags.Main.xml" path="help/method[@name='Printer.PageSetup']/*"/>
		public DialogResult PageSetup()
		{
			DialogResult result = default(DialogResult);

			PageSetupDialog pageSetupDialog = new PageSetupDialog();
			// The dialog edits a fresh PageSettings seeded from the stored values, and paper and
			// printer choices are disabled.
			PageSettings pageSettings = new PageSettings();
			if(m_marginsOfDoc != null)
				pageSettings.Margins = m_marginsOfDoc;
			if(m_eOrientation != PageOrientation.Default)
				pageSettings.Landscape = (m_eOrientation == PageOrientation.Landscape);
			pageSetupDialog.PageSettings = pageSettings;
			pageSetupDialog.AllowPaper = false;
			pageSetupDialog.AllowPrinter = false;
			result = pageSetupDialog.ShowDialog();
			if(result == DialogResult.OK)
			{
				m_marginsOfDoc = new PersistentMargins(pageSettings.Margins);
				// After OK the orientation is always explicit, never Default.
				m_eOrientation = (pageSettings.Landscape) ? PageOrientation.Landscape : PageOrientation.Portrait;
			}
			return result;
		}

		void OnPrintStart(object sender, PrintEventArgs ev)
		{
			// BeginUpdate and this IgnoreLayout decrement are undone by CancelUpdate and the
			// increment in OnPrintEnd.
			m_chart.BeginUpdate();
			--m_chart.Frame.IgnoreLayout;
			if(!printingSelectedRange)
			{
				m_nBeginPage = m_document.PrinterSettings.FromPage;
				m_nEndPage = m_document.PrinterSettings.ToPage;
				// A FromPage of zero or less starts at page 1.
				if(m_nBeginPage <= 0)
					m_nBeginPage = 1;
			}
			else
			{
				m_nEndPage = 1;
				m_nBeginPage = 1;
			}
			m_styleExOld = m_chart.ExtraStyle;
			Axis[] AXES = m_chart.GetAllAxes(true);
			m_oldScroll = new int[AXES.Length];
			int n = 0;
			// Only non-null axes are recorded, packed in order. OnPrintEnd walks the same
			// GetAllAxes(true) list in the same order, so that list must not change while
			// printing.
			foreach(Axis AXIS in AXES)
			{
				if(AXIS != null)
					m_oldScroll[n++] = AXIS.ScrollPosition;
			}
			if(m_bCompress)
				m_chart.ExtraStyle |= ChartStyles.CompressScaleLabels;
			// Output switches to monochrome on a printer without color unless ForceColors is set.
			if(!m_document.PrinterSettings.SupportsColor && !m_bForceColors)
				m_chart.ExtraStyle |= ChartStyles.Monochrome;
			ScaleInfoBase pInfo = m_pAmb.ScaleInfo;
			if(m_bUsePrinterResolution)
			{
				// The printer DPI is stored as the logical resolution; zero is used when printer
				// resolution is off.
				pInfo.m_nLogX = (short)m_document.DefaultPageSettings.PrinterResolution.X;
				pInfo.m_nLogY = (short)m_document.DefaultPageSettings.PrinterResolution.Y;
			}
			else
			{
				pInfo.m_nLogX = 0;
				pInfo.m_nLogY = 0;
			}

			// This makes the first PrintPage call do the one-time layout and page count.
			m_bPrintingNeedReset = true;
		}
		void OnPrintEnd(object sender, PrintEventArgs ev)
		{
			ScaleInfoBase pScaleInfo = m_pAmb.ScaleInfo;
			pScaleInfo.m_nLogX = (short)0;
			pScaleInfo.m_nLogY = (short)0;
			m_chart.ExtraStyle = m_styleExOld;
			int n = 0;
			Axis[] AXES = m_chart.GetAllAxes(true);
			foreach(Axis AXIS in AXES)
			{
				if(AXIS != null)
					AXIS.ScrollPosition = m_oldScroll[n++];
			}
			// Closes the paint that BeginPaint opened on the first page, using the layout flag it
			// returned.
			m_chart.Frame.EndPaint(null, m_endLayout);
			m_chart.Frame.IgnoreLayout++;
			m_chart.CancelUpdate();
		}
		void OnPrintPage(object sender, PrintPageEventArgs ev)
		{
			Rectangle margins = ev.MarginBounds;
			ScaleInfoBase pInfo = m_pAmb.ScaleInfo;
			if(m_bUsePrinterResolution)
			{
				ev.Graphics.PageUnit = GraphicsUnit.Pixel;
				Rectangle rect = margins;
				// With PageUnit set to Pixel, the margin bounds, which are in hundredths of an
				// inch, are scaled by DPI over 100; at 600 dpi a left margin of 50 becomes 300
				// pixels.
				margins.X = PaintUtils.MultiplyDivide(rect.X, pInfo.m_nLogX, 100);
				margins.Width = PaintUtils.MultiplyDivide(rect.Width, pInfo.m_nLogX, 100);
				margins.Y = PaintUtils.MultiplyDivide(rect.Y, pInfo.m_nLogY, 100);
				margins.Height = PaintUtils.MultiplyDivide(rect.Height, pInfo.m_nLogY, 100);
			}
			IGraphicsEx graphics = new GraphicsEx(ev.Graphics);
			// The background is suppressed unless DrawBackground is set.
			PaintBar paintBar = PaintBar.PaintAll | PaintBar.AlreadyPaintedBackground;
			if(!m_bDrawBackground)
				paintBar |= PaintBar.NoPaintBackground;
			if(m_bPrintingNeedReset)
			{
				m_bPrintingNeedReset = false;
				m_chart.ProcessRepaint(RepaintFlags.RepaintOffscreen);
				m_chart.Frame.BeginPaint(graphics, ref margins, paintBar, out m_layout, out m_endLayout);
				int nPages;
				// The page count is ScrollSize divided by m_nNumMark, rounded up, plus one. For
				// example, with ScrollSize 25 and m_nNumMark 10, (25+9)/10+1 gives 4 pages. A zero
				// m_nNumMark gives 0, and one page still prints.
				if(pInfo.m_nNumMark != 0)
					nPages = (m_chart.AxisX.ScrollSize + pInfo.m_nNumMark - 1) / pInfo.m_nNumMark + 1;
				else
					nPages = 0;
				// The end page is clamped to the count, and the begin page is then clamped to the
				// end page.
				if(m_nEndPage <= 0 || m_nEndPage > nPages)
					m_nEndPage = nPages;
				if(m_nBeginPage > m_nEndPage)
					m_nBeginPage = m_nEndPage;
				m_nCurPage = m_nBeginPage;
			}
			if(!printingSelectedRange)
				m_chart.AxisX.ScrollPosition = (int)((m_nCurPage - 1) * pInfo.m_nNumMark / Math.Abs(m_chart.AxisX.MinorStep));
			m_chart.Frame.DoPaint(graphics, ref margins, paintBar, m_layout);
			++m_nCurPage;
			// m_nCurPage already points past the page just drawn, so printing stops after
			// m_nEndPage.
			ev.HasMorePages = (m_nCurPage <= m_nEndPage);
		}
		/// <include file="DocTags.Main.xml" path="help/prop[@name='Printer.ForceColors']/*"/>
		public bool ForceColors
		{
			get
			{
				return m_bForceColors;
			}
			set
			{
				m_bForceColors = value;
			}
		}
		/// <include file="DocTags.Main.xml" path="help/prop[@name='Printer.Compress']/*"/>
		public bool Compress
		{
			get
			{
				return m_bCompress;
			}
			set
			{
				m_bCompress = value;
			}
		}
		/// <include file="DocTags.Main.xml" path="help/prop[@name='Printer.UsePrinterResolution']/*"/>
		public bool UsePrinterResolution
		{
			get
			{
				return m_bUsePrinterResolution;
			}
			set
			{
				m_bUsePrinterResolution = value;
			}
		}
		/// <include file="DocTags.Main.xml" path="help/prop[@name='Printer.Orientation']/*"/>
		public PageOrientation Orientation
		{
			get
			{
				return m_eOrientation;
			}
			set
			{
				m_eOrientation = value;
			}
		}
		/// <include file="DocTags.Main.xml" path="help/prop[@name='Printer.Margins']/*"/>
		public System.Drawing.Printing.Margins Margins
		{
			get
			{
				return m_marginsOfDoc;
			}
			set
			{
				m_marginsOfDoc = new PersistentMargins(value);
			}
		}
		/// <include file="DocTags.Main.xml" path="help/prop[@name='Printer.DrawBackground']/*"/>
		public bool DrawBackground
		{
			get
			{
				return m_bDrawBackground;
			}
			set
			{
				m_bDrawBackground = value;
			}
		}
		/// <summary>Gets current printed page number.</summary>
		public int CurrentPage
		{
			get
			{
				// After each PrintPage this holds the next page number, not the one just printed.
				return m_nCurPage;
			}
		}

		#region Private vars
		bool m_bForceColors, m_bUsePrinterResolution, m_bCompress;
		bool m_bDrawBackground;
		PageOrientation m_eOrientation;
		PersistentMargins m_marginsOfDoc;
		/// <summary>
		/// Layout flags from the first page's BeginPaint; m_layout is reused by every DoPaint and
		/// m_endLayout by EndPaint.
		/// </summary>
		LayoutFlag m_endLayout, m_layout;
		ChartStyles m_styleExOld;
		/// <summary>
		/// Scroll positions of the non-null axes, saved at BeginPrint and restored at EndPrint.
		/// </summary>
		int[] m_oldScroll;
		int m_nEndPage, m_nBeginPage;
		PrintDocument m_document = null;
		int m_nCurPage;
		bool m_bPrintingNeedReset;
		// when printing, don't apply scroll movement on X
		// use ScrollPosition as current page 
		bool printingSelectedRange = false;
		Chart m_chart;
		IAmbient m_pAmb;
		#endregion
	}
}
