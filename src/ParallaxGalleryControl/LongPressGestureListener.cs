/*
 * Turns a long press seen by an Android GestureDetector into a call of the given action, passing
 * the view fixed at construction.
 */
using System;
using Android.Views;

using Object = Java.Lang.Object;

namespace ParallaxGalleryControl
{
    public class LongPressGestureListener : GestureDetector.SimpleOnGestureListener
    {
        private readonly View _view;
        private readonly Action<View> _callback;

        public LongPressGestureListener(View view, Action<View> callback)
        {
            _view = view;
            _callback = callback;
        }

        public override void OnLongPress(MotionEvent e)
        {
            base.OnLongPress(e);

            // A null callback is allowed, and the press is then ignored.
            _callback?.Invoke(_view);
        }
    }
}
