using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	/// <summary>
	/// Holds one of the map's scroll bars: hands its moves on to the gallery and, as the UI object
	/// the gallery's hit test gives for the bar, lets the user drag it.
	/// </summary>
	internal sealed class ScrollBarContainer : IScrollBarContainer, IUIObjectTrack
	{
		private MapGallery gallery;
		private EmbeddedScrollBar scrollBar;

		public ScrollBarContainer(MapGallery gallery)
		{
			this.gallery = gallery;
		}

		internal void AddScrollBar(EmbeddedScrollBar scrollBar)
		{
			this.scrollBar = scrollBar;
		}

		void IScrollBarContainer.UpdateScrollPosition(EmbeddedScrollBar scrollBar)
		{
			((IScrollBarContainer)gallery).UpdateScrollPosition(scrollBar);
		}

		HitType IHitTestElement.HitType
		{
			get { return HitType.Gallery; }
		}

		object IHitTestElement.ContextData
		{
			get { return null; }
		}

		int IUIObject.GetCommandMenu()
		{
			return -1;
		}

		/// <summary>
		/// The tip is the bar's key, "H" or "V", which Map.GetUIObjectFromString turns back into a
		/// part of the map.
		/// </summary>
		string IUIObject.GetString(UIString id)
		{
			if (id == UIString.Tip)
				return scrollBar.Horizontal ? "H" : "V";
			return null;
		}

		object IUIObject.GetValue(UIValue id)
		{
			return null;
		}

		bool IUIObject.MouseTrack(int x, int y)
		{
			return true;
		}

		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool handled)
		{
		}

		UITrackDirection IUIObjectTrack.BeginMouseTrack(int x, int y)
		{
			return scrollBar.BeginTrack(x, y);
		}

		void IUIObjectTrack.MouseTracking(int x, int y)
		{
			scrollBar.Track(x, y);
		}

		void IUIObjectTrack.EndMouseTrack(int x, int y)
		{
			scrollBar.EndTrack();
		}
	}
}
