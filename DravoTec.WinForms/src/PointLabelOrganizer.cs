namespace DravoTec.WinForms
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Security.Permissions;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// This classes optimizes the point labels.
	/// </summary>
	public class PointLabelOrganizer : Internal.IRequiresAmbient, Internal.IPersistable
	{
		/// <summary>
		/// Share of labels allowed to still collide after arranging; above it the unarranged labels
		/// are kept. 0.5 means up to half of them.
		/// </summary>
		const double
			MaximumCollisionsDefault = 0.5;
		/// <summary>
		/// Milliseconds the arrangement loop may run before it stops with what it has.
		/// </summary>
		const int
			MaximumTimeDefault = 50;

		Internal.IAmbient ambient;
		// holds out items
		ArrayList originals;

		// holds the items tried for arrangment
		ArrayList arranged;

		int totalTime;
		int maxTime;

		double maxCollisions;

		bool enabled, autoArrange;

		bool cache;

		// index of the next label added
		int executedCollisions;

		// value used to store old autoArrange value
		bool storedAutoArrange;

		// class to arrange
		#region PointLabel

		class PointLabel : System.IDisposable
		{
			/// <summary>
			/// Row order is the slot number used by PlacementSlot and the dir index, so
			/// PlacementSlot values must follow it. Angle gives the direction of the offset from
			/// the anchor.
			/// </summary>
			static PlacementSpec[] placementSpecs =
				{
					new PlacementSpec(StringAlignment.Center, StringAlignment.Far, LabelPlacement.Bottom, 90.0),
					new PlacementSpec(StringAlignment.Center, StringAlignment.Near, LabelPlacement.Top, 270.0),
					new PlacementSpec(StringAlignment.Near, StringAlignment.Center, LabelPlacement.Left, 0.0),
					new PlacementSpec(StringAlignment.Far, StringAlignment.Center, LabelPlacement.Right, 180.0),
					new PlacementSpec(StringAlignment.Far, StringAlignment.Far, LabelPlacement.BottomRight, 135.0),
					new PlacementSpec(StringAlignment.Near, StringAlignment.Far, LabelPlacement.BottomLeft, 45.0),
					new PlacementSpec(StringAlignment.Far, StringAlignment.Near, LabelPlacement.TopRight, 225.0),
					new PlacementSpec(StringAlignment.Near, StringAlignment.Near, LabelPlacement.TopLeft, 315.0)
				};

			Point target;
			int width, height;
			string txt;
			Brush brush;
			Pen pen;
			Color color;
			Font font;
			int offset, origOffset;
			int orig, dir;
			bool visible;

			LabelPlacement protectedDirs, dirFlags;

			public PointLabel(Internal.DrawText options, string txt, Point target, int offset, Font font, Brush brush, Pen pen)
			{
				this.txt = txt;
				this.target = target;
				origOffset = this.offset = offset;

				visible = true;

				// remember the settings
				this.font = font;
				this.brush = brush;
				this.pen = pen;

				color = options.Color;

				for (int i = 0; i < placementSpecs.Length; i++)
				{
					if (placementSpecs[i].HorizontalAlignment != options.Alignment)
						continue;

					if (placementSpecs[i].VerticalAlignment != options.LineAlignment)
						continue;

					// No break, so if several rows matched the last one would win. With no match
					// dir stays at 0, the Bottom row.
					dir = orig = i;
				}
			}

			public void Dispose()
			{
				if (brush != null)
					brush.Dispose();
				if (pen != null)
					pen.Dispose();
			}

			public void CopyStyleFrom(PointLabel pointLabel)
			{
				brush = pointLabel.brush;
				pen = pointLabel.pen;
			}

			public override bool Equals(object obj)
			{
				PointLabel ac = obj as PointLabel;
				if (ac == null)
					return false;

				if (target != ac.target)
					return false;

				if (txt != ac.txt)
					return false;

				// Fonts are compared by reference, so an equal but separate Font object does not
				// count as the same label.
				if ((object) font != (object) ac.font)
					return false;

				if (orig != ac.orig)
					return false;

				// Compares the starting offset and slot, not the ones reached by arranging, so a
				// cached arranged label still equals a freshly added one.
				return origOffset == ac.origOffset;
			}

			public override int GetHashCode()
			{
				// Kept as reference hashing, so these labels must not be used as hash keys with
				// Equals.
				return base.GetHashCode();
			}

			public Point GetAnchor()
			{
				return target;
			}

			public LabelPlacement GetPlacement()
			{
				return protectedDirs;
			}

			public void SetPlacement(LabelPlacement value)
			{
				dirFlags = protectedDirs = value;
			}

			public Rectangle GetBounds()
			{
				RectangleF r = GetBoundsF();
				// Truncates toward zero, so negative fractional edges move right or down by up to
				// one pixel.
				return new Rectangle((int)r.Left, (int)r.Top, (int)r.Width, (int)r.Height);
			}

			public RectangleF GetBoundsF()
			{
				double ang = placementSpecs[dir].Angle;
				LabelPlacement flag = placementSpecs[dir].Placement;

				// With an offset of 10 at 135 degrees, xX is -7 and yY is 7 after truncation.
				double rad = ang / 180 * Math.PI;
				int xX = (int)(Math.Cos(rad) * this.offset);
				int yY = (int)(Math.Sin(rad) * this.offset);

				float xx = target.X;
				float yy = target.Y;
				switch (flag)
				{
					case LabelPlacement.Right :
						xx -= width - xX;
						// Centers vertically rounding up: a height of 15 moves the box up by 8.
						yy -= (height + 1) / 2;
						break;
					case LabelPlacement.BottomRight :
						xx -= width - xX;
						yy -= this.height + yY;
						break;
					case LabelPlacement.TopRight :
						xx -= width - xX;
						yy -= yY;
						break;
					case LabelPlacement.BottomLeft :
						xx += xX;
						yy -= this.height + yY;
						break;
					case LabelPlacement.TopLeft :
						xx += xX;
						yy -= yY;
						break;
					case LabelPlacement.Left :
						xx += xX;
						yy -= (height + 1) / 2;
						break;
					case LabelPlacement.Top :
						xx -= (width + 1) / 2;
						yy -= yY;
						break;
					case LabelPlacement.Bottom :
						xx -= (width + 1) / 2;
						yy -= this.height + yY;
						break;
					default :
						break;
				}

				return new RectangleF(xx, yy, width, height);
			}

			/// <summary>
			/// This gets the point of the bounds facing the target
			/// </summary>
			public Point GetAttachPoint()
			{
				LabelPlacement flag = placementSpecs[dir].Placement;
				Rectangle b = GetBounds();
				switch (flag)
				{
					case LabelPlacement.Right :
						return new Point(b.Right, (b.Bottom + b.Top + 1) / 2);
					case LabelPlacement.BottomRight :
						return new Point(b.Right, b.Bottom);
					case LabelPlacement.TopRight :
						return new Point(b.Right, b.Top);
					case LabelPlacement.BottomLeft :
						return new Point(b.Left, b.Bottom);
					case LabelPlacement.TopLeft :
						return new Point(b.Left, b.Top);
					case LabelPlacement.Left :
						return new Point(b.Left, (b.Bottom + b.Top + 1) / 2);
					case LabelPlacement.Top :
						return new Point((b.Left + b.Right + 1) / 2, b.Top);
					case LabelPlacement.Bottom :
						return new Point((b.Left + b.Right + 1) / 2, b.Bottom);
				}

				return Point.Empty;
			}

			/// <summary>
			/// collision between the bounds of the label itself
			/// </summary>
			public bool Overlaps(PointLabel label)
			{
				RectangleF b = GetBoundsF();
				RectangleF lb = label.GetBoundsF();

				// Hidden labels still collide through the anchor checks below, so hiding one does
				// not clear collisions with points.
				if (visible && label.visible && b.IntersectsWith(lb))
					return true;

				Point p = this.GetAnchor();
				// A 6 by 6 square around each anchor stands for the data point marker.
				RectangleF m = new RectangleF(p.X - 3, p.Y - 3, 6, 6);

				p = label.GetAnchor();
				RectangleF n = new RectangleF(p.X - 3, p.Y - 3, 6, 6);

				if (b.IntersectsWith(n))
					return true;

				return lb.IntersectsWith(m);
			}

			public double GetOverlapArea(PointLabel label)
			{
				RectangleF b = GetBoundsF();
				RectangleF lb = label.GetBoundsF();

				Point p = this.GetAnchor();
				RectangleF m = new RectangleF(p.X - 3, p.Y - 3, 6, 6);

				p = label.GetAnchor();
				RectangleF n = new RectangleF(p.X - 3, p.Y - 3, 6, 6);

				// Intersect leaves an empty rectangle when there is no overlap, so its area adds
				// zero.
				b.Intersect(n);
				lb.Intersect(m);

				RectangleF o = b;
				o.Intersect(lb);

				// The label-to-label overlap only counts inside both marker squares; two labels
				// far from the markers score zero.
				return o.Width * o.Height + (b.Width * b.Height) + (lb.Width * lb.Height);
			}

			public PlacementSlot GetPlacementSlot()
			{
				return (PlacementSlot)dir;
			}

			public void SetPlacementSlot(PlacementSlot value)
			{
				orig = dir = (int)value;
			}

			public bool GetVisible()
			{
				return this.visible;
			}

			public void SetVisible(bool value)
			{
				visible = value;
			}

			public override string ToString()
			{
				return txt;
			}

			/// <summary>
			/// update width and height values to match exactly the measurements
			/// </summary>
			public void Measure(Internal.IGraphicsEx graph)
			{
				SizeF sz = graph.MeasureString(txt, font);
				width = (int)sz.Width;
				height = (int)sz.Height;
			}

			public bool IsPlacementFree()
			{
				LabelPlacement flags = GetPlacementSide();

				// Free means the current side is not among the protected sides.
				return 0 == (flags & protectedDirs);
			}

			/// <summary>
			/// moves on to the next direction
			/// </summary>
			public void AdvancePlacement()
			{
				dir = (dir + 1) % placementSpecs.Length;
			}

			public LabelPlacement GetPlacementSide()
			{
				return placementSpecs[dir].Placement;
			}

			/// <summary>
			/// protects the directions whose bounds do not lie inside a given rectangle
			/// </summary>
			public void FitWithin(RectangleF rect)
			{
				// Every slot is tested by moving dir, so dir must be put back afterwards.
				int start = dir, n = placementSpecs.Length;
				dirFlags = 0;
				dir = 0;

				for (; dir < n; ++dir)
				{
					if (!rect.Contains(GetBounds()))
						dirFlags |= placementSpecs[dir].Placement;
				}

				dir = start;
				protectedDirs = dirFlags;
			}

			/// <summary>
			/// protects the side facing the given label and moves to the next free direction
			/// </summary>
			public bool TryPlace(PointLabel label)
			{
				Point a = GetAnchor();
				Point b = label.GetAnchor();
				// Converts radians to degrees; the result is moved into 0 to 360 below.
				double ang = Math.Atan2(b.Y - a.Y, b.X - a.X) * 57.29577951308232;

				if (ang < 0)
					ang += 360;

				// The first sector ends at 22 rather than 22.5, so angles from 22 to 22.5 fall
				// into BottomLeft.
				if (ang < 22)
					protectedDirs |= LabelPlacement.Left;
				else if (ang < 67.5)
					protectedDirs |= LabelPlacement.BottomLeft;
				else if (ang < 112.5)
					protectedDirs |= LabelPlacement.Bottom;
				else if (ang < 157.5)
					protectedDirs |= LabelPlacement.BottomRight;
				else if (ang < 202.5)
					protectedDirs |= LabelPlacement.Right;
				else if (ang < 247.5)
					protectedDirs |= LabelPlacement.TopRight;
				else if (ang < 292.5)
					protectedDirs |= LabelPlacement.Top;
				else if (ang < 337.5)
					protectedDirs |= LabelPlacement.TopLeft;
				else
					protectedDirs |= LabelPlacement.Left;

				// The side in use is marked tried too, so the loop below cannot settle on it
				// again.
				protectedDirs |= GetPlacementSide();

				// All is the OR of the eight flags. When every side is tried the label moves one
				// pixel further out and starts over with only the FitWithin flags.
				if (protectedDirs == LabelPlacement.All)
				{
					// all sides tried, move the label further away
					offset++;
					protectedDirs = dirFlags;
					dir = orig;
					return true;
				}

				// The search starts from orig and always ends, since at least one side is still
				// unprotected here.
				dir = orig;
				bool moved = false;
				while (!IsPlacementFree())
				{
					AdvancePlacement();
					moved = true;
				}

				return moved;
			}

			/// <summary>
			/// This clones the object.
			/// </summary>
			public PointLabel Clone()
			{
				// The clone keeps this label's placement; only the copy's tried sides are reset,
				// so the label being cloned keeps its progress.
				PointLabel rm = (PointLabel) MemberwiseClone();
				rm.protectedDirs = rm.dirFlags;

				return rm;
			}

			/// <summary>
			/// draws the item on the graphics specified
			/// </summary>
			public void Draw(Internal.IGraphicsEx graph, StringFormat trimmedFormat)
			{
				Rectangle rc = GetBounds();

				if (brush != null)
					graph.FillRectangle(brush, rc);

				if (pen != null)
				{
					graph.DrawRectangle(pen, rc);
					Point pt = GetAttachPoint();
					graph.DrawLine(pen, pt.X, pt.Y, target.X, target.Y);
				}

				Brush br = new SolidBrush(color);
				// The text box is the truncated bounds, so the format passed in must not clip or
				// wrap.
				graph.DrawString(txt, font, br, (RectangleF)rc, trimmedFormat);
				br.Dispose();
			}

			// helper struct to offer neighbour information
			struct PlacementSpec
			{
				public StringAlignment HorizontalAlignment;
				public StringAlignment VerticalAlignment;
				public LabelPlacement Placement;
				public double Angle;

				public PlacementSpec(StringAlignment a, StringAlignment lineAlign,
					LabelPlacement i, double angleDeg)
				{
					this.HorizontalAlignment = a;
					this.VerticalAlignment = lineAlign;
					this.Placement = i;
					this.Angle = angleDeg;
				}
			};
		}

		#endregion

		/// <summary>
		/// Flags of the sides a label may not use; each side has one bit, so they can be combined.
		/// </summary>
		enum LabelPlacement
		{
			BottomRight = 1,
			Bottom = 2,
			BottomLeft = 4,
			Right = 8,
			Left = 16,
			TopRight = 32,
			Top = 64,
			TopLeft = 128,
			All = 255
		};

		/// <summary>
		/// Values are indexes into placementSpecs and must stay in step with its row order.
		/// </summary>
		enum PlacementSlot
		{
			Bottom = 0,
			Top = 1,
			Left = 2,
			Right = 3,
			BottomRight = 4,
			BottomLeft = 5,
			TopRight = 6,
			TopLeft = 7
		};

		/// <summary>
		/// The default constructor.
		/// </summary>
		public PointLabelOrganizer()
		{
			maxTime = MaximumTimeDefault;
			maxCollisions = MaximumCollisionsDefault;

			cache = true;
		}

		/// <summary>
		/// Specifies the maximum time allowed in milliseconds to compute a new point label arrangement.<br/>
		/// Default value: 50 (msecs).
		/// </summary>
		[EldevexDescription("PointLabelOrganizer.MaximumTime")]
		[NotifyParentProperty(true)]
		[DefaultValue(50)]
		public int MaximumTime
		{
			get
			{
				return maxTime;
			}
			set
			{
				maxTime = value;
			}
		}

		/// <summary>
		/// Specifies the maximum number of remaining collisions as <i>n</i> of 1.<br/>
		/// Default value: 0.5.
		/// </summary>
		[EldevexDescription("PointLabelOrganizer.MaximumCollisions")]
		[DefaultValue(0.5)]
		[NotifyParentProperty(true)]
		public double MaximumCollisions
		{
			get
			{
				return maxCollisions;
			}
			set
			{
				maxCollisions = value;
				CleanCache();
				CompleteRepaint();
			}
		}

		/// <summary>
		/// Enables or disables the point label arrangement.  If this is set to false no arrangements are possible.
		/// </summary>
		[EldevexDescription("PointLabelOrganizer.Enabled")]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
				CleanCache();
				CompleteRepaint();
			}
		}

		/// <summary>
		/// This enables or disables the auto arrangement of the point labels in each Repaint.  Note this will make operations much slower.
		/// </summary>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[EldevexDescription("PointLabelOrganizer.AutoArrange")]
		public bool AutoArrange
		{
			get
			{
				return autoArrange;
			}
			set
			{
				autoArrange = value;

				// Arranging needs Enabled, so turning on AutoArrange also turns it on; turning it
				// off leaves Enabled as it is.
				if (autoArrange)
					// if you ask for AA you must have enabled on
					enabled=true;

				CleanCache();
				CompleteRepaint();
			}
		}
		
		/// <summary>
		/// Specifies how PointLabel organization results are cached and reused. Defaults to true. Use this only when you need to have cache off for debugging or using complex formats.
		/// </summary>
		[EldevexDescription("PointLabelOrganizer.Cache")]
		[NotifyParentProperty(true)]
		[DefaultValue (true)]
		public bool Cache
		{
			get
			{
				return cache;
			}
			set
			{
				cache = value;
				if (!cache)
					this.arranged = null;
			}
		}

		/// <summary>
		/// IRequiresAmbient interface.
		/// </summary>
		void Internal.IRequiresAmbient.SetAmbient(Internal.IAmbient value)
		{
			ambient = value;
		}

		/// <summary>
		/// This is called when serializing the object.
		/// </summary>
		void Internal.IPersistable.Serialize(bool read, Internal.IPersistBase store)
		{
			store.Serialize("Cache", ref cache, true);
			store.Serialize("Enabled", ref enabled, false);
			store.Serialize("AutoArrange", ref autoArrange, false);
			store.Serialize("MaximumCollisions", ref maxCollisions, MaximumCollisionsDefault);
			store.Serialize("MaximumTime", ref maxTime, MaximumTimeDefault);
		}

		/// <summary>
		/// Called to start collecting the point labels.
		/// </summary>
		internal void Reset()
		{
			originals = new ArrayList();
			// Restarts the index matched against the cached arranged list.
			executedCollisions = 0;
		}

		/// <summary>
		/// Called to terminate the organization process.
		/// </summary>
		internal void ReleaseLabels()
		{
			foreach (PointLabel label in originals)
				label.Dispose();

			// Cached arranged labels may share brush and pen objects with the disposed ones
			// through CopyStyleFrom.
			originals = null;

			if (!cache)
				arranged = null;
		}

		internal void AddLabel(Internal.DrawText options, string txt, Point target, int offset, Font font, Brush brush, Pen pen)
		{
			PointLabel label = new PointLabel(options, txt, target, offset, font, brush, pen);
			// reuse the stored arrangement if the label did not change
			if (autoArrange && arranged != null && executedCollisions < arranged.Count && label.Equals(arranged[executedCollisions]))
			{
				// assign brush and pen to the stored label
				((PointLabel)arranged[executedCollisions]).CopyStyleFrom(label);
			}
			else
			{
				// invalidate cache
				arranged = null;
			}

			// store origin
			originals.Add(label);

			executedCollisions++;
		}

		/// <summary>
		/// Paints the organizer (once per repaint)
		/// </summary>
		internal void Draw(Internal.IGraphicsEx graph, bool textOverflow)
		{
			ArrayList ol;
			// measure all labels with the current graphics
			MeasureLabels(graph);
			// Arranges only when there is no cached result, so an unchanged chart keeps its old
			// arrangement across repaints.
			if (arranged == null && autoArrange)
				Arrange(textOverflow, false, false);
			// Without an arrangement the labels are drawn where they were added.
			ol = arranged ?? originals;
			if (ol != null)
			{
				using (StringFormat sf = new StringFormat())
				{
					sf.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
					sf.Trimming = StringTrimming.None;
					int count = 0;
					foreach (PointLabel label in ol)
					{
						if (!label.GetVisible())
							continue;
						label.Draw(graph, sf);
						++count;
					}
				}
			}
		}

		/// <summary>
		/// measures the labels on the surface
		/// </summary>
		void MeasureLabels(Internal.IGraphicsEx graph)
		{
			foreach(PointLabel label in originals)
				label.Measure(graph);
		}

		void Arrange(bool followLine, bool weighArea, bool trySlots)
		{
			arranged = new ArrayList();
			foreach (PointLabel original in originals)
				arranged.Add(original.Clone());
			int now = Environment.TickCount;
			ArrayList ls = arranged;

			if (followLine)
			{
				// place each label away from the line through its neighbours
				float lastX = float.NaN, lastY = float.NaN, prevX = float.NaN, prevY = float.NaN;
				PointLabel last = null;
				int turns = 0;

				foreach (PointLabel label in ls)
				{
					Point anchor = label.GetAnchor();
					float x = anchor.X;
					float y = anchor.Y;

					if (!float.IsNaN(lastX) && !float.IsNaN(prevX))
					{
						// Uses run over rise; a vertical step divides by zero and gives infinity
						// or NaN, and NaN fails both branches below.
						double prevSlope = (lastX - prevX) / (lastY - prevY);
						double slope = (x - lastX) / (y - lastY);

						// Opposite signs mean the line turned at the middle point, so its label
						// goes above or below the peak.
						if (prevSlope * slope < 0)
						{
							if (prevSlope < 0)
								last.SetPlacementSlot(PlacementSlot.Bottom);
							else
								last.SetPlacementSlot(PlacementSlot.Top);
						}
						else
						{
							// Every other point flips the slope sign.
							if (turns % 2 == 1)
								slope *= -1;

							if (slope < 0)
							{
								if (slope > -1)
								{
									if (slope > -0.25)
										last.SetPlacementSlot(PlacementSlot.Right);
									else
										last.SetPlacementSlot(PlacementSlot.BottomLeft);
								}
								else
								{
									if (slope < -4)
										last.SetPlacementSlot(PlacementSlot.Bottom);
									else
										last.SetPlacementSlot(PlacementSlot.BottomRight);
								}
							}
							else
							{
								if (slope < 1)
								{
									if (slope < 0.25)
										last.SetPlacementSlot(PlacementSlot.Left);
									else
										last.SetPlacementSlot(PlacementSlot.TopRight);
								}
								else
								{
									if (slope > 4)
										last.SetPlacementSlot(PlacementSlot.Top);
									else
										last.SetPlacementSlot(PlacementSlot.TopLeft);
								}
							}
						}

						// allow only the chosen side
						last.SetPlacement((LabelPlacement)(255 & ~(int)last.GetPlacementSide()));
						turns++;
					}

					prevX = lastX;
					prevY = lastY;
					lastX = x;
					lastY = y;
					last = label;
				}
			}
			else if (trySlots)
			{
				// try the same direction for all labels and keep the best one
				double best = double.PositiveInfinity;
				PlacementSlot bestSlot = PlacementSlot.Bottom, slot = PlacementSlot.Bottom;

				foreach (PointLabel label in ls)
					label.SetPlacementSlot(PlacementSlot.Bottom);

				// Moves all labels one slot at a time through the eight slots, back round to
				// Bottom.
				do
				{
					double score = 0;
					foreach (PointLabel label in ls)
					{
						if (!label.IsPlacementFree())
						{
							score = double.PositiveInfinity;
							break;
						}

						foreach (PointLabel other in ls)
						{
							double area = label.GetOverlapArea(other);
							// Each label is also scored against itself. The anchor squares
							// overlap, so every label adds a constant.
							score += weighArea ? area : area > 0 ? 1 : 0;
						}
					}

					if (score < best)
					{
						best = score;
						bestSlot = slot;
					}

					foreach (PointLabel label in ls)
					{
						label.AdvancePlacement();
						slot = label.GetPlacementSlot();
					}
				}
				while (slot != PlacementSlot.Bottom);

				if (!double.IsPositiveInfinity(best))
				{
					foreach (PointLabel label in ls)
						label.SetPlacementSlot(bestSlot);
				}
			}

			// count the labels colliding with any other one
			int collisions = 0;
			foreach (PointLabel label in ls)
			{
				bool collisionFound = false;
				foreach (PointLabel other in ls)
				{
					if (label == other)
						continue;

					if (label.Overlaps(other))
						collisionFound = true;
				}

				if (collisionFound)
					collisions++;
			}

			bool improved;
			do
			{
				improved = false;
				int previous = collisions;
				collisions = 0;

				try
				{
					foreach (PointLabel label in ls)
					{
						bool collisionFound = false;
						foreach (PointLabel other in ls)
						{
							if (label == other || !label.Overlaps(other))
								continue;

							collisionFound = true;
							if (label.TryPlace(other))
								improved = true;
						}

						if (collisionFound)
							collisions++;
					}
				}
				catch
				{
					// An exception in a pass ends the loop, with the earlier clones kept as the
					// result.
					improved = false;
				}

				// stop when the arrangement got worse
				if (collisions > previous)
					break;

				// Each pass is cloned so that a later worse pass does not change what was kept.
				arranged = new ArrayList();
				foreach (PointLabel label in ls)
					arranged.Add(label.Clone());

				totalTime = Environment.TickCount - now;
				if (totalTime > maxTime)
					break;
			}
			while (improved);

			// Too many collisions left: the labels fall back to their first places.
			if (collisions > arranged.Count * maxCollisions)
				arranged = originals;

			// hide the labels that still collide
			foreach (PointLabel label in arranged)
			{
				foreach (PointLabel other in arranged)
				{
					// The second label of each colliding pair is hidden. The anchor checks still
					// count hidden labels, so one label can hide several others.
					if (label != other && label.Overlaps(other))
						other.SetVisible(false);
				}
			}
		}

		void CleanCache()
		{
			arranged = null;
		}

		/// <summary>
		///  class initiates the repaint
		/// </summary>
		void CompleteRepaint()
		{
			if (ambient != null)
				((Internal.IAmbientDisplay) ambient).Repaint();
		}

		internal void SaveAutoArrange()
		{
			// Turns arranging off for a while; RestoreAutoArrange sets the old value back and
			// drops the cache.
			storedAutoArrange = autoArrange;
			autoArrange = false;
		}

		internal void RestoreAutoArrange()
		{
			autoArrange = storedAutoArrange;
			CleanCache();

			if (autoArrange)
				CompleteRepaint();
		}
	}
}
