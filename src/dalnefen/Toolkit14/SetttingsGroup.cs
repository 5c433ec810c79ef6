using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace dalnefen.Toolkit14
{
    /// <summary>
    /// One settings page: its sections (Settings), flags and per-platform extras. It goes to and
    /// from JSON with Newtonsoft.Json; the runtime-only members are left out of the JSON.
    /// </summary>
    public class SetttingsGroup : ITranslatable
    {
        public string Key { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// A type starting with "NoneList" marks an edit page.
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// "True" shows the group as a grid page.
        /// </summary>
        public string UseGrid { get; set; }
        public List<Setting> Settings { get; set; }
        /// <summary>
        /// Flags of this group; a flag here wins over the global flag of the same name.
        /// </summary>
        public Dictionary<string, string> RuntimeFlags { get; set; }
        /// <summary>
        /// Pending values of an edit page, by item key.
        /// </summary>
        public Dictionary<string, string> RuntimeSettings { get; set; }
        public PlatformExtension Extension { get; set; }
        /// <summary>
        /// Refreshes the group's data before a page shows or reloads it.
        /// </summary>
        [JsonIgnore]
        public Func<Task> ReloadCallbackAsync { get; set; }

        /// <summary>
        /// A translation key with the text to show when the key has no translation.
        /// </summary>
        public class Translatable : ITranslatable
        {
            public string Key { get; set; }
            public string DisplayName { get; set; }
        }

        /// <summary>
        /// One section of a page.
        /// </summary>
        public class Setting : Translatable
        {
            public List<Item> Items { get; set; } = new List<Item>();
        }

        /// <summary>
        /// One cell. Type picks the cell and what a tap does (ToggleSwitch, Slider, MultiValue,
        /// TimeSpan, TextBox, PageGroup, NativeHandler, NativeHandlerButton, RuntimeConfig,
        /// UIElement...); DefaultValue is the default value or the handler name.
        /// </summary>
        public class Item : Translatable
        {
            public string Type { get; set; }
            public string DefaultValue { get; set; }
            /// <summary>
            /// Choices of a MultiValue item, MinValue/MaxValue of a Slider, menu entries of a bar
            /// button.
            /// </summary>
            public List<Item> Values { get; set; }
            /// <summary>
            /// The page a PageGroup item opens.
            /// </summary>
            public SetttingsGroup Group { get; set; }
            public Translatable PlaceHolder { get; set; }
            public Translatable SubtitleText { get; set; }
            public PlatformExtension Extension { get; set; }
            /// <summary>
            /// An object the host attaches at run time, such as a view lazyer or a JSON payload.
            /// </summary>
            [JsonIgnore]
            public object RuntimeObj { get; set; }
        }

        /// <summary>
        /// Per-platform extras of a group or an item.
        /// </summary>
        public class PlatformExtension
        {
            /// <summary>
            /// An icon URL; an item that has one is shown as an icon cell.
            /// </summary>
            public string FallbackIconUrl { get; set; }
            public IOSExtension iOS { get; set; }
            public DroidExtension Droid { get; set; }
            public CommonExtension Common { get; set; }

            public class IOSExtension
            {
                /// <summary>
                /// Icon name; an item that has one is shown as an icon-font cell.
                /// </summary>
                public string Icon { get; set; }
                /// <summary>
                /// "Add" shows a bar button as a plus icon.
                /// </summary>
                public string IconFallback { get; set; }
                /// <summary>
                /// "R_G_B_A", each part from 0 to 1.
                /// </summary>
                public string TextColor { get; set; }
                public string TextAlign { get; set; }
                /// <summary>
                /// "True" makes a tap on a NativeHandler cell run its handler.
                /// </summary>
                public string FakeButton { get; set; }
                /// <summary>
                /// The host element shown as the grid page's header.
                /// </summary>
                public string HeaderType { get; set; }
                /// <summary>
                /// The host element shown as the title, and the JSON handed to it.
                /// </summary>
                public string TitleView { get; set; }
                public JObject TitleViewArgs { get; set; }
                public string UseSearchBar { get; set; }
                public string SearchBarNativeHandler { get; set; }
                public Translatable SearchBarPlaceHolder { get; set; }
                public List<Item> LeftBarSettings { get; set; }
                public List<Item> RightBarSettings { get; set; }
                public List<Item> CenterBarSettings { get; set; }
            }

            public class DroidExtension
            {
                /// <summary>
                /// "True" makes the first back step run GoBackCallback.
                /// </summary>
                public string CanBack { get; set; }
                /// <summary>
                /// "False" hides a bar button.
                /// </summary>
                public string Enabled { get; set; }
                [JsonIgnore]
                public Action GoBackCallback { get; set; }
            }

            public class CommonExtension
            {
                /// <summary>
                /// Cell width; with Ratio the cell height is Width / Ratio.
                /// </summary>
                public double? Width { get; set; }
                public double? Ratio { get; set; }
            }
        }
    }
}
