/*
 * Declares the event delegate signatures for map drill-down, detail level and winner callbacks.
 */
using System;

namespace DravoTec.WinForms.Maps
{
    /// <summary>
    /// The plain cancel and cancelled handlers pass only EventArgs.
    /// </summary>
    public delegate void MapCancelDrillDownEventHandler(object sender, EventArgs e);
    /// <summary>
    /// The cancelling and drilling handlers receive MapDrillEventArgs instead of EventArgs.
    /// </summary>
    public delegate void MapCancellingDrillDownEventHandler(object sender, MapDrillEventArgs e);
    public delegate void MapCancelledDrillDownEventHandler(object sender, EventArgs e);
    /// <summary>
    /// The drill-down handler alone receives MapDrillDownEventArgs.
    /// </summary>
    public delegate void MapDrillDownEventHandler(object sender, MapDrillDownEventArgs e);
    public delegate void MapDrillingDownEventHandler(object sender, MapDrillEventArgs e);
    public delegate void MapDrilledDownEventHandler(object sender, EventArgs e);
    public delegate void MapDetailLevelChangedEventHandler(object sender, EventArgs e);
    public delegate void WinnerCallbackEventHandler(object sender, WinnerDelegateEventArgs e);
}
