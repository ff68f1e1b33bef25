/*
 * Reads data in which every single byte was stored as a 16-bit value, narrowing each Int16 back to
 * a byte (0x0105 becomes 5). String reads pass through unchanged, so their length prefix and
 * characters are read as real bytes.
 */
namespace DravoTec.WinForms
{
	#region Namespaces.

	using System.IO;
	using System.Drawing;
	using System.ComponentModel.Design;
	using DravoTec.WinForms.Internal;

	using Point = System.Drawing.Point;
	using Color = System.Drawing.Color;
	#endregion Namespaces.

	internal sealed class CompactBinaryReader : BinaryReader {
		/// <summary>
		/// True only while ReadString runs, so any byte reads the base ReadString makes are not
		/// widened to Int16.
		/// </summary>
		private bool readingString;
		public CompactBinaryReader(Stream s) : base(s) {}

		public override byte ReadByte() {
			if(readingString) return base.ReadByte();
			return (byte) base.ReadInt16();
		}

		public override byte[] ReadBytes(int count) {
			if(readingString)
				return base.ReadBytes(count);
			byte[] v = new byte[count];
			for(int index = 0; index < count; index++)
				v[index] = (byte) base.ReadInt16();
			return v;
		}

		public override string ReadString() {
			readingString = true;
			string s = base.ReadString();
			readingString = false;
			return s;
		}
	}

}
