using System;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal.Highlight
{
	/// <summary>
	/// Used by Chart to raise highlighting events.
	/// </summary>
	public class HighlightEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the highlight mode, the resolver deciding per item state and the mouse button; all
		/// are plain settable values with no validation.
		/// </summary>
		private HighlightModes _Mode;
		private IHighlightResolver _Resolver;
		private MouseButtons _MouseButton;

		/// <summary>
		/// Initializes a new instance of the HighlightEventArgs class.
		/// </summary>
		public HighlightEventArgs()
		{
		}

		/// <summary>
		/// Initializes a new instance of the HighlightEventArgs class.
		/// </summary>
		/// <param name="mode"></param>
		public HighlightEventArgs(HighlightModes mode)
		{
			// Resolver and MouseButton keep their defaults (null and MouseButtons.None) until set.
			_Mode = mode;
		}

		/// <summary>
		/// Highlighting Mode selcted by a Chart.
		/// </summary>
		public HighlightModes Mode
		{
			get { return _Mode; }
			set { _Mode = value; }
		}

		/// <summary>
		/// IHighlightResolver identifying HitTest area to highlight.
		/// </summary>
		public IHighlightResolver Resolver
		{
			get { return _Resolver; }
			set { _Resolver = value; }
		}

		/// <summary>
		/// MouseButtons selected by user to highlight by.
		/// </summary>
		public MouseButtons MouseButton
		{
			get { return _MouseButton; }
			set { _MouseButton = value; }
		}
	}

	public delegate void HighlightEventHandler(object sender, HighlightEventArgs e);
}
