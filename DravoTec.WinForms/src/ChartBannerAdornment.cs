/*
 * Shows a licensing banner on a chart by installing itself as the chart frame's background
 * adornment. Attach saves the frame's previous background and moves every child control except the
 * chart surface into a private container; Detach moves them back and restores that background.
 * Each paint fills the area, draws the saved background, and, in normal quality, draws logo
 * images, a scaled snapshot of the chart and two text lines, picking the layout from the available
 * width and height. The static helpers show the upgrade dialog and read vendor strings from the
 * license record.
 */
namespace DravoTec.WinForms
{
	using System;
	using System.Drawing;
	using System.Threading;
	using System.Collections;
	using System.Windows.Forms;
	using System.Globalization;
	using System.Diagnostics;
	using System.Drawing.Imaging;
	using DravoTec.WinForms.Internal;
	using DravoTec.WinForms.Internal.UI;

	sealed class ChartBannerAdornment: IAdornment, IUIObject
	{
		/// <summary>
		/// The chart serves as ambient, adornment host and snapshot source; the frame is cast with
		/// "as", so it is null when the chart's frame is not a DockableFrame.
		/// </summary>
		public ChartBannerAdornment(Chart chart)
		{
			m_chart = chart;
			m_ambient = chart;
			m_frame = m_chart.Frame as DockableFrame;
			m_adHost = chart;
		}

		/// <summary>
		/// The background is saved before being replaced, so Draw can paint it beneath the banner
		/// and Detach can restore it.
		/// </summary>
		internal void Attach()
		{
			m_backgroundStack = m_frame.Background;
			m_frame.Background = this;
			AttachContainer(m_frame);
		}

		/// <summary>
		/// Reverses Attach: drops the cached snapshot, returns the controls to the frame container
		/// and restores the saved background through the chart.
		/// </summary>
		internal void Detach()
		{
			if (m_image != null) { 
				m_image.Dispose(); 
			}

			this.DetachContainer();
			m_chart.SetBackground(m_backgroundStack, false);
		}

		/// <summary>
		/// Leaves only the first ChartSurface in the old owner and moves every other control to the
		/// new one; controls are collected into a list first so the collection is not changed while
		/// it is enumerated.
		/// </summary>
		internal void MoveControls(Control oldOwner, Control newOwner)
		{
			Control.ControlCollection controlCollection1 = oldOwner.Controls;
			Control.ControlCollection controlCollection2 = newOwner.Controls;
			ChartSurface control1 = null;
			ArrayList list1 = new ArrayList();

			foreach (Control control2 in controlCollection1)
			{
				if (control1 == null)
				{
					control1 = control2 as ChartSurface;
				}

				if (!(control2 is ChartSurface))
				{
					list1.Add(control2);
				}
			}

			controlCollection1.Clear();
			controlCollection1.Add(control1);

			foreach (Control control2 in list1)
			{
				controlCollection2.Add(control2);
			}
		}

		/// <summary>
		/// Draw calls this before taking the chart snapshot and BindFrameControls after it,
		/// switching the frame's control list between the private container and the frame's own
		/// container.
		/// </summary>
		internal void BindBannerControls(DockableFrame frame)
		{
			frame.Controls = m_container.Controls;
		}

		internal void BindFrameControls(DockableFrame frame)
		{
			frame.Controls = frame.Container.Controls;
		}

		internal static void OpenUrl(string url)
		{
			Process.Start(url);
		}

		/// <summary>
		/// Cancel returns with the license untouched. Otherwise the URL may be opened; if that
		/// throws SecurityException, the URL is shown in a message instead. The license check is
		/// then marked done and the chart is repainted.
		/// </summary>
		internal static void ShowUpgradePrompt(Chart chart)
		{
			string str = null;
			DevStudioPromptDialog form = new DevStudioPromptDialog(chart);

			DialogResult result1 = form.ShowDialog();
			if (result1 == DialogResult.Cancel)
				return;

			if (form.ShowMoreInfo)
			{
				str = String.Format(CultureInfo.InvariantCulture, "http://{0}", GetUpgradeUrl(chart));
				try
				{
					OpenUrl(str);
				}
				catch(System.Security.SecurityException)
				{
					string message = String.Format(CultureInfo.InvariantCulture, ((IAmbient) chart).GetStringFromTable("DevStudioLink"), str);
					chart.ShowMessage(message, null);
				}
			}

			chart.License.ClearRuntimeFlag();
			ChartLicense.SetCheckDone(true);
			chart.UpdateBackground();
			chart.Invalidate();
		}

		/// <summary>
		/// Shared by all instances; held while the resource images are loaded and while they are
		/// drawn.
		/// </summary>
		private static Mutex s_logoLock = new  Mutex();

		internal void AttachContainer(DockableFrame frame)
		{
			m_container = new ContainerControl();
			this.MoveControls(frame.Container, m_container);
			frame.Controls         = m_container.Controls;
			frame.RecalcLayout(null, LayoutFlag.FullLayout|LayoutFlag.IgnoreBars);
		}

		internal void DetachContainer()
		{
			this.MoveControls(m_container, m_frame.Container);
			m_container.Dispose();
			m_frame.Controls = m_frame.Controls;

			m_frame.RecalcLayout(null, LayoutFlag.FullLayout);
		}

		/// <summary>
		/// Does nothing, so the banner takes no layout space of its own.
		/// </summary>
		void   IAdornment.RecalcLayout(AdornmentItem item, ref Rectangle bounds, ref Rectangle pulse, int spot)
		{}

		void   IAdornment.GetInternalOffset(IAdornment ad, DockArea da, out int x, out int y)
		{
			x = y = 0;
		}

		AdornmentFlags IAdornment.Flags
		{
			get
			{
				return AdornmentFlags.None;
			}
		}

		IAdornmentHost m_adHost;

		IAdornmentHost IAdornment.Host
		{
			get
			{
				return m_adHost;
			}
			set
			{
				m_adHost = value ;
			}
		}

		Color  IAdornment.Color
		{
			get
			{
				return Color.Empty;
			}
			set
			{
			}
		}

		void IAdornment.Draw(System.Drawing.Graphics g, Rectangle rc, Color clr)
		{
		}

		/// <summary>
		/// A null name yields null, which Draw uses to skip the logo or the text image.
		/// </summary>
		private static Image LoadImage(string name)
		{
			if (name == null) return null;
			return (Image)Chart.GetResourceValue(name + ".png", true);
		}

		AdornmentFlags IAdornment.Draw(AdornmentItem item, IGraphicsEx g, ref Rectangle rc, ref AdornmentInfo ai, ref PaintInfo pi)
		{
			Point point1 = new Point(0, 0);
			Color wrapText = ai.clrBack;
			bool flag1 = true;
			Rectangle rectangle1 = rc;
			Rectangle rectangle2 = rc;
			SolidBrush brush1 = new SolidBrush(wrapText);
			g.CurrentObject = this;
			g.FillRectangle(brush1, rc);
			g.CurrentObject = null;
			brush1.Dispose();

			// Antialias paints over the whole control rectangle; normal quality takes the text
			// contrast from the chart's BackColor; LowQuality only sets an offset and clears
			// flag1, so just the fill and the saved background are drawn.
			if ((pi.paintBar & PaintBar.Antialias) != 0)
			{
				rc = rectangle2 = (Rectangle) m_ambient.ScaleInfo.m_rcControl;
			}
			else if ((pi.paintBar & PaintBar.LowQuality) == 0)
			{
				wrapText = m_chart.BackColor;
			}
			else
			{
				if ((pi.paintBar & PaintBar.SmallDiamonds) == 0)
				{
					point1.X = m_ambient.ScaleInfo.m_rcControl.left;
					point1.Y = m_ambient.ScaleInfo.m_rcControl.top;
				}
				else
				{
					point1.X = m_frame.Origin.X - rc.Left;
					point1.Y = m_frame.Origin.Y - rc.Top;
				}

				flag1 = false;
			}

			Point point2 = new Point(0, 0);
			Point point3 = new Point(0, 0);
			string str1 = "LogoSmall";
			string str2 = null;
			int num2 = 8;

			Color color1;
			// Brightness above 0.5 gives black text, for example on a white background with
			// brightness 1; otherwise white.
			if (wrapText.GetBrightness() > 0.5)
			{
				color1 = Color.Black;
			}
			else
			{
				color1 = Color.White;
			}

			string str3 = String.Format(CultureInfo.InvariantCulture, m_ambient.GetStringFromTable("DevStudioMsg"), ChartBannerAdornment.GetCompanyName(m_chart));
			string str4 = m_ambient.GetStringFromTable("DevStudioUse");
			
			int num3 = ChartBannerAdornment.StringHeight(g, num2, str3, rc);
			point3.Y = (rc.Top + 10) + point1.Y;
			int num4 = 54;
			int num1;

			// Under 200 px wide: the large logo in an 82 px row, no text image, 10 pt usage text.
			// Under 600: small logo, small text image, 12 pt. Otherwise the large text image and
			// 14 pt.
			if (rc.Width < 200)
			{
				str1 = "Logo";
				num4 = 82;
				num1 = 10;
			}
			else if (rc.Width < 600)
			{
				str2 = "DevStudioSmall";
				num1 = 12;
			}
			else
			{
				str2 = "DevStudio";
				num1 = 14;
			}

			int num5 = ChartBannerAdornment.StringHeight(g, num1, str4, rc);
			// num6 is the top of the usage text and num7 its bottom.
			int num6 = point3.Y + num4;
			int num7 = num6 + num5;

			// Falls back to the small logo without the 10 px margin, then to no logo. Example: top
			// 0, height 100, text 20 px, 82 px row: 10+82+20=112 overflows, while 0+54+20=74 fits.
			if (rc.Height < num7)
			{
				str1 = "LogoSmall";
				num4 = 54;
				point3.Y = rc.Top + point1.Y;
				num6 = point3.Y + num4;
				num7 = num6 + num5;

				if (rc.Height < num7)
				{
					str1 = null;
					num4 = 0;
					num6 = point3.Y;
					num7 = num6 + num5;
				}

				str2 = null;
			}

			ImageAttributes imageAttr1 = null;
			s_logoLock.WaitOne();
			Image image1 = LoadImage(str1);
			Image image2 = LoadImage(str2);
			int num8 = (image1 != null) ? image1.Width : 0;
			Size size1 = (image2 != null) ? image2.Size : Size.Empty;
			s_logoLock.ReleaseMutex();

			if (image2 == null)
			{
				point3.X = (rc.Left + rc.Right - num8)/2;
			}
			else
			{
				// The matrix scales R, G and B by the text color, so black turns the image black
				// while keeping its alpha; white is the identity, so no matrix is set.
				imageAttr1 = new ImageAttributes();

				if (color1 != Color.White)
				{
					ColorMatrix matrix1 = new ColorMatrix();
					matrix1.Matrix00 = color1.R/255f;
					matrix1.Matrix11 = color1.G/255f;
					matrix1.Matrix22 = color1.B/255f;
					imageAttr1.SetColorMatrix(matrix1, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
				}

				// The logo and text image sit side by side, centered as a pair; the text image is
				// centered vertically in the logo row.
				int num9 = num8 + size1.Width;
				point3.X = rc.Left + (rc.Width - num9)/2 + point1.X;
				point2.X = point3.X + num8;
				point2.Y = point3.Y + ((num4 - size1.Height)/2);
			}

			g.Graphics.SetClip(rectangle1);
			m_backgroundStack.Draw(g.Graphics, rectangle1, Color.Empty);

			if (flag1)
			{
				// A zero size makes DrawCenteredText skip the message when it would not fit below
				// the usage text.
				if (rc.Height < num7 + num3)
				{
					num3 = 0;
					num2 = 0;
				}

				Size size2 = Size.Empty;

				// The snapshot keeps a 5:3 ratio to the banner's width, e.g. 400 wide gives 240
				// tall. If free space is 150, it shrinks to 140x233; with 80 or less free, no
				// snapshot is drawn.
				if ((image2 != null) && (200 < rc.Width))
				{
					size2.Width = num8 + size1.Width;
					size2.Height = size2.Width*3/5;
					int num10 = rc.Height - (num7 + num3);

					if (num10 - size2.Height < 0)
					{
						if (80 < num10)
						{
							size2.Height = num10 - 10;
							size2.Width = size2.Height*5/3;
						}
						else
						{
							size2 = Size.Empty;
						}
					}

					// Shifts the whole stack down by half the space left over, centering it
					// vertically.
					if (!size2.IsEmpty)
					{
						num10 -= size2.Height;
						num10 /= 2;
						point3.Y += num10;
						point2.Y += num10;
						num6 += num10;
						num7 += num10;
					}
				}

				s_logoLock.WaitOne();

				if (image1 != null)
				{
					g.DrawImage(image1, point3.X, point3.Y);
				}

				if (image2 != null)
				{
					if (imageAttr1 != null)
					{
						Rectangle rectangle3 = new Rectangle(point2, size1);
						g.DrawImage(image2, rectangle3, 0, 0, size1.Width, size1.Height, GraphicsUnit.Pixel, imageAttr1);
						imageAttr1.Dispose();
					}
					else
					{
						g.DrawImage(image2, point2.X, point2.Y);
					}
				}

				s_logoLock.ReleaseMutex();

				if (!size2.IsEmpty)
				{
					IAdornment negText = null;
					Color color2 = Color.Empty;
					bool flag2 = false;

					// The snapshot is made once and cached. To render the chart without the
					// banner, the background, border and controls are swapped out and
					// IgnoreBackground is set; export uses a 4x metafile, or a 2x bitmap if that
					// throws SecurityException.
					if (m_image == null)
					{
						flag2 = true;
						negText = m_frame.Border;

						// BackColor is saved only when it was set explicitly, and restored
						// afterwards.
						if (m_chart.ShouldSerializeBackColor())
						{
							color2 = m_chart.BackColor;
						}

						m_frame.Background = null;
						m_frame.Border = null;
						BindBannerControls(m_frame);
						m_chart.License.ClearRuntimeFlag();

						try
						{
							m_chart.IgnoreBackground = true;
							m_chart.ExportImageSize = new Size(size2.Width*4, size2.Height*4);
							m_image = m_chart.CreateMetafile(null);
						}
						catch(System.Security.SecurityException)
						{
							m_chart.ExportImageSize = new Size(size2.Width*2, size2.Height*2);
							m_image = m_chart.CreateBitmap(null);
						}

						m_chart.IgnoreBackground = false;
						m_chart.License.MarkRuntime();
					}

					int num11 = point3.X + (num8 + size1.Width - size2.Width)/2;
					Rectangle rectangle4 = new Rectangle(num11, num7, size2.Width, size2.Height);
					g.DrawImage(m_image, (RectangleF) rectangle4);

					if (flag2)
					{
						m_frame.Background = this;
						m_frame.Border = negText;
						BindFrameControls(m_frame);

						if (!color2.IsEmpty)
						{
							m_chart.BackColor = color2;
						}

						m_chart.ExportImageSize = Size.Empty;
						m_frame.RecalcLayout(null, LayoutFlag.FullLayout|LayoutFlag.NoVisible);
					}
				}

				// The usage text starts at num6; y of -1 bottom-aligns the message in the text
				// rectangle.
				DrawCenteredText(g, rectangle2, num6, num1, str4, color1);
				DrawCenteredText(g, rectangle2, -1, num2, str3, color1);
			}

			g.Graphics.ResetClip();

			return AdornmentFlags.Valid;
		}
		/// <summary>
		/// Clears the field, so repeated calls do nothing more.
		/// </summary>
		void IDisposable.Dispose()
		{
			if (m_image != null)
			{
				m_image.Dispose();
				m_image = null;
			}
		}

		HitType IHitTestElement.HitType
		{
			get
			{
				return HitType.OwnerElement;
			}
		}

		object IHitTestElement.ContextData
		{
			get
			{
				return null;
			}
		}

		int IUIObject.GetCommandMenu()
		{
			return -1;
		}

		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool cancel)
		{
		}

		/// <summary>
		/// Only the URL value is answered; its Link is built on first request and then reused.
		/// </summary>
		object IUIObject.GetValue(UIValue val)
		{
			if (val == UIValue.URL)
			{
				if (m_link == null)
				{
					m_link = new Link();
					m_link.Url = "http://" + GetUpgradeUrl(m_chart);
				}

				return m_link;
			}

			return null;
		}

		bool IUIObject.MouseTrack(int x, int y)
		{
			return false;
		}

		string IUIObject.GetString(UIString str)
		{
			return null;
		}

		internal static string GetUpgradeUrl(Chart chart)
		{
			return GetCopyright(chart, "DSU", "www.examplevendor.example/upgradedevstudio/");
		}

		internal static string GetCompanyName(Chart chart)
		{
			return GetCopyright(chart, "DSN", "Example Vendor");
		}


		/// <summary>
		/// Treats the license's extra record as "tag=value;" pairs: "DSN=Acme;DSU=x" with tag DSN
		/// gives "Acme". The value runs to the next semicolon or to the end; a null record or
		/// missing tag returns def.
		/// </summary>
		private static string GetCopyright(Chart chart, string tag, string def)
		{
			string record = ((ILicense)chart.License).Extra;
			string str1 = String.Format(CultureInfo.InvariantCulture, "{0}=", tag);
			int num6 = str1.Length;

			int num2 = (record == null) ? -1 : record.IndexOf(str1);
			if (num2 == -1)
				return def;

			num2 += num6;
			int num3 = record.IndexOf(';', num2);
			if (num3 == -1)
				num3 = record.Length;

			return record.Substring(num2, num3 - num2);
		}

		/// <summary>
		/// Zero height gives zero; a null string measures one Verdana line, otherwise the height of
		/// the string wrapped to the rectangle's width.
		/// </summary>
		private static int StringHeight(IGraphicsEx g, int height, string str, Rectangle abs)
		{
			if (height == 0) return 0;
			Font font1 = new Font("Verdana", (float) height);
			int num1;

			if (str == null)
			{
				num1 = (int) font1.GetHeight(g.Graphics);
			}
			else
			{
				num1 = (int) g.Graphics.MeasureString(str, font1, abs.Width).Height;
			}

			font1.Dispose();
			return num1;
		}

		/// <summary>
		/// With y &gt;= 0, the top is set to y and the text is centered, or near-aligned when wider
		/// than the rectangle; a negative y bottom-aligns it. Zero height draws nothing.
		/// </summary>
		internal static void DrawCenteredText(IGraphicsEx g, Rectangle abs, int y, int height, string str, Color clr)
		{
			StringFormat format2;
			Size size1;

			if (height == 0) return;
			Font font1 = new Font("Verdana", (float) height);
			Brush brush1 = new SolidBrush(clr);
			format2 = new StringFormat();

			size1 = g.MeasureString(str, font1).ToSize();
			format2.Alignment = StringAlignment.Center;

			if (0 <= y)
			{
				abs.Y = y;

				if (size1.Width > abs.Width)
				{
					format2.Alignment = StringAlignment.Near;
				}
			}
			else
			{
				format2.LineAlignment = StringAlignment.Far;
			}

			g.DrawString(str, font1, brush1, (RectangleF) abs, format2);

			format2.Dispose();
			brush1.Dispose();
			font1.Dispose();
		}

		private Chart m_chart;
		private IAmbient m_ambient;
		/// <summary>
		/// Cached chart snapshot, freed by Detach and Dispose.
		/// </summary>
		private Image m_image;
		private IAdornment m_backgroundStack;
		private Link m_link;
		private DockableFrame m_frame;
		private ContainerControl m_container;
	}
}
