/*
 * A general-options tab page for a chart: it edits grid, axes, stacking, smoothing, colours,
 * palette and 3D settings. LoadFrom must run first to bind the chart. The controls are built
 * lazily the first time the page becomes visible, and Setup then copies the chart's current values
 * into them. Reset writes the controls back to the chart and requests a repaint. The 3D angles
 * live in x3d and y3d, shared by the up-down boxes, a draggable ball on a sphere picture, and the
 * ball's drawn position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Security;
using System.Globalization;

namespace DravoTec.WinForms.Internal.UI
{
	/// <summary>
	/// Page with the general chart options.
	/// </summary>
	internal sealed class ChartOptionsPanel : BaseTabPage
	{
		ResourceSet m_res;
		Chart m_chart;
		IAmbient m_ambient;
		GroupBox groupEffects, groupColors;
		Label lbGrid, lbAxes, lbStacked, lbBackColor, lbInsideColor, lbXAngle, lbYAngle, lbPalette;
		ComboBox	comboGrid, comboPalette;
		CommandComboBox	AxesCommand;
		CommandComboBox	StackedCommand;
		CommandPickerControl colorCombo1, colorCombo2;
		GroupBox group3D;
		CheckBox 	checkCluster, check3D, checkRotated, checkSmooth;
		NumericUpDown udXAngle, udYAngle;
		/// <summary>
		/// Radius in pixels of the sphere in the picture box; both the angle-to-position mapping
		/// and the drag hit test use it.
		/// </summary>
		int radius;
		int x3d, y3d;
		/// <summary>
		/// A strip of two ball frames, each ImageSize square: the first is drawn for front views
		/// and the second when the Y angle passes ±90.
		/// </summary>
		System.Drawing.Bitmap imageBalls;
		PictureBox pictBox;
		/// <summary>
		/// Centre of the ball in picture-box coordinates, recomputed from x3d and y3d.
		/// </summary>
		Point location;
		int ImageSize;
		/// <summary>
		/// True only between a mouse-down on the ball and the next mouse-up, so that mouse moves
		/// drag the ball.
		/// </summary>
		bool bIsDown;

		public ChartOptionsPanel(ResourceSet res)
		{
			m_res = res;
			radius = 55;
			location = new Point();
			bIsDown = false;
		}


		/// <summary>
		/// Binds the chart whose settings this page edits; CreateControls and Setup read m_chart,
		/// so this must happen before the page is first shown.
		/// </summary>
		public override void LoadFrom(Object chart, IUIObject container, OptionsDialog studioScreen)
		{
			m_chart = (Chart)chart;
			m_ambient = m_chart;
			Text = m_ambient.GetStringFromTable("General");
		}

		public override bool AllowClose()
		{
			return true;
		}

		protected override void OnVisibleChanged(EventArgs ev)
		{
			// Builds the controls only on the first show, when the page is still empty, so later
			// visibility changes keep what the user has entered.
			if (Visible && Controls.Count == 0)
				CreateControls();
		}

		void CreateControls()
		{
			this.SuspendLayout();

			ResourceLoader reader = new ResourceLoader(m_res, typeof(ChartOptionsPanel));
			CommandCollection commands = m_chart.Commands;

			// group effects
			lbGrid = OptionsDialog.CreateLabel(reader, "lbGrid");
			comboGrid = OptionsDialog.CreateComboBox(reader, "cbGrid");
			AxesCommand = OptionsDialog.CreateCommandComboBox(reader, "cbAxes", commands, -1, 64, -1);
			lbAxes = OptionsDialog.CreateLabel(reader, "lbAxes");
			StackedCommand = OptionsDialog.CreateCommandComboBox(reader, "cbStacked", commands, -1, 61, -1);
			lbStacked = OptionsDialog.CreateLabel(reader, "lbStacked");
			// group 3D
			checkCluster = OptionsDialog.CreateCheckBox(reader, "checkCluster");
			check3D = OptionsDialog.CreateCheckBox(reader, "check3D");
			checkRotated = OptionsDialog.CreateCheckBox(reader, "checkRotated");
			lbInsideColor = OptionsDialog.CreateLabel(reader, "lbInsideColor");

			colorCombo1 = OptionsDialog.CreateCommandControl(reader, "cbBackColor", commands, /*cmdBackColor*/19, m_chart.BackColor.ToArgb());
			lbBackColor = OptionsDialog.CreateLabel(reader, "lbBackColor");
			colorCombo2 = OptionsDialog.CreateCommandControl(reader, "cbInsideColor", commands, 19, m_chart.PlotAreaColor.ToArgb());
			lbPalette = OptionsDialog.CreateLabel(reader, "lbPalette");
			comboPalette = OptionsDialog.CreateComboBox(reader, "cbPalette");
			//
			//	GROUPs
			//
			lbXAngle = OptionsDialog.CreateLabel(reader, "lbXAngle");
			udXAngle = OptionsDialog.CreateNumericUpDown(reader, "udXAngle");
			lbYAngle = OptionsDialog.CreateLabel(reader, "lbYAngle");
			udYAngle = OptionsDialog.CreateNumericUpDown(reader, "udYAngle");
			pictBox = OptionsDialog.CreatePictureBox(reader, "pictureRotate");
			checkSmooth = OptionsDialog.CreateCheckBox(reader, "checkSmooth");

			udXAngle.Increment = 5;
			udXAngle.Maximum = 90;
			udXAngle.Minimum = -90;

			udYAngle.Increment = 5;
			udYAngle.Maximum = 180;
			udYAngle.Minimum = -180;

			pictBox.Image = (Image)Chart.GetResourceValue("Rotate.png", true);
			((Bitmap)pictBox.Image).MakeTransparent(Color.Magenta);

			imageBalls = (Bitmap)Chart.GetResourceValue("RotateBalls.png", true);
			imageBalls.MakeTransparent(Color.Magenta);
			// The frame size is the strip's height, since the two square frames sit side by side.
			ImageSize = imageBalls.Height;

			groupEffects = OptionsDialog.CreateGroupBox(reader, "groupEffects", new Control[]{AxesCommand, lbAxes, StackedCommand, lbStacked, checkSmooth});
			groupColors = OptionsDialog.CreateGroupBox(reader, "groupColors", new Control[]{lbBackColor, colorCombo1, lbInsideColor, colorCombo2, lbPalette, comboPalette});
			group3D = OptionsDialog.CreateGroupBox(reader, "group3D", new Control[]{checkCluster, check3D, checkRotated, lbXAngle, udXAngle, lbYAngle, udYAngle, pictBox});

			//
			// Event handlers
			//
			comboPalette.DrawMode = DrawMode.OwnerDrawFixed;
			comboPalette.DrawItem += new DrawItemEventHandler(comboPalette_DrawItem);
			udXAngle.ValueChanged += new EventHandler(udXAngle_ValueChanged);
			// Re-reads the box on focus loss so a typed value also moves the ball.
			udXAngle.LostFocus += new EventHandler(udXAngle_ValueChanged);
			udYAngle.ValueChanged += new EventHandler(udYAngle_ValueChanged);
			udYAngle.LostFocus += new EventHandler(udYAngle_ValueChanged);

			pictBox.MouseDown += new MouseEventHandler(pictBox_MouseDown);
			pictBox.MouseUp += new MouseEventHandler(pictBox_MouseUp);
			pictBox.MouseMove += new MouseEventHandler(pictBox_MouseMove);
			pictBox.Paint += new PaintEventHandler(pictBox_Paint);

			// Toggling 3D or rotation changes which of the other 3D controls are usable.
			check3D.CheckedChanged += new EventHandler(OnControlChanged);
			checkRotated.CheckedChanged += new EventHandler(OnControlChanged);

			Controls.AddRange(new System.Windows.Forms.Control[]{groupColors, groupEffects, group3D});
			Size = new System.Drawing.Size(376, 222);
			TabIndex = 0;

			// Runs after the handlers are wired, so loading values fires them and positions the
			// ball and sets the enabled states.
			Setup();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Copies every control back into the chart. The combo indices are cast straight to enum
		/// values, which relies on the item order matching the enums, as Setup assumes when it
		/// fills them.
		/// </summary>
		public override void Reset()
		{
			bool bUse3D = check3D.Checked;
			Stacked s = (Stacked)StackedCommand.SelectedIndex;

			#region Set properties
			if (s != m_chart.AllSeries.Stacked)
				m_chart.AllSeries.Stacked = s;

			m_chart.AxesStyle = (AxesStyle) AxesCommand.SelectedIndex;
			Attributes3D view3D = m_chart.View3D;
			view3D.Cluster = checkCluster.Checked;
			view3D.AngleX = x3d;
			view3D.AngleY = y3d;
			view3D.Rotated = checkRotated.Checked;
			view3D.Enabled = bUse3D;

			// An indeterminate smoothing box leaves the chart's antialiasing unchanged.
			if (checkSmooth.CheckState != CheckState.Indeterminate)
				m_chart.Antialiasing = checkSmooth.Checked;

			// The combo was filled in the same order as PaletteNames, so the selected index maps
			// directly to a full palette name.
			if (comboPalette.SelectedIndex != -1)
				m_chart.Palette = ((IContainerX)m_chart).PaletteNames[comboPalette.SelectedIndex];

			// -1 means no colour was picked, and the chart colour is kept.
			int index = colorCombo1.GetSelectedId();
			if (index != -1)
				m_chart.BackColor = m_ambient.GetPaletteColor(index);

			index = colorCombo2.GetSelectedId();
			if (index != -1)
				m_chart.PlotAreaColor = m_ambient.GetPaletteColor(index);
			//
			m_chart.ProcessRepaint((RepaintFlags)2031648);
			#endregion Set properties
		}

		void Setup()
		{
			// Clustering is only editable when the gallery type neither forces nor forbids it.
			bool uses3D = (m_chart.AllSeries.TypeProp & (GalleryProp.MustCluster|GalleryProp.NoCluster))==0;

			checkCluster.Enabled = uses3D;
			Attributes3D _3D = m_chart.View3D;
			check3D.Checked = _3D.Enabled;
			checkCluster.Checked = _3D.Cluster;
			checkRotated.Checked = _3D.Rotated;

			x3d = _3D.AngleX;
			y3d = _3D.AngleY;

			StackedCommand.SelectedIndex = (int)m_chart.AllSeries.Stacked;
			AxesCommand.SelectedIndex = (int)m_chart.AxesStyle;
			checkSmooth.Checked = m_chart.Antialiasing;

			// Angles stored as 0..359 are moved into -180..180 to match the up-down ranges, e.g.
			// 350 becomes -10.
			if (x3d > 180)
				x3d -= 360;
			if (y3d > 180)
				y3d -= 360;

			udXAngle.Value = (decimal)x3d;
			udYAngle.Value = (decimal)y3d;
			ComputeRotatedLocationFromAngle();

			ComboBox.ObjectCollection coll;
			coll = comboPalette.Items;
			string[] palettes = ((IContainerX)m_chart).PaletteNames;
			string current_palette = m_chart.Palette;
			if (palettes != null)
			{
				int len;
				for(int i=0;i<palettes.Length;++i)
				{
					string palette = palettes[i];
					// Only the text after the last dot is listed, e.g. "A.B.C" shows as "C". The
					// full name is kept in PaletteNames for drawing and saving.
					len = palette.LastIndexOf('.');
					string name = (len != -1) ? palette.Substring(len+1) : palette;
					int added = coll.Add(name);
					if(palette == current_palette)
						comboPalette.SelectedIndex = added;
				}
			}
			else
				comboPalette.Enabled = false;

			SetEnabledState();
		}

		void SetEnabledState()
		{
			// 3D needs permission to change the 3D view and a gallery type that allows 3D.
			// Rotation also needs 3D switched on and no 3D restrictions. The angle boxes and the
			// sphere picture are usable only when rotation is both enabled and checked.
			check3D.Enabled = m_chart.IsChangeAllowed(AllowChanges.View3D) && ((m_chart.AllSeries.TypeProp & GalleryProp.No3D)==0);
			if (m_chart.IsChangeAllowed(AllowChanges.Rotate))
				checkRotated.Enabled = check3D.Checked && ((m_chart.AllSeries.TypeProp & (GalleryProp.No3D|GalleryProp.No3DView))==0);
			else
				checkRotated.Enabled = false;

			bool en = checkRotated.Enabled && checkRotated.Checked;
			pictBox.Enabled = en;
			udXAngle.Enabled = en;
			udYAngle.Enabled = en;
		}

		void comboPalette_DrawItem(object sender, DrawItemEventArgs e)
		{
			String current_palette = null;
			//
			if (e.Index > -1)
			{
				current_palette = ((IContainerX)m_chart).PaletteNames[e.Index];
			}
			else
			{
				//Get the palette for this chart
				current_palette = m_chart.Palette;
			}
			// With no palette name nothing is drawn.
			if (current_palette != null)
				PaintUtils.DrawLegendItem(e.Graphics, e.Bounds, current_palette,(e.State & DrawItemState.Selected)!=0);
		}

		#region TAB 1
		void udXAngle_ValueChanged(object sender, EventArgs e)
		{
			x3d = System.Convert.ToInt16(udXAngle.Value,System.Globalization.CultureInfo.CurrentCulture);
			ComputeRotatedLocationFromAngle();
			pictBox.Invalidate();
		}

		void udYAngle_ValueChanged(object sender, EventArgs e)
		{
			y3d = System.Convert.ToInt16(udYAngle.Value,System.Globalization.CultureInfo.CurrentCulture);
			ComputeRotatedLocationFromAngle();
			pictBox.Invalidate();

		}

		void OnControlChanged(object sender, EventArgs e)
		{
			SetEnabledState();
		}

		void pictBox_MouseDown(object sender, MouseEventArgs e)
		{
			// Hit test on the ImageSize square centred on the ball, so a drag can start only by
			// grabbing the ball itself.
			if (new Rectangle(location.X - ImageSize/2, location.Y - ImageSize/2, ImageSize, ImageSize).Contains(e.X, e.Y))
			{
				bIsDown = true;
				// If capture is refused, the failure is ignored and dragging relies on move events
				// over the picture box alone.
				try { pictBox.Capture = true; } catch (SecurityException) {}
			}
		}

		void pictBox_MouseUp(object sender, MouseEventArgs e)
		{
			bIsDown = false;
			try { pictBox.Capture = false; } catch (SecurityException) {}
		}

		/// <summary>
		/// Treats the pointer as a point on a sphere of the given radius centred in the picture and
		/// derives the angles from it. At the centre (dx=dy=0), depth=55, acos(1)=0 gives x3d=0 and
		/// asin(1)=90 gives y3d=0. At the right rim (dx=55, dy=0), depth=0 gives x3d=0 and y3d=90.
		/// </summary>
		void pictBox_MouseMove(object sender, MouseEventArgs e)
		{
			if (!bIsDown)
				return;

			int imageWidth = pictBox.Width / 2;
			int imageHeight = pictBox.Height / 2;
			double dx = e.X - imageWidth;
			double dy = imageHeight - e.Y;
			double dx2 = dx*dx;
			double dy2 = dy*dy;

			double radius2 = radius * radius;
		
			//
			//	Is the mouse outside the ball ?
			//
			if ((dx2 + dy2) > radius2)
				return;

			double depth = System.Math.Sqrt(radius2 - dx2 - dy2);
			double depth2 = depth * depth;
			double lengthY = System.Math.Sqrt(depth2 + dy2);
			double lengthX = System.Math.Sqrt(depth2 + dx2);

			if (lengthY == 0)
				x3d = 0;
			else
				x3d = (int)System.Math.Round(GeometryUtils.ToDegrees(System.Math.Acos(depth / lengthY)));

			if (lengthX == 0)
				y3d = 0;
			else
				y3d = 90 - (int)System.Math.Round(GeometryUtils.ToDegrees(System.Math.Asin(depth / lengthX)));

			if ((Control.ModifierKeys & Keys.Shift) != 0)
				y3d = 180 - y3d;

			if (dy < 0)
				x3d = -x3d;

			if (dx < 0)
				y3d = -y3d;

			if (x3d > 180)
				x3d -= 360;
			if (y3d > 180)
				y3d -= 360;

			// Setting the boxes fires their ValueChanged handlers, which reposition the ball and
			// repaint the picture.
			udXAngle.Value = (decimal)x3d;
			udYAngle.Value = (decimal)y3d;
		}

		void pictBox_Paint(object sender, PaintEventArgs e)
		{
			Rectangle rect = default(Rectangle);

			// A disabled picture shows the sphere without the ball.
			if (this.pictBox.Enabled == false)
				return;

			if (y3d > 90 || y3d < -90)
				rect = new Rectangle(ImageSize, 0, ImageSize, ImageSize);
			else
				rect = new Rectangle(0, 0, ImageSize, ImageSize);

			e.Graphics.DrawImage(imageBalls, location.X - ImageSize/2,  location.Y - ImageSize/2, rect, GraphicsUnit.Pixel);
		}

		/// <summary>
		/// Inverse of the drag mapping, projecting the angles onto the circle. For x3d=0 and y3d=0,
		/// cosAy=cos 90°=0, so the ball sits at the centre. For x3d=0 and y3d=90, cosAy=1 and
		/// abscissa=r², so latitude=55 and longitude=0, putting the ball 55 pixels right of the
		/// centre.
		/// </summary>
		void ComputeRotatedLocationFromAngle()
		{
			double sinAx = System.Math.Sin(GeometryUtils.ToRadians(x3d));
			double cosAx = System.Math.Cos(GeometryUtils.ToRadians(x3d));
			double cosAy = System.Math.Cos(GeometryUtils.ToRadians(90-y3d));

			double r2 = radius*radius;
			double lenght = 1 - sinAx*sinAx*cosAy*cosAy;
			double abscissa = r2;
			// A zero denominator falls back to the full radius for the horizontal offset.
			if (lenght != 0)
				abscissa = System.Math.Abs((r2 * cosAy*cosAy*cosAx*cosAx)/lenght);

			int latitude = (int)(System.Math.Sqrt(abscissa));

			int longitude = (int)(System.Math.Sqrt(System.Math.Abs((r2-abscissa)*sinAx*sinAx)));

			if (y3d < 0)
				latitude = -latitude;

			if (x3d < 0)
				longitude = -longitude;

			int width = pictBox.Width / 2;
			int height = pictBox.Height / 2;

			location.X = width + latitude;
			// Screen Y grows downward, so positive X angles move the ball up.
			location.Y = height - longitude;

		}
		#endregion TAB1
	}
}
