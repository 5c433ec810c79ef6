using System;
using System.Collections.Generic;

namespace dalnefen.Toolkit14
{
    /// <summary>
    /// What a native handler, runtime-config executor or passthrough hook is called with.
    /// </summary>
    public class SetttingsGroupEventArgs : EventArgs
    {
        public object UISource { get; set; }
        public SetttingsGroup Group { get; set; }
        public SetttingsGroup.Item SelectedItem { get; set; }
        public IIndicator Indicator { get; set; }
        /// <summary>
        /// Extra input, such as the search text or the tapped element.
        /// </summary>
        public object Payload { get; set; }
        public Dictionary<string, string> RuntimeSettings { get; set; }
    }
}
