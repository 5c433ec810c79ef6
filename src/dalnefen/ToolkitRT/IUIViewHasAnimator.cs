/*
 * Contract to start an animation and invoke a callback once it completes.
 */
using System;

namespace dalnefen.ToolkitRT
{
    public interface IUIViewHasAnimator
    {
        void StartAnimator(Action completedCallback);
    }
}
