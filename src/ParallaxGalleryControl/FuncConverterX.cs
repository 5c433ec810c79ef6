/*
 * Fills the shared FuncConverter.Converters table with named SimpleConverter lambdas. Each lambda
 * takes a bound value and an optional parameter and turns them into margins, brushes, visibility,
 * text, numbers or whole cell controls for a settings list made of GroupedItem2 groups, Item rows
 * and JObject records. Many of them first ask a hook on Initializer.CurrentOption, such as the
 * brush, font, bitmap, icon-map, UI-element or settings-accessor delegate. They fall back to fixed
 * values when that hook is unset or returns null. InitConverter must run before any converter is
 * looked up by its key, and ToColor is the helper behind the later TextColorConverter lambda.
 */
using dalnefen.Toolkit14;
using static dalnefen.Toolkit14.SetttingsGroup;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Humanizer;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

namespace ParallaxGalleryControl
{
    public static class FuncConverterX
    {
        /// <summary>
        /// Adds every converter with TryAdd under a fixed string key. Binding code finds each
        /// converter by that key, so renaming a key here separates it from its users.
        /// </summary>
        public static void InitConverter()
        {
            // For a group, the parameter chooses Margin or Background, and any other parameter
            // gives null. A group whose first item has Type "UIElement" gets no margin and a
            // transparent background, so a hosted element fills the row. An empty group has no
            // first item, so it is treated like an ordinary group.
            FuncConverter.Converters.TryAdd("CellGrouopConverter", new SimpleConverter((v, p) =>
            {
                if (v is GroupedItem2 group_item)
                {
                    if (p?.ToString() == "Margin")
                    {
                        if (group_item?.FirstOrDefault()?.Type == "UIElement")
                            return new Thickness(0);
                        // An ordinary group gets 12 units of inset on the left and right and none
                        // on the top or bottom.
                        return new Thickness(12, 0, 12, 0);
                    }
                    else if (p?.ToString() == "Background")
                    {
                        if (group_item?.FirstOrDefault()?.Type == "UIElement")
                            return new SolidColorBrush(Colors.Transparent);
                        // A brush supplied by the host under "CellGroupBackground" wins. The fixed
                        // brush below is used only when no requester is set or it returns null.
                        var brush = Initializer.CurrentOption.BrushRequester?.Invoke("CellGroupBackground");
                        if (brush != null) return brush;
                        return new SolidColorBrush(new Windows.UI.Color() { R = 30, B = 30, G = 30, A = 200 });
                    }
                }
                return null;
            }, null));
            // With the parameter "Height" or "Width" this returns a size. With any other parameter
            // it builds the cell control for the item, and the order of the type checks below
            // decides which control wins.
            FuncConverter.Converters.TryAdd("CellItemConverter", new SimpleConverter((v, p) =>
            {
                if (v is Item item)
                {
                    switch (p?.ToString())
                    {
                        case "Height":
                            // Height comes from width divided by ratio, so a width of 300 with a
                            // ratio of 1.5 gives 200. A ratio of 0 is skipped to avoid dividing by
                            // zero.
                            if (item.Extension?.Common?.Width is double width && width > 0
                                && item.Extension?.Common?.Ratio is double ratio && ratio != 0)
                            {
                                return width / ratio;
                            }
                            // NaN leaves the size to XAML layout, which treats a NaN Width or
                            // Height as Auto.
                            return double.NaN;
                        case "Width":
                            if (item.Extension?.Common?.Width is double width2 && width2 > 0)
                            {
                                return width2;
                            }
                            return double.NaN;
                        default:
                            break;
                    }

                    if (item.Type == "TextBox")
                    {
                        return new InputCellControl(item);
                    }                
                    // The handler's own view is used only when its runtime object is an
                    // IUIViewLazyer. NoCache is set on it before CreateView is read and returned.
                    if (item.Type == "NativeHandler" && item.RuntimeObj is dalnefen.ToolkitRT.IUIViewLazyer lazyer)
                    {
                        lazyer.NoCache = true;
                        return lazyer.CreateView;
                    }
                    // The icon checks come before the NativeHandlerButton, MultiValue, TimeSpan
                    // and UIElement checks. An item of any of those types that also carries a
                    // fallback icon URL or an icon-font name gets an icon cell instead.
                    var icon = item.Extension?.FallbackIconUrl;
                    if (icon != null && icon.IsNotEmptyItems())
                    {
                        return new IconCellControl(item);
                    }
                    var icoFont = item.Extension?.iOS?.Icon;
                    if (icoFont != null && icoFont.IsNotEmptyItems())
                    {
                        return new IconFontCellControl(item);
                    }

                    if (item.Type == "NativeHandlerButton")
                    {
                        return new ButtonCellControl(item);
                    }

                    // This branch returns nothing. It runs the host's "StringReplacement_Version"
                    // handler on the item and then falls through to the remaining checks, usually
                    // ending with DefaultCellControl.
                    if (item.Type == "NativeHandlerPreProcess")
                    {
                        Initializer.CurrentOption.NativeHandlerExecutor?.Invoke("StringReplacement_Version", new SetttingsGroupEventArgs { SelectedItem = item });
                    }

                    if (item.Type == "MultiValue")
                    {
                        return new MultiValueCellControl(item);
                    }

                    if (item.Type == "TimeSpan")
                    {
                        return new TimeSpanCellControl(item);
                    }
                    // A UIElement item first uses its own lazy view and then the host's
                    // UIElementGettr. If both give nothing, it drops to the default cell.
                    if (item.Type == "UIElement")
                    {
                        if (item.RuntimeObj is dalnefen.ToolkitRT.IUIViewLazyer lz)
                        {
                            lz.NoCache = true;
                            return lz.CreateView;
                        }
                        var element = Initializer.CurrentOption.UIElementGettr?.Invoke(item);
                        if (element != null) return element;
                    }

                    return new DefaultCellControl(item);
                }

                return null;
            }, null));


            FuncConverter.Converters.TryAdd("FontFamilyPassthroghConverter", new SimpleConverter((v, p) =>
            {
                // Hands the raw value to the host's font requester. It returns null when no
                // requester is configured.
                return Initializer.CurrentOption.FontFamilyRequester?.Invoke(v);
            }, null));

            FuncConverter.Converters.TryAdd("MultiValueConverter", new SimpleConverter((v, p) =>
            {
                // Only MultiValue items are swapped for their Values collection. Every other value
                // passes through unchanged.
                if (v is Item item && item.Type == "MultiValue")
                {
                    return item.Values;
                }

                return v;
            }, null));

            FuncConverter.Converters.TryAdd("BarPositionConverter", new SimpleConverter((v, p) =>
            {
                // The key is upper-cased before the outer lookup, so "top" and "Top" both read the
                // "TOP" entry. The parameter is then used as the inner key.
                if (v is string key && p is string vk)
                {
                    return LayoutConfig.LayoutTemplate[key.ToUpper()][vk];
                }
                return v;
            }, null));

            // The parameter has the form "a-b". A value of true uses a and false uses b, so "12-4"
            // gives a uniform Thickness of 12 or 4. A parameter without '-', a part that does not
            // parse, or a value that is not a bool gives 0. Because '-' is the separator, negative
            // offsets cannot be written.
            FuncConverter.Converters.TryAdd("BoolToThicknessConverter", new SimpleConverter((v, p) =>
            {
                double offset = 0;
                if (v is bool value)
                {
                    if (p is string str && str.Contains('-'))
                    {
                        var parts = str.Split('-');
                        if (parts != null)
                        {
                            if (value)
                            {
                                offset = parts.First().AsDouble().GetValueOrDefault();
                            }
                            else
                            {
                                offset = parts.Last().AsDouble().GetValueOrDefault();
                            }
                        }
                    }
                }
                return new Thickness(offset);
            }, null));

            FuncConverter.Converters.TryAdd("BVConverter", new SimpleConverter((v, p) =>
            {
                var value = v?.ToString();
                // An empty or missing parameter means true shows the element. Any non-empty
                // parameter flips this, so true hides it. bool.Parse accepts only true or false in
                // any letter case, so other text or null throws.
                if (string.IsNullOrEmpty(p?.ToString()))
                {
                    return bool.Parse(value) ? Visibility.Visible : Visibility.Collapsed;
                }
                else
                {
                    return bool.Parse(value) ? Visibility.Collapsed : Visibility.Visible;
                }
            }, null));

            FuncConverter.Converters.TryAdd("JObjectConverter", new SimpleConverter((v, p) =>
            {
                // The parameter names the field to read from the record. "DateTime", "Seconds",
                // "Tags", "SE" and names starting with "Button" get special formatting, and any
                // other name returns that property's text.
                if (v is JObject c && p is string node)
                {
                    if (node == "DateTime")
                    {
                        var dtt = c.Properties()?.Where(c => c.Name == "DateTime")?.FirstOrDefault()?.Value;
                        // Only a token that Json.NET already typed as a date is humanized into
                        // relative text. A date stored as a plain string falls through to the
                        // empty string at the end.
                        if (dtt?.Type == JTokenType.Date)
                        {
                            var dt = dtt.Value<DateTime>();
                            return dt.Humanize();
                        }
                    }
                    else if (node == "Seconds")
                    {

                        var sec = c.Properties()?.FirstOrDefault(c => c.Name == "Seconds")?.Value?.ToString() ?? string.Empty;
                        if (sec?.AsDouble() is double sec_double && sec_double > 0)
                        {
                            // Precision 1 keeps only the largest unit and week is the biggest
                            // allowed unit. So 90 seconds reads as one minute and 20 days reads as
                            // two weeks. Zero, negative or unparseable seconds give an empty
                            // string.
                            return TimeSpan.FromSeconds(sec_double).Humanize(1, maxUnit: Humanizer.Localisation.TimeUnit.Week, countEmptyUnits: false);
                        }
                        return string.Empty;

                    }
                    else if (node == "Tags")
                    {
                        // Collects the values of every property whose name starts with "Tag_", in
                        // the record's property order. A record without such properties yields an
                        // empty array.
                        return c.Properties()?.Where(c => c.Name.StartsWith("Tag_"))?.Select(c => c.Value.ToString())?.ToArray() ?? Array.Empty<string>();
                    }
                    else if (node == "SE")
                    {
                        var seasonStr = c.Properties()?.FirstOrDefault(c => c.Name == "Season")?.Value?.ToString() ?? string.Empty;
                        var episodeStr = c.Properties()?.FirstOrDefault(c => c.Name == "Episode")?.Value?.ToString() ?? string.Empty;
                        // Both numbers must parse and be above zero, or the branch falls through
                        // to the empty string. Values below 10 get a leading zero, so season 3,
                        // episode 12 becomes "S03E12".
                        if (seasonStr?.AsDouble() is double season && episodeStr?.AsDouble() is double episode && season > 0 && episode > 0)
                        {
                            string s = season < 10 ? $"0{season}" : season.ToString();
                            string e = episode < 10 ? $"0{episode}" : episode.ToString();
                            return $"S{s}E{e}";
                        }
                    }
                    else if (node.StartsWith("Button"))
                    {
                        // The named property holds a JSON-encoded Translatable. Its key and
                        // display name are offered to the host's UIElementGettr together with the
                        // whole record as the runtime object. Only when that gives nothing is a
                        // plain Button with the translated text built.
                        var v1 = c.GetStringValue(node);
                        if (v1.IsNotEmptyItems())
                        {
                            var tl = v1.FromJSONObject<dalnefen.Toolkit14.SetttingsGroup.Translatable>();                  
                            var el= Initializer.CurrentOption.UIElementGettr?.Invoke(new Item { Key = tl.Key, DisplayName = tl.DisplayName, RuntimeObj = c });
                            if (el != null)
                                return el;
                            var btn = new Button { Content = tl.Translate() };
                            // The Translatable is kept on the button's Tag so code that receives
                            // the button can reach it.
                            btn.Tag = tl;                                             
                         
                            return btn;
                        }
                    }
                    else
                    {
                        return c.Properties()?.FirstOrDefault(c => c.Name == node)?.Value?.ToString() ?? string.Empty;
                    }
                }

                return string.Empty;
            }, null));

            // Hides the element only when the named property is missing or empty. A value that is
            // not a JObject, or a missing parameter, leaves it visible.
            FuncConverter.Converters.TryAdd("JObjectVConverter", new SimpleConverter((v, p) =>
            {
                if (v is JObject c && p is string node)
                {
                    var a = c.Properties()?.FirstOrDefault(c => c.Name == node)?.Value?.ToString() ?? string.Empty;
                    if (a.IsEmptyItems()) return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }, null));


            // Returns the named property as a double. A missing, empty or unparseable property
            // gives 0.0.
            FuncConverter.Converters.TryAdd("JObjectDoubleConverter", new SimpleConverter((v, p) =>
            {
                if (v is JObject c && p is string node)
                {
                    var a = c.Properties()?.FirstOrDefault(c => c.Name == node)?.Value?.ToString() ?? string.Empty;
                    if (a.IsNotEmptyItems())
                    {
                        if (a.AsDouble() is double value)
                        {
                            return value;
                        }
                    }
                }
                return 0.0;
            }, null));

            // Shows the element only when the named property parses to a number above zero. A
            // value of 0, a negative number or unparseable text collapses it.
            FuncConverter.Converters.TryAdd("JObjectDoubleVConverter", new SimpleConverter((v, p) =>
            {
                if (v is JObject c && p is string node)
                {
                    var a = c.Properties()?.FirstOrDefault(c => c.Name == node)?.Value?.ToString() ?? string.Empty;
                    if (a.IsNotEmptyItems())
                    {
                        if (a.AsDouble() is double value)
                        {
                            return value > 0 ? Visibility.Visible : Visibility.Collapsed;
                        }
                    }
                }
                return Visibility.Collapsed;
            }, null));


            FuncConverter.Converters.TryAdd("BitmapImageConverter", new SimpleConverter((v, p) =>
            {
                // A null or empty URL gives null without calling the requester. Otherwise the
                // image comes only from the host's BitmapImageRequester, and is null when that is
                // unset.
                var url = v?.ToString() ?? string.Empty;
                if (url.IsEmptyItems()) return null;
                return Initializer.CurrentOption.BitmapImageRequester?.Invoke(url);
            }, null));

            FuncConverter.Converters.TryAdd("ItemDoubleValueConverter", new SimpleConverter((v, p) =>
            {
                // Only Slider items are read. The stored setting is fetched by key with the item's
                // default, and any value that does not parse, a missing accessor, or an exception
                // from the accessor all yield 0.0.
                if (v is Item value && value.Type == "Slider")
                {
                    var accessor = Initializer.CurrentOption.DefaultSettingsAccessor;
                    if (accessor != null)
                    {
                        try
                        {
                            var dbl = accessor.GetValue(value.Key, value.DefaultValue).AsDouble();
                            if (dbl != null)
                            {
                                return dbl.GetValueOrDefault();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        return 0.0;
                    }


                }
                return 0.0;
            }, null));


            FuncConverter.Converters.TryAdd("ItemTextColorConverter", new SimpleConverter((v, p) =>
            {
                if (v is Item item)
                {
                    var c = item.Extension?.iOS?.TextColor;
                    if (c != null && c.IsNotEmptyItems())
                    {
                        // The colour text is four '_'-separated fractions in the order R_G_B_A,
                        // each from 0 to 1. For example, "1_0_0_0.5" gives red at alpha 127. Fewer
                        // than four parts give no brush; a part that does not parse throws here.
                        var ss = c.Split('_');
                        if (ss.Length >= 4)
                        {
                            return new SolidColorBrush(Color.FromArgb((byte)(float.Parse(ss[3], CultureInfo.InvariantCulture) * 255), (byte)(float.Parse(ss[0], CultureInfo.InvariantCulture) * 255), (byte)(float.Parse(ss[1], CultureInfo.InvariantCulture) * 255), (byte)(float.Parse(ss[2], CultureInfo.InvariantCulture) * 255)));
                        }
                    }
                }
                return null;
            }, null));
            FuncConverter.Converters.TryAdd("FontIconConverter", new SimpleConverter((v, p) =>
            {
                // The icon name is resolved in this order: the host's IconMapGettr, then the
                // IconMap dictionary, then three built-in names. Any name still unmatched gets the
                // final fixed code. Every hit is a hex code string turned into a character with
                // ToUnicode.
                if (v is PlatformExtension item)
                {
                    var icon = item.iOS?.Icon?.ToString();
                    if (icon != null)
                    {
                        if (Initializer.CurrentOption.IconMapGettr != null)
                        {
                            var c1 = Initializer.CurrentOption.IconMapGettr?.Invoke(icon);
                            // A null result from the getter is not final, so lookup continues with
                            // IconMap.
                            if (c1 != null) return c1.ToUnicode();
                        }
                        if (Initializer.CurrentOption.IconMap != null && Initializer.CurrentOption.IconMap.ContainsKey(icon))
                        {
                            return Initializer.CurrentOption.IconMap[icon].ToUnicode();
                        }
                        else
                        {
                            // These built-in names are checked only when IconMap is missing or
                            // lacks the name. An IconMap entry overrides them.
                            if (icon == "folder.fill")
                            {
                                return "F12B".ToUnicode();
                            }
                            else if (icon == "video")
                            {
                                return "EA0C".ToUnicode();
                            }
                            else if (icon == "textformat.size")
                            {
                                return "ED1E".ToUnicode();
                            }
                        }

                        return "E70F".ToUnicode();
                    }
                }
                return null;
            }, null));

            FuncConverter.Converters.TryAdd("IconLocalConverter", new SimpleConverter((v, p) =>
            {
                try
                {
                    // For an absolute URL only the last path segment is passed on, so a path
                    // ending in "/a/icon.png" asks for "icon.png". A relative or non-string value
                    // is returned as it is, and any exception gives null.
                    if (v is string url && Uri.TryCreate(url, UriKind.Absolute, out var uri))
                    {
                        return Initializer.CurrentOption.BitmapImageRequester?.Invoke(uri.Segments.LastOrDefault());
                    }
                    return v;
                }
                catch (Exception)
                {
                    return null;
                }
            }, null));

            FuncConverter.Converters.TryAdd("HasIconConverter", new SimpleConverter((v, p) =>
            {
                if (v is Item item)
                {
                    // PageGroup and MultiValue items open further content, so only they show the
                    // icon. MoreIndicatorConverter below uses the same rule.
                    if (item.Type == "PageGroup" || item.Type == "MultiValue")
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Collapsed;
            }, null));

            FuncConverter.Converters.TryAdd("ButtonContentConverter", new SimpleConverter((v, p) =>
            {
                if (v is Item item)
                {
                    return item.Translate();
                }
                return null;
            }, null));

            FuncConverter.Converters.TryAdd("PlaceholderTextConverter", new SimpleConverter((v, p) =>
            {
                // An item without a placeholder gives null rather than an empty string.
                if (v is Item item && item.PlaceHolder != null)
                {
                    return item.PlaceHolder.Translate();
                }
                return null;
            }, null));


            FuncConverter.Converters.TryAdd("TextAlignmentConverter", new SimpleConverter((v, p) =>
            {
                if (v is Item item)
                {
                    // Only the exact, case-sensitive text "Center" centres the text. Any other
                    // text, or none, aligns it left.
                    if (item.Extension?.iOS?.TextAlign is string textAlign && textAlign.IsNotEmptyItems())
                    {
                        if (textAlign == "Center")
                        {
                            return Windows.UI.Xaml.TextAlignment.Center;
                        }
                    }
                }
                return Windows.UI.Xaml.TextAlignment.Left;
            }, null));

            FuncConverter.Converters.TryAdd("TextColorConverter", new SimpleConverter((v, p) =>
            {
                if (v is Item item)
                {
                    // Reads the same '_'-separated form as ItemTextColorConverter, with parts in
                    // the order R_G_B_A, but parses them as doubles. Fewer than four parts give
                    // null.
                    if (item.Extension?.iOS?.TextColor is string vl && vl.IsNotEmptyItems())
                    {
                        var parts = vl.Split('_');
                        if (parts.Length >= 4)
                        {
                            return new SolidColorBrush(Color.FromArgb((byte)(double.Parse(parts[3], CultureInfo.InvariantCulture) * 255), (byte)(double.Parse(parts[0], CultureInfo.InvariantCulture) * 255), (byte)(double.Parse(parts[1], CultureInfo.InvariantCulture) * 255), (byte)(double.Parse(parts[2], CultureInfo.InvariantCulture) * 255)));
                        }
                    }
                }
                return null;
            }, null));


            FuncConverter.Converters.TryAdd("SubtitleTextVisibilityConverter", new SimpleConverter((v, p) =>
            {
                if (v is Item item)
                {
                    // The subtitle shows only when it is an ITranslatable with a non-empty key. An
                    // item without a subtitle collapses it.
                    if (item.SubtitleText is dalnefen.Toolkit14.ITranslatable tl)
                    {
                        return tl.Key.IsEmptyItems() ? Visibility.Collapsed : Visibility.Visible;
                    }
                }
                return Visibility.Collapsed;
            }, null));

            FuncConverter.Converters.TryAdd("SubtitleITranslateConverter", new SimpleConverter((v, p) =>
            {
                if (v is Item item)
                {
                    return item.SubtitleText?.Translate();
                }
                return null;
            }, null));

            FuncConverter.Converters.TryAdd("ITranslateConverter", new SimpleConverter((v, p) =>
            {
                if (v is dalnefen.Toolkit14.ITranslatable tl)
                {
                    // A key containing "UIElement" is first offered to the host's UIElementGettr,
                    // with the translatable as the runtime object. If no element comes back, the
                    // translated text is used.
                    if (tl.Key.IsNotEmptyItems() && tl.Key.Contains("UIElement"))
                    {
                        var r = Initializer.CurrentOption.UIElementGettr?.Invoke(new Item { Key = tl.Key, DisplayName = tl.DisplayName, RuntimeObj = tl});
                        if (r != null) return r;
                    }
                    return tl.Translate();
                }
                return null;
            }, null));


            // This lambda sends the colour text to ToColor, which reads the first part as alpha
            // and the next three as red, green and blue. A result of null means no brush.
            FuncConverter.Converters.TryAdd("TextColorConverter", new SimpleConverter((v, p) =>
            {
                if (v is Item item)
                {
                    if (item?.Extension?.iOS?.TextColor is string colorStr && colorStr.IsNotEmptyItems())
                    {
                        if (ToColor(colorStr) is Windows.UI.Color color)
                        {
                            return new SolidColorBrush(color);
                        }
                    }
                }
                return null;
            }, null));

            FuncConverter.Converters.TryAdd("GroupITranslateConverter", new SimpleConverter((v, p) =>
            {
                if (v is GroupedItem2 g)
                {
                    // Translates the group's key. A group without a key gives null.
                    return g.Key?.Translate();
                }
                return null;
            }, null));

            FuncConverter.Converters.TryAdd("UpperConverter", new SimpleConverter((v, p) =>
            {
                // Upper-cases with the invariant culture so the result does not depend on the
                // user's locale. A null value stays null.
                return v?.ToString()?.ToUpperInvariant();
            }, null));

            FuncConverter.Converters.TryAdd("MoreIndicatorConverter", new SimpleConverter((v, p) =>
            {
                if (v is Item item)
                {
                    if (item.Type == "PageGroup" || item.Type == "MultiValue")
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Collapsed;
            }, null));
            // The parameter names one accessory slot and this says whether the item shows it. An
            // item whose Type equals the parameter shows that slot. A RuntimeConfig item with no
            // runtime object, or a type containing "Disclosure", shows only the "Disclosure" slot.
            // For example, Type "Switch" with the parameter "Switch" is visible, but with
            // "Disclosure" it is collapsed.
            FuncConverter.Converters.TryAdd("AccessoryViewConverter", new SimpleConverter((v, p) =>
            {
                if (v is Item item)
                {
                    if (item.Type == p?.ToString())
                    {
                        return Visibility.Visible;
                    }
                    else if (item.Type == "RuntimeConfig" && item.RuntimeObj == null)
                    {
                        if (p?.ToString() == "Disclosure")
                        {
                            return Visibility.Visible;
                        }
                    }
                    else if (item.Type.Contains("Disclosure"))
                    {
                        if (p?.ToString() == "Disclosure")
                        {
                            return Visibility.Visible;
                        }
                    }
                }

                return Visibility.Collapsed;
            }, null));
        }

        /// <summary>
        /// Splits the text on '_' and reads the first four parts as alpha, red, green and blue
        /// fractions from 0 to 1. For example, "0.5_1_0_0" gives red at alpha 127. Fewer than four
        /// parts or a part that does not parse raises an exception, which is caught, so the result
        /// is null and no brush is made.
        /// </summary>
        private static Color? ToColor(string colorStr)
        {
            try
            {
                var ss = colorStr.Split('_');
                var part = ss[0].AsDouble();
                // Each fraction is scaled by 255 and cut to a byte, so 0.5 becomes 127 rather than
                // 128.
                var alpha = (byte)((float)part.Value * 255f);
                part = ss[1].AsDouble();
                var red = (byte)((float)part.Value * 255f);
                part = ss[2].AsDouble();
                var green = (byte)((float)part.Value * 255f);
                part = ss[3].AsDouble();
                var blue = (byte)((float)part.Value * 255f);
                return Color.FromArgb(alpha, red, green, blue);
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
