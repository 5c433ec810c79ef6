// Stand-in for Uno.UI (UWP API), which no registry here serves: Window (the "screen" and its layout pass), Application, ResourceDictionary. Not the real framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;
using Windows.UI.Core;

namespace Windows.UI.Xaml
{
    /// <summary>
    /// Nothing is drawn. Setting Content puts the tree "on screen": every element gets Loading (top-down), then Loaded,
    /// then a layout pass gives each one its size (ActualWidth/Height) and one SizeChanged; removing it gives Unloaded.
    /// Later tree or size changes re-run the layout pass at once.
    /// </summary>
    public sealed class Window
    {
        static Window _current;
        public static Window Current => _current ??= new Window();

        UIElement _content;
        int _suspend, _layoutDepth;
        bool _dirty;

        /// <summary>
        /// A fixed 1280 by 720 area in this stub, used as the layout size, unlike UWP, where Bounds
        /// follows the actual size of the app window.
        /// </summary>
        public Rect Bounds { get; private set; } = new Rect(0, 0, 1280, 720);
        public CoreDispatcher Dispatcher => CoreDispatcher.Main;

        public UIElement Content
        {
            get => _content;
            set
            {
                if (_content == value) return;
                if (_content != null) UnloadSubtree(_content);
                _content = value;
                if (value != null) LoadSubtree(value);
            }
        }

        internal static List<UIElement> PreOrder(UIElement root)
        {
            var list = new List<UIElement>();
            void Walk(UIElement e) { list.Add(e); foreach (var c in e.VisualChildren) Walk(c); }
            Walk(root);
            return list;
        }

        internal void LoadSubtree(UIElement root)
        {
            var list = PreOrder(root);
            foreach (var e in list) { e.IsLoaded = true; if (e is FrameworkElement f) f.SizeChangedPending = true; }
            _suspend++;
            try
            {
                foreach (var e in list) if (e.IsLoaded && e is FrameworkElement fe) fe.RaiseLoading();
                foreach (var e in list) if (e.IsLoaded && e is FrameworkElement fe) fe.RaiseLoaded();
            }
            finally { _suspend--; }
            InvalidateLayout();
        }

        internal static void UnloadSubtree(UIElement root)
        {
            var list = PreOrder(root);
            foreach (var e in list) e.IsLoaded = false;
            foreach (var e in list) if (e is FrameworkElement fe) fe.RaiseUnloaded();
        }

        /// <summary>Runs the layout pass over the window's tree now (again, if something changed while it ran).</summary>
        internal void InvalidateLayout()
        {
            if (_content == null || !_content.IsLoaded) return;
            if (_suspend > 0 || _layoutDepth > 0) { _dirty = true; return; }
            _layoutDepth++;
            try
            {
                // Stops silently after 20 passes even if the tree is still dirty, while UWP
                // reports a layout cycle with an exception.
                for (int pass = 0; pass < 20; pass++)
                {
                    _dirty = false;
                    var size = new Size(Bounds.Width, Bounds.Height);
                    FrameworkElement.Measure(_content, size);
                    FrameworkElement.Arrange(_content, new Rect(0, 0, size.Width, size.Height));
                    var list = PreOrder(_content);
                    foreach (var e in list)
                        if (e is FrameworkElement fe && fe.SizeChangedPending && fe.IsLoaded)
                        {
                            fe.SizeChangedPending = false;
                            fe.RaiseSizeChanged(new Size(fe.PreviousWidth, fe.PreviousHeight), new Size(fe.ActualWidth, fe.ActualHeight));
                            fe.PreviousWidth = fe.ActualWidth; fe.PreviousHeight = fe.ActualHeight;
                        }
                    foreach (var e in list)
                        if (e is FrameworkElement fe && fe.IsLoaded && fe.HasLayoutUpdatedHandlers) fe.RaiseLayoutUpdated();
                    if (!_dirty) break;
                }
            }
            finally { _layoutDepth--; }
        }
    }

    public class Application
    {
        static Application _current;
        public Application() { _current = this; }
        public static Application Current => _current ??= new Application();
        ResourceDictionary _resources;
        public ResourceDictionary Resources { get => _resources ??= new ResourceDictionary(); set => _resources = value; }
    }

    /// <summary>Keyed resources; a missing key reads as null. Lookup also searches MergedDictionaries (last first).</summary>
    public class ResourceDictionary : DependencyObject, IDictionary<object, object>, IDictionary
    {
        readonly Dictionary<object, object> _items = new();
        public IList<ResourceDictionary> MergedDictionaries { get; } = new List<ResourceDictionary>();
        /// <summary>
        /// Stored only: TryGet never searches these, unlike UWP, whose resource lookup also checks
        /// the theme dictionary for the current theme.
        /// </summary>
        public IDictionary<object, object> ThemeDictionaries { get; } = new Dictionary<object, object>();

        internal bool TryGet(object key, out object value)
        {
            if (_items.TryGetValue(key, out value)) return true;
            for (int i = MergedDictionaries.Count - 1; i >= 0; i--)
                if (MergedDictionaries[i].TryGet(key, out value)) return true;
            return false;
        }

        public object this[object key]
        {
            get => TryGet(key, out var v) ? v : null;
            set => _items[key] = value;
        }
        public ICollection<object> Keys => _items.Keys;
        public ICollection<object> Values => _items.Values;
        public int Count => _items.Count;
        public bool IsReadOnly => false;
        public void Add(object key, object value) => _items.Add(key, value);
        public void Add(KeyValuePair<object, object> item) => _items.Add(item.Key, item.Value);
        public void Clear() => _items.Clear();
        public bool Contains(KeyValuePair<object, object> item) => ((ICollection<KeyValuePair<object, object>>)_items).Contains(item);
        public bool ContainsKey(object key) => TryGet(key, out _);
        public void CopyTo(KeyValuePair<object, object>[] array, int arrayIndex) => ((ICollection<KeyValuePair<object, object>>)_items).CopyTo(array, arrayIndex);
        public IEnumerator<KeyValuePair<object, object>> GetEnumerator() => _items.GetEnumerator();
        public bool Remove(object key) => _items.Remove(key);
        public bool Remove(KeyValuePair<object, object> item) => ((ICollection<KeyValuePair<object, object>>)_items).Remove(item);
        public bool TryGetValue(object key, out object value) => TryGet(key, out value);
        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
        // Non-generic view, for the XAML reader.
        bool IDictionary.IsFixedSize => false;
        ICollection IDictionary.Keys => _items.Keys;
        ICollection IDictionary.Values => _items.Values;
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => _items;
        bool IDictionary.Contains(object key) => ContainsKey(key);
        IDictionaryEnumerator IDictionary.GetEnumerator() => _items.GetEnumerator();
        void IDictionary.Remove(object key) => _items.Remove(key);
        void ICollection.CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
    }
}

namespace Windows.UI.Core
{
    public delegate void DispatchedHandler();
    public enum CoreDispatcherPriority { Idle = -2, Low = -1, Normal = 0, High = 1 }
    public enum CoreProcessEventsOption { ProcessOneAndAllPending, ProcessOneIfPresent, ProcessUntilQuit, ProcessAllIfPresent }

    /// <summary>One UI queue: RunAsync queues the work; the host (or a test) runs it with ProcessEvents.</summary>
    public sealed class CoreDispatcher
    {
        internal static CoreDispatcher Main { get; } = new CoreDispatcher();
        readonly List<(CoreDispatcherPriority Priority, DispatchedHandler Handler, System.Threading.Tasks.TaskCompletionSource<bool> Done)> _queue = new();

        /// <summary>
        /// Always true in this stub, unlike UWP, where it is true only on the dispatcher's own UI
        /// thread.
        /// </summary>
        public bool HasThreadAccess => true;

        public System.Threading.Tasks.Task RunAsync(CoreDispatcherPriority priority, DispatchedHandler agileCallback)
        {
            var done = new System.Threading.Tasks.TaskCompletionSource<bool>();
            lock (_queue) _queue.Add((priority, agileCallback, done));
            return done.Task;
        }

        /// <summary>Runs queued work, highest priority first, including work queued meanwhile (one item for the "One" options).</summary>
        public void ProcessEvents(CoreProcessEventsOption options)
        {
            // Only ProcessOneIfPresent stops after one item, and ProcessUntilQuit returns as soon
            // as the queue is empty, while UWP keeps processing events until the window closes.
            bool one = options == CoreProcessEventsOption.ProcessOneIfPresent;
            while (true)
            {
                (CoreDispatcherPriority, DispatchedHandler Handler, System.Threading.Tasks.TaskCompletionSource<bool> Done) item;
                lock (_queue)
                {
                    if (_queue.Count == 0) return;
                    var max = _queue.Max(q => q.Priority);
                    var i = _queue.FindIndex(q => q.Priority == max);
                    item = _queue[i];
                    _queue.RemoveAt(i);
                }
                try { item.Handler(); item.Done.TrySetResult(true); }
                catch (Exception ex) { item.Done.TrySetException(ex); throw; }
                if (one) return;
            }
        }
    }
}
