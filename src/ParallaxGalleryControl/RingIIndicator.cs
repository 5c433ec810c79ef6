/*
 * An IIndicator that delegates Start and Stop to actions supplied at construction, leaving the
 * host to decide what each does. A null action turns the matching call into a no-op.
 */
using dalnefen.Toolkit14;
using System;

namespace ParallaxGalleryControl
{
    public class RingIIndicator : IIndicator
    {
        private readonly Action _startCallback;
        private readonly Action _stopCallback;

        public RingIIndicator(Action startCallback, Action stopCallback)
        {
            _startCallback = startCallback;
            _stopCallback = stopCallback;
        }
        public void Start()
        {
            _startCallback?.Invoke();
        }
        public void Stop()
        {
            _stopCallback?.Invoke();
        }
    }
}
