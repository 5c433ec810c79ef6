namespace dalnefen.Toolkit14
{
    /// <summary>
    /// One entry of a menu bar; its label is the translated Key.
    /// </summary>
    public class MenuItem : ViewModelBase, ITranslatable
    {
        public string Key { get; set; }
        public string DisplayName { get; set; }
        public bool Selected { get; set; }

        /// <summary>
        /// Tells bindings that Selected has changed.
        /// </summary>
        public void Update() => RaisePropertyChanged(nameof(Selected));
    }
}
