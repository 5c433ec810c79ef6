using System;

namespace dalnefen.Toolkit14
{
    /// <summary>
    /// The entry a page reports as chosen, and the group it belongs to when known.
    /// </summary>
    public class SettingsEntrySelectEventArgs : EventArgs
    {
        public SetttingsGroup.Item SelectedItem { get; set; }
        public SetttingsGroup Group { get; set; }
    }
}
