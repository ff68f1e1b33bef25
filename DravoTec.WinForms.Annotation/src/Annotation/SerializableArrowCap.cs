/*
 * Lets an AdjustableArrowCap be saved or loaded through IPersistBase. One Serialize method handles
 * both directions: each cap property is handed to the persister along with a default value, and
 * the result is assigned back to the cap.
 */
namespace DravoTec.WinForms.Annotation
{
	using System.Drawing.Drawing2D;
	using DravoTec.WinForms.Internal;
	/// <summary>Provides serialization mechanism for AdjustableArrowCap</summary>
	public sealed class SerializableArrowCap : IPersistable
	{
		internal AdjustableArrowCap arrowCap;
		/// <summary>Initialies the SerializableArrowCap class</summary>
		public SerializableArrowCap()
		{
		}
		
		/// <summary>Initializes the SerializableArrowCap class</summary>
		/// <param name="adjustableArrow">The AdjustableArrowCap</param>
		public SerializableArrowCap(AdjustableArrowCap adjustableArrow)
		{
			arrowCap = adjustableArrow;
		}
		void IPersistable.Serialize(bool saving, IPersistBase pers)
		{
			// Loading into an instance without a cap first creates a filled 5x5 cap, so every
			// property has an object to be written into.
			if (arrowCap == null)
				arrowCap = new AdjustableArrowCap(5, 5, true);
			arrowCap.BaseCap = (LineCap)pers.Serialize("BaseCap", arrowCap.BaseCap, LineCap.Triangle);
			// Properties cannot be passed by ref, so each one goes through a local variable that
			// is copied back after the call.
			float f = arrowCap.BaseInset;
			pers.Serialize("BaseInset", ref f, 1);
			arrowCap.BaseInset = f;
			bool b = arrowCap.Filled;
			pers.Serialize("Filled", ref b, true);
			arrowCap.Filled = b;
			float height = arrowCap.Height;
			pers.Serialize("Height", ref height, 5);
			arrowCap.Height = height;
			float width = arrowCap.Width;
			pers.Serialize("Width", ref width, 5);
			arrowCap.Width = width;
			float mid = arrowCap.MiddleInset;
			pers.Serialize("MiddleInset", ref mid, 0);
			arrowCap.MiddleInset = mid;
			arrowCap.StrokeJoin = (LineJoin)pers.Serialize("StrokeJoin", arrowCap.StrokeJoin, LineJoin.Miter);
			float ws = arrowCap.WidthScale;
			pers.Serialize("WidthScale", ref ws, 1);
			arrowCap.WidthScale = ws;
		}
	}
}
