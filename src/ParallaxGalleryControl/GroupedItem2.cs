/*
 * Adapts a settings Setting into an IGrouping so it can feed grouped list bindings. The group key
 * is the setting's translated name, and enumeration yields the setting's Items.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using dalnefen.Toolkit14;

namespace ParallaxGalleryControl
{
    public class GroupedItem2 : System.Linq.IGrouping<string, SetttingsGroup.Item>
    {
        public GroupedItem2(SetttingsGroup.Setting setting) => _setting = setting;
        /// <summary>
        /// Computed on each read, so it follows whichever Translator is configured at that moment.
        /// </summary>
        public string Key => _setting.Translate();
        public IEnumerator<SetttingsGroup.Item> GetEnumerator() => _setting.Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _setting.Items.GetEnumerator();

        private readonly SetttingsGroup.Setting _setting;
    }
}
