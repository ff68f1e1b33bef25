namespace DravoTec.WinForms.Maps
{
    /// <summary>
    /// Map views expose only refresh, the SVG-text sort flag and enabled state to the add-on.
    /// </summary>
    internal interface IMapView
    {
        void Refresh();

        bool ApplyParent { get; set; }

        bool Enabled { get; set; }
    }
}
