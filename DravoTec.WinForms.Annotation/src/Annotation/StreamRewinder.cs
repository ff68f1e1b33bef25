/*
 * Holds a stream so callers can reuse it from the start. RewindStream seeks to offset zero when a
 * stream is held and returns it; when none is held, it returns null.
 */
namespace DravoTec.WinForms.Annotation
{

    using System;
    using DravoTec.WinForms;
    using System.IO;

    [Serializable()]
    internal class StreamRewinder
    {
        internal Stream BaseStream;

        public StreamRewinder(Stream stream) { this.BaseStream = stream; }

        public Stream RewindStream()
        {
			if (this.BaseStream != null)
				this.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
			return this.BaseStream;
		}
	}

}
