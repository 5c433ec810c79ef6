/*
 * Walks up the visual tree from a child element and returns the nearest ancestor assignable to T,
 * or null once the root is passed.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;

namespace dalnefen.Toolkit14
{
    public static class UIHelper
    {
        public static T FindParent<T>(DependencyObject child) where T : class
        {

            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
            {
                return null;
            }
            else
            {
                var dependInstance = parentObject as T;
                if (dependInstance != null)
                {
                    return dependInstance;
                }
                else
                {
                    // Recurses one level per non-matching ancestor; the starting child itself is
                    // never tested.
                    return FindParent<T>(parentObject);
                }
            }
        }
    }
}
