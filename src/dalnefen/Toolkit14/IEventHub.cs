/*
 * Contract for subscribing to and raising full-screen-mode and brush change events.
 */
using System;

namespace dalnefen.Toolkit14
{
    public interface IEventHub
    {
        event EventHandler? FullScreenModeChanged;
        event EventHandler? BrushChanged;

        void RaiseBrushChanged();
        void RaiseFullScreenModeChanged();
    }
}
