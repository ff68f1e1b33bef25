using System;
using System.Drawing;

namespace DravoTec.WinForms
{
	internal class GeometryUtils
	{
		public const double Epsilon = 1e-13;

		private GeometryUtils()
		{
		}
		
		/// <summary>
		/// Returns the largest integer less than or equal to <paramref name="value"/>, 
        /// allowing for a small tolerance above the value.
		/// </summary>
		/// <param name="value">A double precision floating point value.</param>
		/// <returns>
		/// The largest integer less than or equal to <paramref name="value"/> plus <see cref="Epsilon"/>.
		/// </returns>
		public static double FloorWithTolerance( double value )
		{
			return Math.Floor( value + Epsilon );
		}

		/// <summary>
		/// Returns the smallest integer greater than or equal to <paramref name="value"/>, 
        /// allowing for a small tolerance below the value.
		/// </summary>
		/// <param name="value">A double precision floating point value.</param>
		/// <returns>
		/// The smallest integer greater than or equal to <paramref name="value"/> minus <see cref="Epsilon"/>.
		/// </returns>
		public static double CeilingWithTolerance( double value )
		{ 
			return Math.Ceiling( value - Epsilon );
		}

		/// <summary>
		/// Converts an angle measured in degrees to an approximately equivalent angle measured in radians.
		/// </summary>
		/// <param name="a">An angle measured in degrees.</param>
		/// <returns>The radian expression of the angle in <paramref name="a"/></returns>
		public static double ToRadians( double a )
		{
			return a * 3.141592653589793 / 180.0;
		}

		/// <summary>
		/// Converts an angle measured in radians to approximately equivalent angle measured in degrees.
		/// </summary>
		/// <param name="a">An angle measured in radians.</param>
		/// <returns>The degree expression of the angle in <paramref name="a"/></returns>
		public static double ToDegrees( double a )
		{
			return a * 180.0 / 3.141592653589793;
		}

		/// <summary>
		/// Determines how far the given point lies inside the ellipse centered in 
		/// <paramref name="cx"/>, <paramref name="cy"/>, measured along the line from the center.
		/// </summary>
		/// <param name="x">The x coordinate of the point.</param>
		/// <param name="y">The y coordinate of the point.</param>
		/// <param name="cx">The x coordinate of the center of the ellipse.</param>
		/// <param name="cy">The y coordinate of the center of the ellipse.</param>
		/// <param name="a">The horizontal half axis of the ellipse.</param>
		/// <param name="b">The vertical half axis of the ellipse.</param>
		/// <returns>
		/// The distance between the point and the ellipse border, or the larger half axis 
		/// if the point lies on one of the axes through the center.
		/// </returns>
		public static double GetEllipseRadiusOffset( int x, int y, int cx, int cy, int a, int b )
		{
			x -= cx;
			y -= cy;
			// A point on either axis through the center returns the larger half axis rather than a
			// border distance; this also avoids dividing by zero in the slope below.
			if ( x == 0 || y == 0 )
			{
				return Math.Max( a, b );
			}
			double slope = ( double )y / ( double )x;
			double angle = Math.Atan( slope );
			double sin = Math.Sin( angle );
			double cos = Math.Cos( angle );
			double aSquared = ( double )a * ( double )a;
			double bSquared = ( double )b * ( double )b;
			// Polar radius of the ellipse along the point's direction; Atan of the slope folds
			// opposite quadrants together, which is harmless because the ellipse is symmetric.
			// Example: a=4, b=2 at 45 degrees gives sqrt(64/(16*0.5+4*0.5)) = sqrt(6.4), about
			// 2.53.
			double radius = Math.Sqrt( aSquared * bSquared / ( aSquared * sin * sin + bSquared * cos * cos ) );
			// The squares are summed as int before widening, so very large offsets can overflow.
			double distance = Math.Sqrt( ( double )( ( x * x ) + ( y * y ) ) );
			// Positive when the point is inside the ellipse, negative when outside.
			return radius - distance;
		}

        /// <summary>
        /// Moves a rect lying inside an ellipse towards its border.
        /// </summary>
        /// <param name="toMove">The rect to move.</param>
        /// <param name="bounds">The ellipse bounds.</param>
        /// <param name="angle">The direction of the move in radians.</param>
        /// <returns>False if a corner of the rect lies outside the ellipse, otherwise true.</returns>
        public static bool ShiftRectangleFromEllipse( ref Rectangle toMove, ref Rectangle bounds, double angle )
		{
			int a = (int)(bounds.Width/2);
			int b = (int)(bounds.Height/2);
			// Center as the midpoint of the edges; integer division truncates, so odd sizes lose
			// half a pixel.
			int cx = (int)((bounds.X+bounds.Right)/2);
			int cy = (int)((bounds.Y+bounds.Bottom)/2);
			// Each of the four corners is checked in turn; any corner outside the ellipse stops
			// the move and leaves the rect unchanged.
			double intersectionSizeA = GetEllipseRadiusOffset(toMove.Right, toMove.Y, cx, cy, a, b);
            double intersectionSizeB;
			if ( intersectionSizeA < 0.0 )
			{
				return false;
			}
			intersectionSizeB = intersectionSizeA;
			intersectionSizeA = GetEllipseRadiusOffset(toMove.Right, toMove.Bottom, cx, cy, a, b);
			if ( intersectionSizeA < 0.0 )
			{
				return false;
			}
			// Keeps the smallest clearance over all corners so no corner is pushed past the
			// border.
			if ( intersectionSizeA < intersectionSizeB )
			{
				intersectionSizeB = intersectionSizeA;
			}
			intersectionSizeA = GetEllipseRadiusOffset(toMove.X, toMove.Bottom, cx, cy, a, b);
			if ( intersectionSizeA < 0.0 )
			{
				return false;
			}
			if ( intersectionSizeA < intersectionSizeB )
			{
				intersectionSizeB = intersectionSizeA;
			}
			intersectionSizeA = GetEllipseRadiusOffset( toMove.X, toMove.Y, cx, cy, a, b );
			if ( intersectionSizeA < 0.0 )
			{
				return false;
			}
			if ( intersectionSizeA < intersectionSizeB )
			{
				intersectionSizeB = intersectionSizeA;
			}
			// Moves by only half the smallest clearance along the angle, and truncation toward
			// zero can round a small shift to no move.
			toMove.X += (int)(intersectionSizeB * Math.Cos( angle )/2.0 );
		    toMove.Y += (int)(intersectionSizeB * Math.Sin( angle )/2.0 );
			return true;
		}

		/// <summary>
		/// Adjusts the angle into the range [0;360[.
		/// </summary>
		/// <param name="angle">Arbitrary angle.</param>
		public static void NormalizeAngleDouble( ref double angle )
		{ 
			// Loops once per full turn, so very large magnitudes take many iterations; NaN passes
			// through unchanged.
			while (angle >= 360)
				angle -= 360;
			while ( angle < 0 )
				angle += 360;
		}

		public static void NormalizeAngleShort(ref short angle)
		{ 
			while (angle >= 360)
				angle -= 360;
			while ( angle < 0 )
				angle += 360;
		}

		public static void NormalizeAngleInt(ref int angle)
		{ 
			while (angle >= 360)
				angle -= 360;
			while ( angle < 0 )
				angle += 360;
		}

		public static void NormalizeAngleFloat(ref float angle)
		{ 
			while (angle >= 360)
				angle -= 360;
			while ( angle < 0 )
				angle += 360;
		}

		/// <summary>
		///  Gets the angle of the point at the given angle on an ellipse of the given size.
		/// </summary>
		public static double ComputeEllipseAngle(double angle, int width, int height)
		{
			// Near-circular ellipses, with sizes within 2 units, keep the angle as given.
			if( Math.Abs(width-height) <= 2 ) return angle;
			double x;
			double y;
			GetPointOnEllipse(angle, width, height, 0, 0, out x, out y);
			double result = Atan2Degrees(x, y);
			// Atan2 returns (-180;180]; a negative result for a positive input angle is moved into
			// [0;360) to stay on the same side of the turn.
			if( result<0 && angle>0 )
				result += 360;
			return result;			
		}

		/// <summary>
		/// Arguments are (x, y), the reverse of Math.Atan2's (y, x) order.
		/// </summary>
		public static double Atan2Degrees(double x, double y)
		{
			return GeometryUtils.ToDegrees(Math.Atan2(y,x));
		}
		
		/// <summary>
		/// Gets the point at the given angle on an ellipse.
		/// </summary>
		/// <param name="angle">Angle of the point in degrees.</param>
		/// <param name="a">The x-axis for the ellipse.</param>
		/// <param name="b">The y-axis for the ellipse.</param>
		/// <param name="cx">The x center position of the ellipse.</param>
		/// <param name="cy">The y center position of the ellipse.</param>
		/// <param name="x">The x result coordinate.</param>
		/// <param name="y">The y result coordinate.</param>
		public static void GetPointOnEllipse( double angle, int a, int b, int cx, int cy, out double x, out double y )
		{
			double angleRad = GeometryUtils.ToRadians(angle);
			double sin = Math.Sin( angleRad );
			double cos = Math.Cos( angleRad );
			// Sine and cosine of a finite angle are never both zero, so this branch does not
			// change the result for finite input.
			if ( sin == 0.0 && cos == 0.0 )
			{
				sin = 0.0;
				cos = 1;
			}
			y = cy + (b * sin);
			x = cx + (a * cos);
		}

		/// <summary>
		/// Gets the point at the given angle on an ellipse, rounded to whole coordinates.
		/// </summary>
		/// <param name="angle">Angle of the point in degrees.</param>
		/// <param name="a">The x-axis for the ellipse.</param>
		/// <param name="b">The y-axis for the ellipse.</param>
		/// <param name="cx">The x center position of the ellipse.</param>
		/// <param name="cy">The y center position of the ellipse.</param>
		/// <param name="ix">The x result coordinate.</param>
		/// <param name="iy">The y result coordinate.</param>
		public static void GetRoundedPointOnEllipse( double angle, int a, int b, int cx, int cy, out int ix, out int iy )
		{
			double x;
			double y;
			GetPointOnEllipse( angle, a, b, cx, cy, out x, out y );
			// Rounds halves upward, so -2.5 becomes -2 and 2.5 becomes 3, unlike Math.Round's
			// default banker's rounding.
			iy = (int)Math.Floor(y+0.5);
			ix = (int)Math.Floor(x+0.5);
		}

        public static double CorrectEllipseAngle( double angle, double width, double height, bool isRightPlacement )
        {
            if ( Math.Abs( width - height ) <= 2 ) // edge cases
                return angle;
            double radian = ToRadians( angle );
            // Angle between the radius and the ellipse normal at the given angle, taken from the
            // ellipse slope.
            double intersectionAngle = Math.Atan2( -( height * height * Math.Tan( radian ) ), width * width );
            double sin = Math.Sin( intersectionAngle );
            double cos = Math.Cos( intersectionAngle );
            double x = width * height * Math.Cos( intersectionAngle + radian ) / Math.Sqrt( width * width * sin * sin + height * height * cos * cos );
            double y = width * height * Math.Sin( intersectionAngle + radian ) / Math.Sqrt( width * width * sin * sin + height * height * cos * cos );
            // Right-side labels, and angles in [-270;-90), are turned by half a turn so the text
            // is not upside down.
            if ( isRightPlacement || ( ( angle >= -270 ) && ( angle < -90 ) ) )
                angle -= 180;
            return angle - Atan2Degrees( x, y );
        }
		
		/// <summary>
		/// Gets the smallest rectangle close to a square whose area is at least the given area.
		/// </summary>
		/// <param name="area">Given area.</param>
		/// <param name="width">Width of the searched rectangle.</param>
		/// <param name="height">Height of the searched rectangle.</param>
		public static void GetFloorCeilingSqrt( int area, out int width, out int height )
		{
			double sideLength = Math.Sqrt( (double)area );
			width = (int)Math.Floor(sideLength);
			height = (int)Math.Ceiling(sideLength);
			// Height grows until the grid holds the area. Example: area 7 gives sqrt about 2.65,
			// floor 2 and ceiling 3, then 2x3=6 < 7, so height becomes 4. Area 0 returns 0x0.
			while ( width * height < ( area ) )
			{
				height++;
			}
		}
		
		public static double Distance( Point first, Point second )
		{
			// The squared differences are summed in int before widening, so very distant points
			// can overflow.
			return Math.Sqrt((double)((first.X - second.X) * (first.X - second.X) + (first.Y - second.Y) * (first.Y - second.Y)));
		}

		/// <summary>
		/// Gets the shortest length from a given point (P) to a line (A-B).
		/// </summary>
		/// <param name="p">Given point.</param>
		/// <param name="a">Start point of the line.</param>
		/// <param name="b">End point of the line.</param>
		/// <returns>Shortest length from point to line.</returns>
		 public static double DistanceToSegment( Point p, Point a, Point b )
		 { 
		 	double magnitude = Distance(a, b);
		 	// Projection parameter along A-B: 0 at A and 1 at B; it is clamped to [0;1], so the
		 	// projection stays on the segment. Identical A and B give a zero divisor.
		 	double dblU = ((p.X - a.X) * (b.X - a.X) + (p.Y - a.Y) * (b.Y - a.Y)) / ( magnitude * magnitude );
		 	dblU = Math.Max( 0.0, Math.Min( 1.0, dblU ) );
		 	// The projected point is truncated to whole pixels, so the distance is approximate.
		 	Point projection = new Point((int)(a.X + dblU * (b.X - a.X)), (int)(a.Y + dblU * (b.Y - a.Y)));
		 	return Distance(p, projection);
		 }
	}
}
