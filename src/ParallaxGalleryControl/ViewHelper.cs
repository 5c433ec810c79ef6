/*
 * Extension methods that walk the visual tree: upward to the nearest ancestor of a given type, or
 * downward through all descendants in breadth-first order.
 */
namespace ParallaxGalleryControl
{
    using System.Collections.Generic;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Media;

    public static class ViewHelper
    {
        /// <summary>
        /// Starts from the parent, so the child itself is never returned even if it is a T; returns
        /// null once the root is passed without a match.
        /// </summary>
        public static T FindParent<T>(this DependencyObject child)
                                            where T : class
        {
            //get parent item
            var parentObject = VisualTreeHelper.GetParent(child);

            //we've reached the end of the tree
            if (parentObject == null) return null;

            //check if the parent matches the type we're looking for
            if (parentObject is T instance)
            {
                return instance;
            }
            else
            {
                //use recursion to proceed with next level
                return parentObject.FindParent<T>();
            }
        }

        /// <summary>
        /// Yields lazily level by level, so the tree is read as the caller enumerates; with
        /// includeSelf the root comes first.
        /// </summary>
        public static IEnumerable<DependencyObject> ChildrenBreadthFirst(this DependencyObject obj, bool includeSelf = false)
        {
            if (includeSelf)
            {
                yield return obj;
            }

            var queue = new Queue<DependencyObject>();
            queue.Enqueue(obj);

            while (queue.Count > 0)
            {
                // The parameter is reused as the current node, so obj no longer refers to the root
                // after this point.
                obj = queue.Dequeue();
                var count = VisualTreeHelper.GetChildrenCount(obj);

                for (var i = 0; i < count; i++)
                {
                    var child = VisualTreeHelper.GetChild(obj, i);
                    // Each child is yielded before its own children are queued, giving all nodes
                    // of one depth before any deeper one.
                    yield return child;

                    queue.Enqueue(child);
                }
            }
        }
    }
}
