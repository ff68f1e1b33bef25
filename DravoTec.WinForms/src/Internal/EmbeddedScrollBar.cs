/*
 * Draws a small scroll bar inside a container's own surface and turns mouse input into a clamped
 * position. Initialize sets the range, visible fraction and flags, and derives the thumb length
 * and page step. Paint stores the box and renders, which also recomputes the thumb rectangle. Hit
 * testing relies on that thumb rectangle and the arrows built from it, so a Paint should come
 * before mouse input. A press either starts a repeat timer for an arrow or channel, or starts a
 * drag. The owner learns of each change through UpdateScrollPosition.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Resources;

namespace DravoTec.WinForms.Internal
{
	#region EmbeddedScrollBar

	public sealed class EmbeddedScrollBar
	{
		#region flags

		[Flags]
		public enum Flags
		{
			Horz				= 0x01,
			DrawBox				= 0x02,
			Top2Bottom			= 0x04,
			Hidden				= 0x08,
			DelayMove			= 0x10,
		}

		private enum ButtonSide
		{
			Up,
			Down,
			Left,
			Right
		}

		#endregion

		#region ScrollButton

		private class ScrollButton
		{
			public	const int	ButtonLength = 9;
			Rectangle	r, rChannel;
			ButtonSide	_type;
			bool	m_bChannelHit;
	
			/// <summary>
			/// Arrows are 6 by 6 pixels (5 wide on the left); the channel runs from the arrow to
			/// the thumb. Example: vertical box Top 0, Bottom 100, thumb 40 to 60: the Up channel
			/// starts at 10 with height 40-9-2=29, and the Down channel starts at 61 with height
			/// 100-9-60-2=29.
			/// </summary>
			public ScrollButton(Rectangle rect , Rectangle rectThumb, ButtonSide type)
			{
				_type = type;
				switch (_type)
				{
					case ButtonSide.Down:
						r = new Rectangle(rect.Left+1, rect.Bottom - SizeInPixels + 1, ButtonLength-3, ButtonLength-3);
						rChannel = new Rectangle(rectThumb.Left, rectThumb.Bottom + 1, rectThumb.Width, rect.Bottom  - ButtonLength - rectThumb.Bottom - 2);
						break;
					case ButtonSide.Up:
						r = new Rectangle(rect.Left+1, rect.Top + 1, ButtonLength-3, ButtonLength-3);
						rChannel = new Rectangle(rectThumb.Left, rect.Top + ButtonLength + 1, rectThumb.Width, rectThumb.Top - (rect.Top+ButtonLength) - 2);
						break;
					case ButtonSide.Left:
						r = new Rectangle(rect.Left+1, rect.Top + 1, ButtonLength-4, ButtonLength-3);
						rChannel = new Rectangle(rect.Left+ButtonLength+1, rectThumb.Top, rectThumb.Left - (rect.Left+ButtonLength) - 2, rectThumb.Height);
						break;
					case ButtonSide.Right:
						r = new Rectangle(rect.Right - SizeInPixels + 2, rect.Top + 1, ButtonLength-3, ButtonLength-3);
						rChannel = new Rectangle(rectThumb.Right + 1, rectThumb.Top, rect.Right - ButtonLength - rectThumb.Right - 2, rectThumb.Height);
						break;
				}
			}

			public ButtonSide GetSide()
			{
				return _type;
			}

			/// <summary>
			/// Up and Right step +1, Down and Left step -1; with top2Bottom the vertical signs
			/// swap, so Down gives -1 negated to +1.
			/// </summary>
			public int GetStepDirection(bool top2Bottom)
			{
				int speed = 1;
				if (top2Bottom && (_type == ButtonSide.Up || _type == ButtonSide.Down))
					speed = -1;
				if (_type == ButtonSide.Left || _type == ButtonSide.Down)
					speed = -speed;
				return speed;
			}
				
			public void Draw(IGraphicsEx gx, System.Drawing.Brush brush)
			{
				Point[] pts = null;
				Rectangle rLine = Rectangle.Empty;

				switch(_type)
				{
					case ButtonSide.Left:
						pts = new Point[3];
						pts [0] = new Point(r.Left, (r.Top+r.Bottom)/2);
						pts [1] = new Point(r.Right, r.Top);
						pts [2] = new Point(r.Right, r.Bottom);
						rLine = new Rectangle(r.Right+1, r.Top, 1, r.Bottom-r.Top+2);
						break;
					case ButtonSide.Down:
						pts = new Point[3];
						pts [0] = new Point((r.Left+r.Right)/2, r.Bottom);
						pts [1] = new Point(r.Right, r.Top);
						pts [2] = new Point(r.Left, r.Top);
						rLine = new Rectangle(r.Left, r.Top-2, r.Right-r.Left+2, 1);
						break;
					case ButtonSide.Right:
						pts = new Point[3];
						pts [0] = new Point(r.Right, (r.Top+r.Bottom)/2);
						pts [1] = new Point(r.Left, r.Top);
						pts [2] = new Point(r.Left, r.Bottom);
						rLine = new Rectangle(r.Left-2, r.Top, 1, r.Bottom-r.Top+2);
						break;
					case ButtonSide.Up:
						pts = new Point[3];
						pts [0] = new Point((r.Left+r.Right)/2, r.Top);
						pts [1] = new Point(r.Right, r.Bottom);
						pts [2] = new Point(r.Left, r.Bottom);
						rLine = new Rectangle(r.Left, r.Bottom+1, r.Right-r.Left+2, 1);
						break;
				}
				
				// The separator line is filled with smoothing off, then the earlier mode is
				// restored before the triangle is filled.
				SmoothFlags	prevSmooth = gx.Smooth;
				
				gx.Smooth = SmoothFlags.None;
				gx.FillRectangle (brush, rLine);
				gx.Smooth = prevSmooth;
				gx.FillPolygon (brush, pts);	
			}
			
			/// <summary>
			/// The arrow box is tested first, so an arrow hit leaves the channel flag false;
			/// IsInGap reports the result of the latest HitTest.
			/// </summary>
			public bool HitTest(int x, int y)
			{
				m_bChannelHit = false;
				if (r.Contains(x, y))
					return true;
				m_bChannelHit = rChannel.Contains(x, y);
				return m_bChannelHit;
			}

			public Rectangle GetArrowBounds()
			{
				return r; 
			}
			
			public Rectangle GetGapBounds()
			{
				return rChannel; 
			}
			
			public bool IsInGap()
			{
				return m_bChannelHit;
			}
		};
		#endregion
		Rectangle	m_rBox, m_rThumb;
		
		int		_thumbSize, _thumbPos;
		int		_scrollSize;
		int		_positionSaved;
		Flags	_flags;
		double	_dViewPercentage;
		Timer	_timer;
		IScrollBarContainer	_owner;
		int		_arrowHitSpeed;
		public	const int	SizeInPixels = 8;
		const int _initialDelay = 500;
		const int _burstDelay = 100;
		bool	_tracking;
		Point	_curPosOrg;
		ScrollButton	_activeArrow;

		#region interface

		public EmbeddedScrollBar(IScrollBarContainer owner)
		{
			_owner = owner;
		}

		#region Mouse handling

		/// <summary>
		/// A hit on the thumb returns true with _activeArrow null, which BeginTrack treats as a
		/// drag; otherwise the first arrow or channel hit becomes the active arrow.
		/// </summary>
		public bool IsHit(int x, int y)
		{
			bool    bArrowsHit = false;

			_activeArrow = null;

			if (!m_rThumb.Contains(x, y))
			{
				ScrollButton []arrows;

				int i;

				for (arrows = ComputeArrows(), i = 0; i < arrows.Length; i++)
				{
					if (arrows[i].HitTest(x, y))
					{
						_activeArrow = arrows[i];
						bArrowsHit = true;
						break;
					}
				}
				if (!bArrowsHit)
					return false;
			}

			return true;
		}

		public bool OnMouseDown(int x, int y)
		{
			// A hidden bar ignores presses.
			if (Visible && IsHit(x, y))
			{
				BeginTrack(x, y);
				return true;
			}
			return false;
		}

		public bool OnMouseMove(int x, int y)
		{
			if (!_tracking)
				return false;
			
			Track(x, y);
			return true;
		}

		public bool OnMouseUp()
		{
			if (!_tracking)
				return false;

			EndTrack();
			_tracking = false;
			return true;
		}

		#endregion

		#region Timer

		/// <summary>
		/// The first tick comes after the 500 ms initial delay; every later tick uses the 100 ms
		/// burst interval.
		/// </summary>
		private void TimerTick(object source, EventArgs evArgs)
		{
			if (_activeArrow == null)
				return;

			// a click in the channel stops once the thumb reaches the cursor
			if (_activeArrow.IsInGap() && m_rThumb.Contains(_curPosOrg))
				return;

			ManuallyScroll();
			_timer.Interval = _burstDelay;
		}

		#endregion

		#region Tracking
		/// <summary>
		/// The saved position is what CancelTrack restores. An arrow or channel press scrolls one
		/// step at once, then repeats from the timer, and reports no drag direction.
		/// </summary>
		public UITrackDirection BeginTrack(int x, int y)
		{
			_positionSaved = _thumbPos;
			_tracking = true;
			_curPosOrg = new Point(x, y);

			if (_activeArrow != null)
			{
				_timer = new Timer();
				_timer.Interval = _initialDelay;
				_timer.Tick += new EventHandler(TimerTick);
				ManuallyScroll();
				_timer.Start();
				return UITrackDirection.None;
			}
			if (Horizontal)
				return UITrackDirection.Horizontal;

			return UITrackDirection.Vertical;
		}

		public void Track(int x, int y)
		{
			// Drags are ignored while an arrow or channel repeat is active.
			if (_activeArrow != null)
			{
				return;
			}

			bool	bChanged;
			int		dir, dim, diff;
		
			if ((_flags & Flags.Horz) != 0)
			{
				dim = m_rBox.Width;
				diff = x - _curPosOrg.X;
			}
			else
			{
				dim = m_rBox.Height;
				// Vertical drags count upward as positive unless Top2Bottom is set.
				diff = _curPosOrg.Y - y;
				if ((_flags & Flags.Top2Bottom) != 0)
					diff = -diff;
			}

			// Pixels map to positions by the travel length. Example: box height 100, thumb 20,
			// size 77: divisor 77, so a 10 pixel drag moves 10 positions; integer division
			// truncates, and the result is clamped to 0.._scrollSize.
			dir = _positionSaved + (diff*_scrollSize / (dim -3 -_thumbSize));
			dir = (dir > _scrollSize ? _scrollSize : dir);
			dir = (dir < 0 ? 0 : dir);

			bChanged = dir != _thumbPos;
			_thumbPos = dir;

			// With DelayMove the owner is not told during the drag; EndTrack reports once if the
			// position changed.
			if (!bChanged || (_flags & Flags.DelayMove) != 0)
				return;

			_owner.UpdateScrollPosition(this);
		}

		public void EndTrack()
		{
			if (((_flags & Flags.DelayMove) != 0) && _thumbPos != _positionSaved)
				_owner.UpdateScrollPosition(this);
			_tracking = false;
			if (_timer != null)
			{
				_timer.Stop();
				_timer.Dispose();
				_timer = null;
			}
		}

		/// <summary>
		/// Returns whether the position differed from the one saved at the start, so the caller can
		/// decide whether to refresh.
		/// </summary>
		public bool CancelTrack()
		{
			EndTrack();

			bool bChanged = _thumbPos != _positionSaved;
			_thumbPos = _positionSaved;

			return bChanged;
		}
		
		#endregion

		public bool IsTracking()
		{
			return _tracking;
		}

		void ManuallyScroll()
		{
			int	movement; 
			
			if (_activeArrow == null)
				return;

			movement = _activeArrow.GetStepDirection((_flags & Flags.Top2Bottom) != 0);
			if (_activeArrow.IsInGap())
				movement *= _arrowHitSpeed; // page through the channel
			
			_thumbPos += movement;
			_thumbPos = Math.Max(_thumbPos, 0);
			_thumbPos = Math.Min(_thumbPos, _scrollSize); // hard bounds check

			if (_owner == null)
				return;
			_owner.UpdateScrollPosition(this); // repaint
		}

		#endregion
		#region Properties

		public int Position
		{
			get { return _thumbPos; }
			// The setter does not clamp; Initialize clamps the position only when the size is
			// reset.
			set { _thumbPos = value; }
		}

		public int Size
		{
			get { return _scrollSize; }
		}

		public double ViewPercentage
		{
			get { return _dViewPercentage; }
		}

		public Rectangle Box
		{
			get { return m_rBox; }
		}

		public bool Horizontal
		{
			get { return (_flags & Flags.Horz) != 0; }
		}

		public bool Visible
		{
			get { return (_flags & Flags.Hidden) == 0; }
			set
			{
				if (value)
					_flags &= ~Flags.Hidden;
				else
					_flags |= Flags.Hidden;
			}
		}

		public bool IsActive
		{
			get 
			{
				// Requiring a positive size also keeps Render from dividing by zero.
				return _scrollSize > 0 && Visible;
			}
		}

		public Flags ScrollFlags {

			get {
				return _flags;
			}

			set {
				_flags = value;
			}
		}

		#endregion

		#region rendering
		void Render(IGraphicsEx gx, Color colorBox, Color colorThumb)
		{
			if (!IsActive)
				return;

			bool bHorz = (_flags & Flags.Horz) != 0;
			bool top2Bottom = (_flags & Flags.Top2Bottom) != 0;

			// The thumb is never drawn shorter than 8 pixels.
			if (_thumbSize < SizeInPixels)
				_thumbSize = SizeInPixels;

			int start = 10;

			if (bHorz)
			{
				int to_move = m_rBox.Width - 18 - 2;
				// Example: width 100, thumb 20, size 80, position 40: to_move 80, interval
				// 10+60*40/80=40, so the thumb starts 40 pixels right of the box edge.
				int interval = start + (to_move - _thumbSize)*_thumbPos / _scrollSize;
				int offset = m_rBox.X + interval; 
				m_rThumb = new Rectangle(offset, m_rBox.Y+2, _thumbSize, 5);
			}
			else
			{
				int to_move = m_rBox.Height - 18 - 2;
				int interval = start + (to_move - _thumbSize)*_thumbPos / _scrollSize;
				int	offset = m_rBox.Top + interval;
				// Unless Top2Bottom is set, position 0 sits at the bottom, so the offset is measured
				// up from Bottom.
				if (!top2Bottom)
					offset = m_rBox.Bottom - _thumbSize - interval;
				m_rThumb = new Rectangle(m_rBox.X+2, offset, 5, _thumbSize);
			}

			SmoothFlags	prevSmooth = gx.Smooth;
			
			gx.Smooth = SmoothFlags.None;

			if ((_flags & Flags.DrawBox) != 0)
			{
				using (Brush brushBox = new SolidBrush(colorBox))
					gx.FillRectangle (brushBox, m_rBox.X, m_rBox.Y, m_rBox.Width, m_rBox.Height);
				using (Pen pen = CreatePen(colorThumb, 1))
					gx.DrawRectangle (pen, m_rBox.X, m_rBox.Y, m_rBox.Width, m_rBox.Height);
			}

			Brush brush = new SolidBrush(colorThumb);
			gx.FillRectangle (brush, m_rThumb.X, m_rThumb.Y, m_rThumb.Width, m_rThumb.Height);
			gx.Smooth = prevSmooth;

			// Arrows are built after m_rThumb is updated so their channels match the thumb just
			// drawn.
			ScrollButton []arrows = ComputeArrows();
			int i;

			for (i = 0; i < arrows.Length; i++)
			{
				ScrollButton	arrow = arrows[i];

				arrow.Draw (gx, brush);
			}

			brush.Dispose ();
		}

		public void Paint(IGraphicsEx gx, Color colorBox, Color colorThumb, ref Rectangle rBox)
		{
			// The box is only read from rBox; the caller's rectangle is not changed.
			m_rBox = rBox;
			Render (gx, colorBox, colorThumb);
		}

		#endregion

		#region Initialisation & dimensions
		public void Initialize(int windowSize, double viewPercentage, int scrollSize,
			Flags flags)
		{
			int	realSize;

			_scrollSize = scrollSize;
			_thumbPos = Math.Min(_scrollSize, _thumbPos);
			_dViewPercentage = viewPercentage;
			_flags = flags;
			// Example: windowSize 216, viewPercentage 0.5, size 100: realSize 432, usable window
			// 200, page step 200*100/232=86, thumb 100 pixels.
			realSize = (int)(windowSize/_dViewPercentage);
			windowSize -= 16;
			if (realSize <= windowSize)	// no scroll needed
				_arrowHitSpeed = 0;
			else
				_arrowHitSpeed = windowSize * _scrollSize / (realSize-windowSize);
			// thumb size
			_thumbSize = (int)(_dViewPercentage * windowSize);
			// The thumb is capped at the usable window length when viewPercentage exceeds 1.
			if (_thumbSize > windowSize)
			{
				_thumbSize = windowSize;
			}
		}

		#endregion
		#region Pens & Brushes

		/// <summary>
		/// New buttons are created on every call from the current box and thumb, so they reflect
		/// the last Paint.
		/// </summary>
		ScrollButton[] ComputeArrows()
		{
			if ((_flags & Flags.Horz) != 0)
			{
				return new ScrollButton [2]
					{	new ScrollButton (m_rBox, m_rThumb, ButtonSide.Left),
						new ScrollButton (m_rBox, m_rThumb, ButtonSide.Right)
					};
			}
			else
			{
				return new ScrollButton [2]
					{	new ScrollButton (m_rBox, m_rThumb, ButtonSide.Up),
						new ScrollButton (m_rBox, m_rThumb, ButtonSide.Down)
					};
			}
		}

		static Pen CreatePen(Color clr, float fWidth)
		{
			return new Pen (clr, fWidth);
		}
		#endregion
	}

	#endregion
}
