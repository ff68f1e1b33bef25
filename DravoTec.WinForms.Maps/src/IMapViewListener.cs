/*
 * Declares a callback through which an IMapView reports that it changed.
 */
namespace DravoTec.WinForms.Maps
{
    internal interface IMapViewListener
    {
        void NotifyViewChanged(IMapView view);
    }
}
