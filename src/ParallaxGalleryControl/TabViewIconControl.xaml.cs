/*
 * A tab icon control that shows one of two image URIs depending on a selection flag, and tells
 * bindings through PropertyChanged when the shown image changes.
 */
using dalnefen.Toolkit14;
using System.ComponentModel;
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace ParallaxGalleryControl
{
    public sealed partial class TabViewIconControl : UserControl, INotifyPropertyChangedSystem, INotifyPropertyChanged, ISelectable
    {
        public TabViewIconControl(string displayName, string imageUri, string? selectedUri = null, double iconWidth = 22d)
        {
            DisplayName = displayName;
            ImageUri = imageUri;
            IconWidth = iconWidth;
            SelectedUri = selectedUri.IfEmptyUse(imageUri);
            InitializeComponent();
        }

        public double IconWidth { get; }
        public string DisplayName { get; }
        public string ImageUri { get; }
        public string SelectedUri { get; }

        public event PropertyChangedEventHandler? PropertyChanged;

        private bool _selected;

        /// <summary>
        /// Computed on every read, so it only changes when UpdateSelectionStatus sets the flag.
        /// </summary>
        public string CurrentImage => _selected ? SelectedUri : ImageUri;

        public void UpdateSelectionStatus(bool selected)
        {
            _selected = selected;

            // When both URIs are equal, CurrentImage gives the same string either way, so no
            // notification is raised; the flag is still stored first so later reads stay correct.
            if (ImageUri != SelectedUri)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentImage)));
            }
        }
    }
}
