using System;

namespace dalnefen.Toolkit14
{
    /// <summary>
    /// Raised when a lazily created view is selected.
    /// </summary>
    public class UIViewLazyerEventArgs : EventArgs
    {
    }
}
