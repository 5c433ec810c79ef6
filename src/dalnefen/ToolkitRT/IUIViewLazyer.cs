/*
 * Contract exposing an Id, a settable Indicator and NoCache flag, a nullable CreateView element
 * and a Selected event.
 */
using dalnefen.Toolkit14;
using System;
using Windows.UI.Xaml;

namespace dalnefen.ToolkitRT
{
    public interface IUIViewLazyer
    {
        string Id { get; }

        IIndicator Indicator { get; set; }
        UIElement? CreateView { get; }

        bool NoCache { get; set; }

        event EventHandler<UIViewLazyerEventArgs>? Selected;
    }
}
