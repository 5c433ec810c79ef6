// Stand-in for Uno.UI (UWP API), which no registry here serves: Frame and Page navigation (page creation, back stack,
// navigation events and the page's OnNavigatedFrom/OnNavigatedTo). Not the real framework.
using System;
using System.Collections.Generic;
using System.Reflection;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;

namespace Windows.UI.Xaml.Navigation
{
    public enum NavigationMode { New, Back, Forward, Refresh }
    public enum NavigationCacheMode { Disabled, Required, Enabled }

    public sealed class NavigationEventArgs
    {
        internal NavigationEventArgs(object content, object parameter, NavigationTransitionInfo info, Type sourcePageType, NavigationMode mode)
        {
            Content = content; Parameter = parameter; NavigationTransitionInfo = info; SourcePageType = sourcePageType; NavigationMode = mode;
        }
        public object Content { get; }
        public object Parameter { get; }
        public NavigationTransitionInfo NavigationTransitionInfo { get; }
        public Type SourcePageType { get; }
        public NavigationMode NavigationMode { get; }
    }

    public sealed class NavigatingCancelEventArgs
    {
        internal NavigatingCancelEventArgs(object parameter, NavigationTransitionInfo info, Type sourcePageType, NavigationMode mode)
        {
            Parameter = parameter; NavigationTransitionInfo = info; SourcePageType = sourcePageType; NavigationMode = mode;
        }
        public bool Cancel { get; set; }
        public object Parameter { get; }
        public NavigationTransitionInfo NavigationTransitionInfo { get; }
        public Type SourcePageType { get; }
        public NavigationMode NavigationMode { get; }
    }

    public sealed class NavigationFailedEventArgs
    {
        internal NavigationFailedEventArgs(Exception exception, Type sourcePageType) { Exception = exception; SourcePageType = sourcePageType; }
        public Exception Exception { get; }
        public Type SourcePageType { get; }
        public bool Handled { get; set; }
    }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);
    public delegate void NavigatingCancelEventHandler(object sender, NavigatingCancelEventArgs e);
    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);
    public delegate void NavigationStoppedEventHandler(object sender, NavigationEventArgs e);

    public sealed class PageStackEntry
    {
        public PageStackEntry(Type sourcePageType, object parameter, NavigationTransitionInfo navigationTransitionInfo)
        {
            SourcePageType = sourcePageType; Parameter = parameter; NavigationTransitionInfo = navigationTransitionInfo;
        }
        public Type SourcePageType { get; }
        public object Parameter { get; }
        public NavigationTransitionInfo NavigationTransitionInfo { get; }
        /// <summary>The page itself, kept when its NavigationCacheMode is not Disabled.</summary>
        internal Controls.Page CachedPage;
    }
}

namespace Windows.UI.Xaml.Controls
{
    public class Page : UserControl
    {
        public static DependencyProperty FrameProperty { get; } = DependencyProperty.Make(nameof(Frame), typeof(Frame), typeof(Page), null);
        public Frame Frame { get => (Frame)GetValue(FrameProperty); internal set => SetValue(FrameProperty, value); }
        public NavigationCacheMode NavigationCacheMode { get; set; }

        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }
        protected virtual void OnNavigatedFrom(NavigationEventArgs e) { }
        protected virtual void OnNavigatingFrom(NavigatingCancelEventArgs e) { }

        internal void RaiseNavigatedTo(NavigationEventArgs e) => OnNavigatedTo(e);
        internal void RaiseNavigatedFrom(NavigationEventArgs e) => OnNavigatedFrom(e);
        internal void RaiseNavigatingFrom(NavigatingCancelEventArgs e) => OnNavigatingFrom(e);
    }

    /// <summary>
    /// Navigate: Navigating (cancelable), the old page's OnNavigatingFrom, the new page is created, the old page's
    /// OnNavigatedFrom, Content = new page, Navigated, the new page's OnNavigatedTo. GoBack does the same with the last
    /// BackStack entry (a new page unless the old one was cached).
    /// </summary>
    public class Frame : ContentControl
    {
        /// <summary>
        /// This stub has no ForwardStack, GoForward or CacheSize, unlike the platform Frame.
        /// </summary>
        public IList<PageStackEntry> BackStack { get; } = new List<PageStackEntry>();
        public bool CanGoBack => BackStack.Count > 0;
        public Type CurrentSourcePageType { get; private set; }

        public event NavigatedEventHandler Navigated;
        public event NavigatingCancelEventHandler Navigating;
        public event NavigationFailedEventHandler NavigationFailed;
        public event NavigationStoppedEventHandler NavigationStopped;

        object _parameter;
        NavigationTransitionInfo _info;

        public bool Navigate(Type sourcePageType) => Navigate(sourcePageType, null, null);
        public bool Navigate(Type sourcePageType, object parameter) => Navigate(sourcePageType, parameter, null);
        public bool Navigate(Type sourcePageType, object parameter, NavigationTransitionInfo infoOverride)
            => NavigateCore(sourcePageType, parameter, infoOverride, NavigationMode.New, null);

        public void GoBack()
        {
            if (!CanGoBack) return;
            var entry = BackStack[BackStack.Count - 1];
            NavigateCore(entry.SourcePageType, entry.Parameter, entry.NavigationTransitionInfo, NavigationMode.Back, entry);
        }

        bool NavigateCore(Type type, object parameter, NavigationTransitionInfo info, NavigationMode mode, PageStackEntry backEntry)
        {
            var old = Content as Page;
            var navigating = new NavigatingCancelEventArgs(parameter, info, type, mode);
            Navigating?.Invoke(this, navigating);
            old?.RaiseNavigatingFrom(navigating);
            if (navigating.Cancel)
            {
                NavigationStopped?.Invoke(this, new NavigationEventArgs(null, parameter, info, type, mode));
                return false;
            }
            Page page;
            try { page = backEntry?.CachedPage ?? (Page)Activator.CreateInstance(type); }
            catch (Exception ex)
            {
                var failed = new NavigationFailedEventArgs(ex is TargetInvocationException { InnerException: { } inner } ? inner : ex, type);
                NavigationFailed?.Invoke(this, failed);
                if (!failed.Handled) throw failed.Exception;
                return false;
            }
            // Going back removes the entry, and the page being left is kept nowhere; the platform
            // Frame would push it onto ForwardStack. On a new navigation, any cache mode other
            // than Disabled keeps the old page on its entry. Enabled therefore acts like Required,
            // with no CacheSize limit, unlike the platform Frame.
            if (backEntry != null) BackStack.Remove(backEntry);
            else if (CurrentSourcePageType != null)
                BackStack.Add(new PageStackEntry(CurrentSourcePageType, _parameter, _info) { CachedPage = old?.NavigationCacheMode != NavigationCacheMode.Disabled ? old : null });
            page.Frame = this;
            var args = new NavigationEventArgs(page, parameter, info, type, mode);
            old?.RaiseNavigatedFrom(args);
            CurrentSourcePageType = type; _parameter = parameter; _info = info;
            Content = page;
            Navigated?.Invoke(this, args);
            page.RaiseNavigatedTo(args);
            return true;
        }
    }
}
