namespace DravoTec.WinForms.Maps
{
    /// <summary>
    /// Map views expose only refresh, visibility and enabled state to the add-on.
    /// </summary>
    internal interface IMapView
    {
        void Refresh();

        bool Visible { get; set; }

        bool Enabled { get; set; }
    }
}
