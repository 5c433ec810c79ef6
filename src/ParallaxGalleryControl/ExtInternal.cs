/*
 * Extension helpers for the gallery control: depth-first searches of the XAML visual tree through
 * VisualTreeHelper, a flyout menu built from an array of items, and string translation through the
 * Translator held in Initializer.CurrentOption. The search methods share one shape. Each walks
 * children in index order and tests each child. It then recurses into that child before moving to
 * the next sibling, so the first match in pre-order wins.
 */
using ParallaxGalleryControl;
using System;
using System.Collections.Generic;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;
using dalnefen.Toolkit14;
using Windows.UI.Xaml.Shapes;
namespace ParallaxGalleryControl
{
    public static class ExtInternal
    {
        /// <summary>
        /// Lazily yields every descendant of type T in pre-order. A match's own descendants are
        /// still searched, so nested matches all appear. A null root yields nothing.
        /// </summary>
        public static IEnumerable<T> FindVisualChilds<T>(this DependencyObject depObj) where T : DependencyObject
        {
            if (depObj == null)
            {
                yield break;
            }
            // The child count is read again on each pass. Recursion happens inside the loop, so a
            // child's whole subtree is yielded before its next sibling is looked at.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var ithChild = VisualTreeHelper.GetChild(depObj, i);
                if (ithChild == null) continue;
                if (ithChild is T t) yield return t;
                foreach (T childOfChild in FindVisualChilds<T>(ithChild)) yield return childOfChild;
            }
        }
        /// <summary>
        /// Returns the first descendant that is both T and TInterface, or null when none is found
        /// or the root is null. The match is returned cast to T.
        /// </summary>
        public static T FindVisualChild<T, TInterface>(this DependencyObject depObj)
            where T : class
            where TInterface : class
        {
            if (depObj != null)
            {
                for (var i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    var child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T && child is TInterface)
                    {
                        return child as T;
                    }
                    // A null child also reaches this call; the null check at the top makes it
                    // return null, and the loop goes on to the next sibling.
                    var childOfChild = FindVisualChild<T, TInterface>(child);
                    if (childOfChild != null)
                    {
                        return childOfChild;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Works like the plain typed search, but the predicate is only called for children already
        /// known to be T, so it never receives null or another type.
        /// </summary>
        public static T FindVisualChild<T>(this DependencyObject depObj, Func<T, bool> predicate)
            where T : class
        {
            if (depObj != null)
            {
                for (var i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    var child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T && predicate(child as T))
                    {
                        return child as T;
                    }
                    var childOfChild = FindVisualChild(child, predicate);
                    if (childOfChild != null)
                    {
                        return childOfChild;
                    }
                }
            }
            return null;
        }
        public static T FindVisualChild<T>(this DependencyObject depObj)
            where T : class
        {
            if (depObj != null)
            {
                for (var i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    var child = VisualTreeHelper.GetChild(depObj, i);
                    // The search stops at the first T found, so that element's own descendants are
                    // never examined.
                    if (child != null && child is T)
                    {
                        return child as T;
                    }
                    var childOfChild = FindVisualChild<T>(child);
                    if (childOfChild != null)
                    {
                        return childOfChild;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a MenuFlyout with one entry per element of items, labelled by getLabel, and shows
        /// it attached to showAt. Picking an entry calls action with that element. An empty array
        /// shows a flyout with no entries.
        /// </summary>
        public static void BuildMenu<T>(
            this T[] items,
            Action<T> action,
            Func<T, string> getLabel,
            FrameworkElement showAt,
            Page page,
            string title = "",
            string message = "",
            bool danger = false,
            UIElementCollection parent = null,
            Action<Control> callback = null,
            bool useBlur = false,
            bool droidBlurSheet = true,
            object viewController = default,
            object uiview = default
        )
            where T : class
        {
            var menu = new MenuFlyout();
            foreach (var item in items)
            {

                // The foreach variable is captured fresh on each iteration, so each command calls
                // action with its own item. The command's parameter is ignored.
                menu.Items.Add
                (
                    new MenuFlyoutItem()
                    {
                        Text = getLabel(item),
                        Command = new SimpleCommand(_ => action(item))
                    }
                );

            }
            menu.ShowAt(showAt);
        }

        /// <summary>
        /// Passes the string through the configured Translator. When no translator is set, or it
        /// returns null, the input comes back unchanged.
        /// </summary>
        internal static string Translate
        (this string str)
        {
            return Initializer.CurrentOption?.Translator?.Invoke(str) ?? str;
        }

        /// <summary>
        /// Returns null for a null input. The key is translated, and if translation left it
        /// unchanged or IsNotEmptyItems reports false for the result, DisplayName is used, falling
        /// back to Key. Example: Key "Theme" with a translator that returns "Theme" yields
        /// DisplayName when that is set.
        /// </summary>
        internal static string Translate(this ITranslatable translatable)
        {
            if (translatable is null)
                return null;
            var translated = translatable.Key?.Translate();
            return translated == translatable.Key || !translated.IsNotEmptyItems()
                ? translatable.DisplayName ?? translatable.Key
                : translated;
        }
    }
}
