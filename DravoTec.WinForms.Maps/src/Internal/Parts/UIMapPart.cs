using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps.Internal.Parts
{
	/// <summary>
	/// A part of the map named by its key (Map.GetUIObjectFromString): "H" the horizontal scroll
	/// bar, any other key the vertical one.
	/// </summary>
	internal sealed class UIMapPart : IUIObject
	{
		private bool horizontal;
		private MapGallery gallery;

		public UIMapPart(bool horizontal, MapGallery gallery)
		{
			this.horizontal = horizontal;
			this.gallery = gallery;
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

		string IUIObject.GetString(UIString id)
		{
			if (id == UIString.Tip)
				return horizontal ? "H" : "V";
			return null;
		}

		object IUIObject.GetValue(UIValue id)
		{
			if (id == UIValue.Owner)
				return gallery.Map;
			return null;
		}

		bool IUIObject.MouseTrack(int x, int y)
		{
			return false;
		}

		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool handled)
		{
		}
	}
}
