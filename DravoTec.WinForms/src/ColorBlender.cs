using System;
using System.Drawing;
using System.Runtime.InteropServices;
namespace DravoTec.WinForms
{
	/// <summary>
	/// 	<para>Creates a gradient between two specified colors over a specified range of steps.</para>
	/// 	<para>To retrieve the colors, repeatedly call the method <b>NextColor</b> to obtain the next color in the sequence.</para>
	/// 	<para>For example, creating a gradient between the colors Red and White, in five steps from top to bottom. In this case the Red color will be at the top, followed by three intermediate gradient colors and end with the White color at the bottom:</para>
	/// </summary>
	/// <code>
	/// ColorBlender blender = new ColorBlender(Color.Red, Color.White, 5);
	/// foreach (Serie serie in chart.Data.Series)
	/// {
	///         serie.Line.Color = blender.NextColor();
	/// }
	/// </code>
	/// <example>
	/// 	<para>The following code demonstrates how to set different colors for each individual point, changing color from the bottom of the chart upwards, i.e Red at the bottom changing progessively towards White at the top.</para>
	///	<code>DravoTec.WinForms.Serie.Points[n].Color = blender.NextColor()</code>
	///	<para>The value <i>n</i> is the index of the point to colorize. The following code colorizes every second point (index 0, 2, 4, 6, 8, ...):</para>
	///	<code>
	/// int p;
	/// for (p = 0; p &lt; chart.Data.Points; p += 2)
	/// {
	///     chart.Series[0].Points[p].Cell.Color = blender.NextColor();
	/// }
	/// </code>
	///	<para>If all the points use an unauto ColorByPoint colorizing method simply set the colors for all the points as:</para>
	///	<code>
	/// int p;
	/// for (p = 0; p &lt; chart.Data.Points; p++)
	/// {
	///      chart.Series[0].Points[p].Cell.Color = blender.NextColor();
	/// }
	/// </code>
	/// </example>
	/// <seealso cref="Serie"/>
	/// <seealso cref="Color"/>
	/// <seealso cref="ColorWheel"/>
	[ComVisible(false)]
	public class ColorBlender
	{
		float redBase;
		float redDest;
		float redSlice;
		float greenBase;
		float greenDest;
		float greenSlice;
		float blueBase;
		float blueDest;
		float blueSlice;
		int alpha;


		/// <summary>
		/// 	<para>Creates an instance of a ColorBlender class.</para>
		/// </summary>
		/// <param name="fromColor">
		/// 	<para>A value of type Color.</para>
		/// 	<para>The source color to start the gradient with.</para>
		/// </param>
		/// <param name="toColor">
		/// 	<para>A value of type Color.</para>
		/// 	<para>The color to end the gradient with.</para>
		/// </param>
		/// <param name="steps">
		/// 	<para>A value of type Int32.</para>
		/// 	<para>The number of gradient steps.</para>
		/// </param>
		/// <exception cref="ArgumentException">
		/// 	<para>The number of blending steps is less or equal to zero.</para>
		/// 	<para>Cannot blend colors, the blending steps must be greater than zero.</para>
		/// </exception>
		/// <seealso cref="Color"/>
		public ColorBlender(Color fromColor, Color toColor, int steps)
		{
			if (steps <= 0)
				throw new System.ArgumentException(Chart.GetResourceString("ErrSteps"));
			// Alpha is taken from the start color only and stays fixed for the whole gradient; the
			// end color's alpha is ignored.
			alpha = fromColor.A;
			// Divide by steps minus one so that the first color is the start color and the color
			// returned by call number steps is the end color.
			steps--;
			int red1 = fromColor.R;
			int green1 = fromColor.G;
			int blue1 = fromColor.B;
			int red2 = toColor.R;
			int green2 = toColor.G;
			int blue2 = toColor.B;
			// Example: Red to White in 5 steps gives a green slice of 255/4 = 63.75, so green runs
			// 0, 63, 127, 191, 255.
			redSlice = (float)(red2 - red1)/(float)steps;
			greenSlice = (float)(green2 - green1)/(float)steps;
			blueSlice = (float)(blue2 - blue1)/(float)steps;
			redBase = red1;
			greenBase = green1;
			blueBase = blue1;
			// Sets the running color to the start color, so the first NextColor call returns
			// fromColor.
			StartBlending();
		}

		/// <summary>
		/// 	<para>Resets the colorblending by going back to the beginning and start blending the colors.</para>
		/// </summary>
		/// <seealso cref="Color"/>
		public void StartBlending()
		{
			redDest = redBase;
			greenDest = greenBase;
			blueDest = blueBase;
		}

		/// <summary>
		/// 	<para>Retrieves the next color in the gradient.</para>
		/// 	<para>This function is useful when dynamically choosing colors for each individual data point.</para>
		/// </summary>
		/// <returns>A value of type Color, the next color in the gradient.</returns>
		/// <seealso cref="Color"/>
		public Color NextColor()
		{
			// The cast truncates each channel toward zero rather than rounding. Calling more than
			// steps times keeps moving past the end color.
			Color ret = Color.FromArgb(alpha, (int)redDest, (int)greenDest, (int)blueDest);
			// Advance only after building the return value, so each call returns the color reached
			// before this step.
			redDest += redSlice;
			greenDest += greenSlice;
			blueDest += blueSlice;
			return ret;
		}
	}
}
