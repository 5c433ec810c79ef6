/*
 * Shows a settings group as text: the constructor stores the group, and when the control loads,
 * the group's ToJSONString result is written into the text element.
 */
using System;
using dalnefen.Toolkit14;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

namespace ParallaxGalleryControl
{
    public sealed partial class MediaIndexConfigControl : UserControl
    {
        private readonly SetttingsGroup _item;

        public MediaIndexConfigControl(SetttingsGroup item)
        {
            this.InitializeComponent();
            _item = item;

            Loaded += MediaIndexConfigControl_Loaded;
        }

        private void MediaIndexConfigControl_Loaded(object sender, RoutedEventArgs e)
        {
            // This runs on every Loaded event, so re-adding the control to the tree writes the
            // text again.
            text.Text= _item.ToJSONString();
        }
    }
}
