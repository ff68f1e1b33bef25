/*
 * Draws a plain or three-dimensional edge for a hosted frame, mapping its SimpleBorderType to a
 * core edge style and leaving the pixel work to SimpleBorderCore. The host calls RecalcLayout to
 * reserve space and Draw to paint, and both derive flags and style through CalcFlags and CalcType
 * so that measured and painted edges agree. WholeBorder draws every side, Very1 draws one strip
 * facing a dock area, and Very2 may stack an opposite-style edge with the normal one. Setting
 * Type, Color or InternalOpposite tells the attached host through OnAdornmentDirty, and
 * IPersistable.Serialize stores the same three settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using DravoTec.WinForms.Internal;




namespace DravoTec.WinForms.Adornments
{
    [TypeConverter(typeof(SimpleBorderTypeConverter))]
	public sealed class SimpleBorder : MarshalByRefObject, IAdornment, IPersistable, IBorderAdornment
	{
		// Constructors


		public SimpleBorder() : this(SimpleBorderType.Color)
		{
		}

		/// <summary>
		/// An empty color means no color of its own: the Color getter then returns the host's
		/// ambient color, and Draw falls back to info.clrExternal.
		/// </summary>
		public SimpleBorder(SimpleBorderType type, Color clr)
		{
			m_type = type;
			m_color = clr;
		}

		public SimpleBorder(SimpleBorderType type) : this(type, Color.Empty)
		{
		}



		// IPersistable interface


		void IPersistable.Serialize( bool loading, IPersistBase storage )
		{
			// The same calls run for loading and saving, and results are assigned back into the
			// fields; the defaults are Color and false.
			m_type = (SimpleBorderType)storage.Serialize("Type", m_type, SimpleBorderType.Color);
			storage.Serialize("Color", ref m_color);
            storage.Serialize("InternalOpposite", ref m_internalOpposite,false);

		}



		// IAdornment interface


		AdornmentFlags IAdornment.Flags
		{
			get
			{
				AdornmentFlags flags = AdornmentFlags.Background;
				// Relies on the numeric order of SimpleBorderType: only values declared up to
				// Light report Layout, so reordering that enum changes which borders take space.
				if (m_type <= SimpleBorderType.Light)
					flags |= AdornmentFlags.Layout;
				return flags;
			}
		}

		IAdornmentHost IAdornment.Host
		{
			get
			{
				return m_host;
			}
			set
			{
				m_host = value;
			}
		}

		public void Draw( Graphics g, Rectangle r, Color clrExternal )
		{
			GraphicsEx gx = new GraphicsEx(g);
			AdornmentInfo info = new AdornmentInfo();
			info.clrExternal = clrExternal;
			info.bNoBack = true;
			PaintInfo paintInfo = new PaintInfo();
			paintInfo.adornment = this;
			paintInfo.gx = gx;
			((IAdornment)this).Draw(AdornmentItem.WholeBorder, gx, ref r, ref info, ref paintInfo);
			// Detaches the caller's Graphics from the wrapper once drawing is done.
			gx.Graphics = null;
		}

		AdornmentFlags IAdornment.Draw( AdornmentItem item, IGraphicsEx gx, ref Rectangle r, ref AdornmentInfo info, ref PaintInfo paintInfo )
		{
			// None paints no edge but still reaches the background step below.
			if (m_type != SimpleBorderType.None)
			{
				// Calculate rectangle and border type


				DockArea dock = (DockArea)info.nParam;
				BorderCoreFlag flags = CalcFlags(item, dock);
				BorderCoreType type = CalcType();
				Color clr = Color;
				// Covers the case where no host supplied an ambient color and no color was set.
				if (clr.IsEmpty)
					clr = info.clrExternal;

				switch (item)
				{
					case AdornmentItem.WholeBorder:
						SimpleBorderCore.DrawEdge(gx, ref r, type, flags, clr, false);
						break;

					case AdornmentItem.Very1:
					{
						// Starts from a zero rectangle so that CalcEdge yields only the edge
						// thickness, as negative width and height.
						Rectangle edge = new Rectangle(0, 0, 0, 0);
						Rectangle erect = r;
						bool useOffset = true;

						// Compensate if necessary


						if ((type == (BorderCoreType.RaisedInner | BorderCoreType.SunkenOuter)) ||
							(type == (BorderCoreType.SunkenInner | BorderCoreType.RaisedOuter)))
						{
							// Etched and Bump lose their Right and Bottom flags and skip the
							// outside offsets, so their strip is not lengthened.
							useOffset = false;
							flags &= ~(BorderCoreFlag.Right | BorderCoreFlag.Bottom);
						}
						else if ((type & BorderCoreType.Flat) == 0)
						{
							// Other non-flat styles keep all flags and add Swap; flat styles only
							// drop Right and Bottom.
							flags |= BorderCoreFlag.Swap;
						}
						else
						{
							flags &= ~(BorderCoreFlag.Right | BorderCoreFlag.Bottom);
						}


						// Clip and calculate external edge


						SimpleBorderCore.CalcEdge(ref edge, type, flags, true);
						// For example, if CalcEdge insets the zero rectangle by 2, Width becomes
						// -2 and cx is 2.
						int cx = -edge.Width;
						int cy = -edge.Height;

						if (BorderHelper.IsLeftOrRight(dock))
						{
							// The strip lies on the side of r next to the dock: for Left with X=0,
							// Width=100 and cx=2, erect gets X=98 and Width=2; for Right it stays
							// at X.
							if (dock == DockArea.Left)
								erect.X = erect.Right - cx;
							erect.Width = cx;
						}
						else
						{
							if (dock == DockArea.Top)
								erect.Y = erect.Bottom - cy;
							erect.Height = cy;
						}

						if ((info.adornmentOutside != null) && useOffset)
						{
							int start, end;

							// Lengthens the strip at both ends by the outside adornment's offsets
							// so it meets that frame's corners: start=end=2 on a Left dock gives
							// Y-2 and Height+4.
							info.adornmentOutside.GetInternalOffset(this, dock, out start, out end);
							if (BorderHelper.IsLeftOrRight(dock))
							{
								erect.Y -= start;
								erect.Height += start + end;
							}
							else
							{
								erect.X -= start;
								erect.Width += start + end;
							}
						}

						SimpleBorderCore.DrawEdge(gx, ref erect, type, flags, clr, false);


						// Clip and calulate internal area


						if (BorderHelper.IsLeftOrRight(dock))
						{
							// Removes from r the same cx columns or cy rows the strip used, so the
							// caller gets the remaining area.
							if (dock == DockArea.Right)
								r.X += cx;
							r.Width -= cx;
						}
						else
						{
							if (dock == DockArea.Bottom)
								r.Y += cy;
							r.Height -= cy;
						}
						break;
					}

					case AdornmentItem.Very2:
					{
						BorderCoreType opposite = CalcOppositeType();

						// With InternalOpposite only the opposite style is drawn; otherwise
						// non-flat styles draw the opposite edge and then the normal edge.
						if (m_internalOpposite)
							type = opposite;
						else if ((type & BorderCoreType.Flat) == 0)
							SimpleBorderCore.DrawEdge(gx, ref r, opposite, flags, clr, false);

						SimpleBorderCore.DrawEdge(gx, ref r, type, flags, clr, false);
						break;
					}
				}
			}

			// Clip and calculate external area
			bool paintBack = (info.dockBorder == DockBorder.Overlap) &&
							 (info.clrBack != info.clrExternal) &&
							 (info.clrBack != Color.Transparent);
			// Background is packed when bNoBack is off, or when an overlapping dock has a
			// distinct, non-transparent back color and the paint pass includes Background.
			if (!info.bNoBack || (paintBack && ((paintInfo.paintBar & PaintBar.Background) != 0)))
			{
				BorderHelper.Pack(ref paintInfo, ref r, paintInfo.adornmentBack, info.clrBack);
			}
            // Reports FrameMember whatever the type, None included.
            return AdornmentFlags.FrameMember;
		}

		void IAdornment.RecalcLayout(AdornmentItem item, ref Rectangle r, ref Rectangle er, int nParam )
		{
			if (m_type == SimpleBorderType.None)
				return;

			DockArea dock = (DockArea)nParam;
			BorderCoreFlag flags = CalcFlags(item, dock);
			BorderCoreType type = CalcType();
			Rectangle rOriginal = r;

			if (item == AdornmentItem.Very1)
			{
				// Trims flags as Draw does for Very1, but without adding Swap.
				if (type == (BorderCoreType.RaisedInner | BorderCoreType.SunkenOuter) ||
					 (type == (BorderCoreType.SunkenInner | BorderCoreType.RaisedOuter)) ||
					 ((type & BorderCoreType.Flat) != 0))
				{	
					flags &= ~(BorderCoreFlag.Right | BorderCoreFlag.Bottom);
				}
			}

			SimpleBorderCore.CalcEdge(ref r, type, flags, true);

			if (item == AdornmentItem.Very1)
			{
				// For Left and Top docks the origin is put back, so only the far side loses space,
				// matching where Draw places the strip.
				if (dock == DockArea.Left)
					r.X = rOriginal.X;
				else if (dock == DockArea.Top)
					r.Y = rOriginal.Y;
			}
			else if (item == AdornmentItem.Very2)
			{
				// Insets a second time only where Draw stacks two edges.
				if (!m_internalOpposite && ((type & BorderCoreType.Flat) == 0))
					SimpleBorderCore.CalcEdge(ref r, type, flags, true);
			}
		}

		void IAdornment.GetInternalOffset(IAdornment adornment, DockArea dock, out int left, out int right)
		{
			CalcFlags(AdornmentItem.Very1, dock);

			// Counts 0 to 2, one for each of the Outer and Inner bits in the style; Right and
			// Bottom docks report one less at the far end.
			BorderCoreType type = CalcType();
			int start = 0;

			if ((type & BorderCoreType.Outer) != 0)
				start++;

			if ((type & BorderCoreType.Inner) != 0)
				start++;

			left = right = start;

			if (BorderHelper.IsRightOrBottom(dock))
				right--;
		}

		/// <summary>
		/// Holds no resources to release.
		/// </summary>
		void IDisposable.Dispose()
		{
		}



		// Private



		private SimpleBorderType m_type;
		/// <summary>
		/// Empty means the color is taken from the host or the caller.
		/// </summary>
		private Color m_color;
        private bool m_internalOpposite;
		/// <summary>
		/// Null until a host attaches; without it no dirty notices are sent and no ambient color is
		/// read.
		/// </summary>
		private IAdornmentHost m_host;



		// Implementation


		public override string ToString()
		{
			return "Simple Border";
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string AssemblyName 
		{
			get 
			{
				// Reads the name of this class's assembly; assigned values are discarded.
				return this.GetType().Assembly.GetName().Name;
			}
			set	{	}//Do Nothing!!!
		}


		private BorderCoreFlag CalcFlags(AdornmentItem item, DockArea dock)
		{
			// Only Very1 is restricted to the two sides across the dock axis; any other dock value
			// gets all four sides.
			if (item != AdornmentItem.Very1)
				return BorderCoreFlag.Top | BorderCoreFlag.Left | BorderCoreFlag.Right | BorderCoreFlag.Bottom | BorderCoreFlag.Adjust;

			switch (dock)
			{
				case DockArea.Left:
				case DockArea.Right:
					return BorderCoreFlag.Left | BorderCoreFlag.Right | BorderCoreFlag.Adjust;

				case DockArea.Top:
				case DockArea.Bottom:
					return BorderCoreFlag.Top | BorderCoreFlag.Bottom | BorderCoreFlag.Adjust;
			}

			return BorderCoreFlag.Top | BorderCoreFlag.Left | BorderCoreFlag.Right | BorderCoreFlag.Bottom | BorderCoreFlag.Adjust;
		}

		private BorderCoreType CalcType()
		{
			// None and any unlisted value map to 0.
			switch (m_type)
			{
				case SimpleBorderType.Raised:
					return BorderCoreType.RaisedInner | BorderCoreType.RaisedOuter;
				case SimpleBorderType.RaisedOuter:
					return BorderCoreType.RaisedOuter;
				case SimpleBorderType.Dark:
					return BorderCoreType.DarkOuter;
				case SimpleBorderType.Etched:
					return BorderCoreType.RaisedInner | BorderCoreType.SunkenOuter;
				case SimpleBorderType.Color:
					return BorderCoreType.Outer | BorderCoreType.Flat;
				case SimpleBorderType.RaisedInner:
					return BorderCoreType.RaisedInner;
				case SimpleBorderType.Bump:
					return BorderCoreType.SunkenInner | BorderCoreType.RaisedOuter;
				case SimpleBorderType.SunkenOuter:
					return BorderCoreType.SunkenOuter;
				case SimpleBorderType.Sunken:
					return BorderCoreType.SunkenInner | BorderCoreType.SunkenOuter;
				case SimpleBorderType.SunkenInner:
					return BorderCoreType.SunkenInner;
				case SimpleBorderType.Light:
					return BorderCoreType.LightOuter;
			}

			return 0;
		}

		private BorderCoreType CalcOppositeType()
		{
			// Swaps raised and sunken parts; Dark, Etched, Color, Bump and Light return the same
			// style as CalcType.
			switch (m_type)
			{
				case SimpleBorderType.Raised:
					return BorderCoreType.SunkenInner | BorderCoreType.SunkenOuter;
				case SimpleBorderType.RaisedOuter:
					return BorderCoreType.SunkenOuter;
				case SimpleBorderType.Dark:
					return BorderCoreType.DarkOuter;
				case SimpleBorderType.Etched:
					return BorderCoreType.RaisedInner | BorderCoreType.SunkenOuter;
				case SimpleBorderType.Color:
					return BorderCoreType.Outer | BorderCoreType.Flat;
				case SimpleBorderType.RaisedInner:
					return BorderCoreType.SunkenInner;
				case SimpleBorderType.Bump:
					return BorderCoreType.SunkenInner | BorderCoreType.RaisedOuter;
				case SimpleBorderType.SunkenOuter:
					return BorderCoreType.RaisedOuter;
				case SimpleBorderType.Sunken:
					return BorderCoreType.RaisedInner | BorderCoreType.RaisedOuter;
				case SimpleBorderType.SunkenInner:
					return BorderCoreType.RaisedInner;
				case SimpleBorderType.Light:
					return BorderCoreType.LightOuter;
			}

			return 0;
		}



        // Public properties
        
        [
            EldevexDescription("SimpleBorder.Type"),
            DefaultValue(SimpleBorderType.Color),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            NotifyParentProperty(true)
        ]
		public SimpleBorderType Type 
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
				// Passes true, true, unlike Color and InternalOpposite, since a new type can
				// change the edge thickness and the Layout flag.
				if (m_host != null)
					m_host.OnAdornmentDirty(true, true);
			}
		}

		[
			EldevexDescription("SimpleBorder.Color"),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			NotifyParentProperty(true)
		]
		public Color Color 
		{
			get
			{
				// Substitutes the ambient color only while hosted and with no own color; m_color
				// itself stays empty.
				if (m_host != null && m_color.IsEmpty)
					return ((IAmbientDisplay)m_host.FrameAmbient).GetElementColor(ElementColor.Ambient);
				return m_color;
			}
			set
			{
				m_color = value;
				if (m_host != null)
					m_host.OnAdornmentDirty(false, false);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeColor()
		{
			// Checks the stored field rather than the getter, so an ambient color is never
			// persisted.
			return !m_color.IsEmpty;
		}

		[EldevexDescription("SimpleBorder.InternalOpposite"), DefaultValue(false)]
		public bool InternalOpposite
		{
		  get { return m_internalOpposite; }
		  set 
		  { 
			  m_internalOpposite = value;
			  if (m_host != null)
				  m_host.OnAdornmentDirty(false, false);
		  }
		}

    }
}
