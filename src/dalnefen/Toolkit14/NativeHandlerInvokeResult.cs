using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace dalnefen.Toolkit14
{
    /// <summary>
    /// What a native handler hands back: where to go next and what to run next.
    /// </summary>
    public class NativeHandlerInvokeResult
    {
        public bool OK { get; set; }
        public bool GoBack { get; set; }
        /// <summary>
        /// Asks the screen to close (a ClosePane request follows).
        /// </summary>
        public bool DismissViewController { get; set; }
        /// <summary>
        /// A group to open as a new page.
        /// </summary>
        public SetttingsGroup NewPage { get; set; }
        /// <summary>
        /// A NativeHandler item to run next.
        /// </summary>
        public SetttingsGroup.Item Item { get; set; }
        /// <summary>
        /// Result entries, such as search suggestions (their DefaultValue).
        /// </summary>
        public List<SetttingsGroup.Item> Settings { get; set; }
        /// <summary>
        /// Events the handler raises later, after the result has been returned.
        /// </summary>
        [JsonIgnore]
        public NativeHandlerEvents Events { get; set; } = new NativeHandlerEvents();
    }

    public class NativeHandlerEvents
    {
        /// <summary>
        /// Raised by the host when the screen that called the handler should reload.
        /// </summary>
        public event EventHandler<NativeHandlerInvokeResult> ReloadNeed;

        public void RaiseReloadNeed(object sender, NativeHandlerInvokeResult result) => ReloadNeed?.Invoke(sender, result);
    }
}
