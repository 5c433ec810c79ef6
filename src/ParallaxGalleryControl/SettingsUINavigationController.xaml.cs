/*
 * Shows a settings hierarchy, described by a SetttingsGroup, in two frames: pages go to rootFrame,
 * or to rootFrame2 when EnabledRightPane is on. The constructor builds the header from the group's
 * Extension iOS and Droid settings: search bar, left buttons, title view, more and close buttons.
 * It sends their actions by name to Initializer.CurrentOption.NativeHandlerExecutor. Pages receive
 * a NavPack whose callback subscribes their ItemSelected to Nsv_ItemSelected, which navigates to
 * subgroups or handler results, or goes back. Back navigation tries a one-time callback first,
 * then rootFrame2, then rootFrame. With the SlideFrameTransition flag, rootFrame changes run
 * between a slide-out and a slide-in storyboard; StartAnimator and SB_Completed pass their state
 * through shared fields.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Uno.UI.Xaml;
using dalnefen.Toolkit14;
using Newtonsoft.Json;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using System.Numerics;
using Newtonsoft.Json.Linq;
using Uno.UI;
using Windows.Foundation;
using Extension = System.SystemExtension;

namespace ParallaxGalleryControl
{
    public sealed partial class SettingsUINavigationController : Windows.UI.Xaml.Controls.UserControl, INotifyPropertyChangedSystem, System.ComponentModel.INotifyPropertyChanged, IHasSetttingsGroup, IReloadData, IHasLoading
    {
        /// <summary>
        /// Taken only in SB_Completed, around running the pending callback and setting up the
        /// slide-in.
        /// </summary>
        object _lockerStartAnimator = new object();
        /// <summary>
        /// Keeps the save handler that is currently attached, so the next navigation can detach it
        /// before attaching a new one; without this each page offering SaveNewServer would add
        /// another handler, and one click would save once per earlier navigation.
        /// </summary>
        RoutedEventHandler _saveHandler;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public event System.EventHandler<SettingsEntrySelectEventArgs> ItemSelected;
        public static bool AutoFocus = false;

        public EventHandler<ManipulationDeltaRoutedEventArgs> HeaderManipulationDelta;
        public EventHandler<PointerRoutedEventArgs> HeaderPointerEntered;
        public EventHandler<PointerRoutedEventArgs> HeaderPointerExited;
        /// <summary>
        /// StartNavigate is raised from Navigating of either frame, EndNavigate from Navigated of
        /// either frame; a failed or stopped navigation raises neither.
        /// </summary>
        public EventHandler<EventArgs> StartNavigate;
        public EventHandler<EventArgs> EndNavigate;
        /// <summary>
        /// Raised through NavPack.RenderedControl with the rendered page control as sender, so a
        /// host can move focus to it.
        /// </summary>
        public EventHandler<EventArgs> GotFocusableControl;

        /// <summary>
        /// Copied into each NavPack; while below 2 this control also keeps the header background in
        /// step with PageBrush and the hub's BrushChanged event.
        /// </summary>
        public int Version { get; set; } = 0;
        public Thickness Pane2Margin
        {
            get
            {
                return this.pane2.Margin;
            }
            set
            {
                this.pane2.Margin = value;
            }
        }
        /// <summary>
        /// Set by the constructor and replaced by UpdateGroupData; ReloadDataAsync pushes it down
        /// to the page in each frame.
        /// </summary>
        SetttingsGroup _group;
        public Action<SetttingsGroup> GroupCallback { get; set; }
        public Func<SetttingsGroup, Task<SetttingsGroup>> ReloadCallback { get; set; }
        public SetttingsGroup Group => this._group;

        /// <summary>
        /// Swaps the group only; header chrome built from the old group in the constructor stays as
        /// it was, and no navigation happens.
        /// </summary>
        public void UpdateGroupData(SetttingsGroup group) => this._group = group;

        /// <summary>
        /// Raised as "CanGoback" after every navigation event on either frame and whenever the
        /// one-time callback is used up, so bindings on it stay current.
        /// </summary>
        public bool CanGoback => _oneTimeGobackCallback != null || this.rootFrame.CanGoBack || this.rootFrame2.CanGoBack;


        void RaiseChanged(string propName) => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));

        /// <summary>
        /// Builds the whole header from the group once, hooks both frames, then navigates to the
        /// group now or, if NavOnLoad is set, on first Loaded.
        /// </summary>
        public SettingsUINavigationController(SetttingsGroup group)
        {
            _group = group;

            InitializeComponent();
            // Exact string comparison, so only "True" enables the callback; "true" or a missing
            // value leaves back navigation to the frames alone.
            if (group.Extension?.Droid?.CanBack == "True")
            {
                // Used by the first GoBack or GoBackToRoot and then cleared, so it runs at most
                // once.
                _oneTimeGobackCallback = () =>
                {
                    group.Extension?.Droid?.GoBackCallback?.Invoke();
                };
            }

            this.rootFrame.Navigated += (a, b) =>
            {
                // Hidden at the start of every rootFrame navigation; only a page whose group lists
                // a SaveNewServer NativeHandler on its right bar shows it again.
                this.savebtn.Visibility = Visibility.Collapsed;

                if (b.Content is IHasSetttingsGroup c)
                {
                    // The page calls this with its own group, so the save button follows the group
                    // of the page that was just shown rather than the root group.
                    c.GroupCallback = g =>
                    {
                        if (g.Extension?.iOS?.RightBarSettings != null)
                        {
                            foreach (var v in g.Extension?.iOS?.RightBarSettings)
                            {
                                if (v.Type == "NativeHandler" && v.DefaultValue == "SaveNewServer")
                                {
                                    this.savebtn.Visibility = Visibility.Visible;
                                    this.savebtn.Click -= this._saveHandler;
                                    this.savebtn.Click += this._saveHandler = async (c, d) =>
                                    {
                                        // A synthetic NativeHandler item carries the action name;
                                        // if the awaited result asks to dismiss, a ClosePane
                                        // action follows with a second synthetic item.
                                        var handlerCall = Initializer.CurrentOption.NativeHandlerExecutor?.Invoke("SaveNewServer", new SetttingsGroupEventArgs() { UISource = this, Group = g, SelectedItem = new SetttingsGroup.Item() { Type = "NativeHandler", DefaultValue = "SaveNewServer" }, Indicator = this.GetIndicator });
                                        if (handlerCall != null)
                                        {
                                            var result = await handlerCall;
                                            if (result != null && result.DismissViewController)
                                            {
                                                Initializer.CurrentOption.NativeHandlerExecutor?.Invoke("ClosePane", new SetttingsGroupEventArgs() { UISource = this, SelectedItem = new SetttingsGroup.Item() { Type = "NativeHandler", DefaultValue = "ClosePane" } });
                                            }
                                        }
                                    };
                                }
                            }
                        }
                    };

                }
                this.EndNavigate?.Invoke(this, EventArgs.Empty);
                this.RaiseChanged("CanGoback");
            };
            // Failed and stopped navigations only refresh CanGoback; EndNavigate stays unraised,
            // so a listener that counts StartNavigate and EndNavigate does not see them balance in
            // this case.
            this.rootFrame.NavigationFailed += (a, b) =>
            {
                this.RaiseChanged("CanGoback");
            };
            this.rootFrame.NavigationStopped += (a, b) =>
            {
                this.RaiseChanged("CanGoback");
            };
            this.rootFrame.Navigating += (a, b) =>
            {
                this.StartNavigate?.Invoke(this, EventArgs.Empty);
            };

            // The right-pane frame gets the same notifications but no save-button wiring.
            this.rootFrame2.Navigated += (a, b) =>
            {
                this.EndNavigate?.Invoke(this, EventArgs.Empty);
                this.RaiseChanged("CanGoback");
            };
            this.rootFrame2.NavigationFailed += (a, b) =>
            {
                this.RaiseChanged("CanGoback");
            };
            this.rootFrame2.NavigationStopped += (a, b) =>
            {
                this.RaiseChanged("CanGoback");
            };
            this.rootFrame2.Navigating += (a, b) =>
            {
                this.StartNavigate?.Invoke(this, EventArgs.Empty);
            };

            // The bar appears only for the exact value "True"; its three events are wired only if
            // SearchBarNativeHandler names a handler, and all three go to that one handler, told
            // apart by SelectedItem.Type.
            if (group.Extension?.iOS?.UseSearchBar == "True")
            {
                this.searchBar.Visibility = Visibility.Visible;
                // The placeholder is set only when the value is ITranslatable; anything else
                // leaves the default text.
                if (group.Extension?.iOS?.SearchBarPlaceHolder is ITranslatable translatable)
                {
                    this.searchBar.PlaceholderText = translatable.Translate();
                }

                var searchHandler = group.Extension?.iOS?.SearchBarNativeHandler;
                if (!string.IsNullOrEmpty(searchHandler))
                {
                    // Fire and forget: the task the handler returns is not awaited here.
                    this.searchBar.QuerySubmitted += (a, b) =>
                    {
                        Initializer.CurrentOption.NativeHandlerExecutor?.Invoke(searchHandler,
                        new SetttingsGroupEventArgs()
                        {
                            UISource = this,
                            Group = group,
                            SelectedItem = new SetttingsGroup.Item() { Type = "QuerySubmitted" },
                            Payload = this.searchBar.Text,
                            Indicator = this.GetIndicator
                        });
                    };
                    this.searchBar.TextChanged += async (a, b) =>
                    {
                        // Read before the handler call so that, after the await, a mismatch with
                        // the box shows the user typed again in the meantime.
                        var text = this.searchBar.Text;
                        var handlerCall = Initializer.CurrentOption.NativeHandlerExecutor?.Invoke(searchHandler,
                        new SetttingsGroupEventArgs()
                        {
                            UISource = this,
                            Group = group,
                            SelectedItem = new SetttingsGroup.Item() { Type = "TextChanged" },
                            Payload = text,
                            Indicator = this.GetIndicator
                        });
                        // Cleared before the handler is awaited so earlier suggestions are not
                        // shown for the new text. It is refilled only with a non-empty result
                        // for the text that is still in the box.
                        this.searchBar.ItemsSource = null;
                        if (handlerCall != null)
                        {
                            var result = await handlerCall;
                            // Suggestions are the DefaultValue of each setting in the result; a
                            // result with no Settings gives null and the list stays cleared.
                            var items = result?.Settings?.Select(c => c.DefaultValue).ToArray();
                            if (items != null && items.IsNotEmptyItems() && this.searchBar.Text == text)
                            {
                                this.searchBar.ItemsSource = items;
                            }
                        }
                    };
                    // The chosen suggestion is passed as Payload; the handler's result is awaited
                    // but not used.
                    this.searchBar.SuggestionChosen += async (a, b) =>
                    {
                        var handlerCall = Initializer.CurrentOption.NativeHandlerExecutor?.Invoke(searchHandler,
                        new SetttingsGroupEventArgs()
                        {
                            UISource = this,
                            Group = group,
                            SelectedItem = new SetttingsGroup.Item() { Type = "SuggestionChosen" },
                            Payload = b.SelectedItem,
                            Indicator = this.GetIndicator
                        });
                        if (handlerCall != null)
                        {
                            await handlerCall;
                        }
                    };

                    // Hands the configured search bar to outside code under a fixed key so it can
                    // adjust it further.
                    Initializer.CurrentOption.UIElementPassthrough?.Invoke("SettingsUINavigationController_SearchBar", this.searchBar, new SetttingsGroupEventArgs() { UISource = this, Group = group, Indicator = this.GetIndicator });
                }
            }

            // Stores the gradient brush resource on the header's Tag for code that reads it later.
            this.header.Tag = this.Resources["BlackToGrayGradientBrush"];

            Initializer.CurrentOption.UIElementPassthrough?.Invoke("SettingsUINavigationController_Header", this.header, new SetttingsGroupEventArgs() { UISource = this, Group = this._group, Indicator = this.GetIndicator });

            if (group.Extension?.iOS?.LeftBarSettings != null)
            {
                foreach (var item in group.Extension?.iOS?.LeftBarSettings)
                {
                    // A missing or unparsable Enabled value counts as enabled; only a value that
                    // parses to false hides the button. For example "False" skips it, while "yes"
                    // fails to parse and the button is shown.
                    if (item.Extension?.Droid?.Enabled == null || !bool.TryParse(item.Extension?.Droid?.Enabled, out var enabled) || enabled)
                    {
                        var button = new Button();
                        button.Background = new SolidColorBrush(Colors.Transparent);
                        // IconFallback "Add" gives a FontIcon whose font comes from
                        // FontFamilyRequester; any other item shows its translated text.
                        if (item.Extension?.iOS?.IconFallback == "Add")
                        {
                            var icon = new FontIcon();
                            icon.Glyph = Extension.ToUnicode("E710");
                            if (icon != null)
                            {
                                icon.FontFamily = Initializer.CurrentOption.FontFamilyRequester?.Invoke(item) as Windows.UI.Xaml.Media.FontFamily;
                                button.Content = icon;
                            }
                        }
                        else
                        {
                            button.Content = item.Translate();
                        }
                        // Only NativeHandler items get a click action; any other item is shown but
                        // does nothing on click. A result with NewPage navigates to it.
                        if (item.Type == "NativeHandler")
                        {
                            button.Click += async (a, b) =>
                            {
                                var handlerCall = Initializer.CurrentOption.NativeHandlerExecutor?.Invoke(item.DefaultValue, new SetttingsGroupEventArgs() { UISource = this, Group = group, SelectedItem = item, Indicator = this.GetIndicator });
                                if (handlerCall != null)
                                {
                                    var result = await handlerCall;
                                    var page = result?.NewPage;
                                    if (page != null)
                                    {
                                        NavToGroup(page);
                                    }
                                }
                            };
                        }
                        this.leftMenu.Children.Add(button);
                    }
                }
            }

            // TitleView holds a name that UIElementGettr turns into an element; an empty name or a
            // null element leaves the title area unchanged.
            if (group.Extension?.iOS?.TitleView is string tv)
            {
                if (!string.IsNullOrEmpty(tv))
                {
                    Windows.UI.Xaml.UIElement titlev = Initializer.CurrentOption.UIElementGettr.Invoke(new SetttingsGroup.Item() { Type = "UIElement", DefaultValue = tv });
                    if (titlev != null)
                    {
                        // Applies the initial status as JSON when the element supports
                        // IStatusUpdatable.
                        if (group.Extension?.iOS?.TitleViewArgs is JObject args)
                        {
                            if (titlev is IStatusUpdatable statusUpdatable)
                            {
                                statusUpdatable.Apply(args.ToJSONString());
                            }
                        }

                        // Used as the ReloadNeed handler: it reapplies the title args, then
                        // reloads all data at most once per second under its own rate-limit key.
                        async void NativeHandlerEventHub_titlev_Tapped(object sender, NativeHandlerInvokeResult b)
                        {
                            var args = group.Extension?.iOS?.TitleViewArgs;
                            if (args != null)
                            {
                                if (titlev is IStatusUpdatable statusUpdatable)
                                {
                                    statusUpdatable.Apply(args.ToJSONString());
                                }
                            }
                            if (RateLimitor.CanEnter("NativeHandlerEventHub_titlev.Tapped", TimeSpan.FromSeconds(1)))
                            {
                                await this.ReloadDataAsync();
                            }
                        }

                        this.titleCenter.Children.Clear();
                        this.titleCenter.Children.Add(titlev);
                        // Taps are wired only when the first center-bar item has a non-empty
                        // DefaultValue; that value is the handler name.
                        var invokecmd = group.Extension?.iOS?.CenterBarSettings?.FirstOrDefault()?.DefaultValue;
                        if (invokecmd != null && invokecmd.IsNotEmptyItems())
                        {
                            titlev.Tapped += async (a, b) =>
                            {
                                // At most one tap per second reaches the handler.
                                if (RateLimitor.CanEnter("titlev", TimeSpan.FromSeconds(1)))
                                {
                                    // With no executor, the null task is replaced by a completed
                                    // null result so the await still works and Events stays null.
                                    var result = await (Initializer.CurrentOption.NativeHandlerExecutor?.Invoke(invokecmd, new SetttingsGroupEventArgs() { UISource = this, Group = this.Group, SelectedItem = group.Extension?.iOS?.CenterBarSettings?.FirstOrDefault(), Payload = b }) ?? Task.FromResult<NativeHandlerInvokeResult>(null));
                                    var events = result?.Events;
                                    if (events is not null)
                                    {
                                        events.ReloadNeed += NativeHandlerEventHub_titlev_Tapped;
                                    }
                                }
                            };
                        }
                    }
                }
            }

            if (group.Extension?.iOS?.RightBarSettings != null)
            {
                foreach (var item in group.Extension?.iOS?.RightBarSettings)
                {
                    // Items with a non-empty Values list turn on the more button; several such
                    // items each add their own click handler to it.
                    if (item.Type == "NativeHandler" && item.Values.IsNotEmptyItems())
                    {
                        async void ExtensionMenuItemSelected(SetttingsGroup.Item selected)
                        {
                            // The key "SCORPIOX_Code_Select" switches the pages to edit mode;
                            // every other entry runs the handler named by its DefaultValue.
                            if (selected.Key == "SCORPIOX_Code_Select")
                            {
                                await this.EditModeAsync();
                            }
                            else
                            {
                                Initializer.CurrentOption.NativeHandlerExecutor?.Invoke(selected.DefaultValue, new SetttingsGroupEventArgs() { UISource = this, Group = group, SelectedItem = selected, Indicator = this.GetIndicator });
                            }
                        }

                        this.morebtn.Visibility = Visibility.Visible;
                        this.morebtn.Click += async (a, b) =>
                        {
                            // The handler gets first chance to show an extended menu anchored at
                            // the button; returning OK means it handled the click.
                            var handlerCall = Initializer.CurrentOption.NativeHandlerExecutor?.Invoke("ContextMenuExtended", new SetttingsGroupEventArgs() { UISource = this.morebtn, SelectedItem = item, Group = this.Group, Indicator = this.GetIndicator });
                            NativeHandlerInvokeResult result = null;
                            if (handlerCall != null)
                            {
                                result = await handlerCall;
                            }
                            if (result == null || !result.OK)
                            {
                                // Fallback menu built from the item's Values, keeping those with a
                                // non-empty DefaultValue and labelling each with its translation
                                // or an empty string.
                                ExtInternal.BuildMenu(item.Values.Where(c => c.DefaultValue.IsNotEmptyItems()).ToArray(), ExtensionMenuItemSelected, c => c.Translate() ?? "", this.morebtn, null);
                            }
                        };
                    }

                    // A ClosePane entry shows the close button, which sends ClosePane to the
                    // executor.
                    if (item.Type == "NativeHandler" && item.DefaultValue == "ClosePane")
                    {
                        this.closebtn.Visibility = Visibility.Visible;
                        RoutedEventHandler closeHandler = (a, b) =>
                        {
                            Initializer.CurrentOption.NativeHandlerExecutor?.Invoke("ClosePane", new SetttingsGroupEventArgs() { UISource = this, Group = group, SelectedItem = new SetttingsGroup.Item() { Type = "NativeHandler", DefaultValue = "ClosePane" }, Indicator = this.GetIndicator });
                        };
                        this.closebtn.Click += closeHandler;
                    }
                }
            }

            this.Loaded += SettingsUINavigationController_Loaded;
            this.Unloaded += SettingsUINavigationController_Unloaded;
            // When NavOnLoad parses to true, first navigation waits for Loaded; "True" defers it,
            // while a missing or unparsable value such as "yes" navigates here at once.
            var loadNav = group.RuntimeFlags.TryGetValue("NavOnLoad");
            if (!(loadNav != null && bool.TryParse(loadNav, out var v) && v))
            {
                NavToGroup(this._group);
            }

            // On Android TV, buttons in the visual tree at this point become focusable and show a
            // 3-pixel white border while focused.
            if (Initializer.CurrentOption.IsDroidTV)
            {
                foreach (var item in this.FindVisualChilds<Windows.UI.Xaml.Controls.Button>())
                {
                    item.Focusable = true;
                    item.FocusableInTouchMode = true;

                    item.FocusChange += (a, b) =>
                    {
                        if (b.HasFocus)
                        {
                            item.BorderBrush = new SolidColorBrush(Colors.White);
                            item.BorderThickness = new Thickness(3);
                        }
                        else
                        {
                            item.BorderBrush = null;
                            item.BorderThickness = new Thickness(0);
                        }
                    };
                }
            }
        }
        private void SettingsUINavigationController_Unloaded(object sender, RoutedEventArgs e)
        {
            // The hub holds no handler to a control that is off screen; the next Loaded attaches
            // it again.
            if (Version < 2 && Initializer.CurrentOption.EventHub != null)
            {
                Initializer.CurrentOption.EventHub.BrushChanged -= OnBrushChanged;
                // Queued for the next Loaded; it removes itself there, so each unload is paired
                // with exactly one resubscription.
                Loaded += SettingsUINavigationController_Reloaded;
            }
        }
        /// <summary>
        /// Resubscribes, then repaints the header at once, because brush changes made while
        /// unloaded were not delivered.
        /// </summary>
        private void SettingsUINavigationController_Reloaded(object sender, RoutedEventArgs e)
        {
            Loaded -= SettingsUINavigationController_Reloaded;
            Initializer.CurrentOption.EventHub.BrushChanged += OnBrushChanged;
            if (Initializer.CurrentOption.PageBrush != null)
            {
                OnBrushChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// A null PageBrush delegate sets the header background to null.
        /// </summary>
        void OnBrushChanged(object a, EventArgs b)
        {
            this.header.Background = Initializer.CurrentOption.PageBrush?.Invoke();
        }
        private void SettingsUINavigationController_Loaded(object sender, RoutedEventArgs e)
        {
            // Detached on the first Loaded, so the deferred navigation and the brush subscription
            // happen once even if the control is loaded again; Unloaded hands the subscription
            // back to the next Loaded.
            Loaded -= SettingsUINavigationController_Loaded;
            // Same test as in the constructor, so exactly one of the two places performs the first
            // navigation.
            var loadNav = this.Group.RuntimeFlags.TryGetValue("NavOnLoad");
            if (loadNav != null && bool.TryParse(loadNav, out var v) && v)
            {
                NavToGroup(this._group);
            }

            // From version 2 on, the header background is left untouched.
            if (Version < 2)
            {
                if (Initializer.CurrentOption.PageBrush != null)
                {
                    this.header.Background = Initializer.CurrentOption.PageBrush?.Invoke();
                }

                if (Initializer.CurrentOption.EventHub != null)
                {
                    Initializer.CurrentOption.EventHub.BrushChanged += OnBrushChanged;
                }
            }
        }

        /// <summary>
        /// When true, non-grid groups open in rootFrame2 and keep rootFrame as it is; grid groups
        /// still go to rootFrame.
        /// </summary>
        public bool EnabledRightPane { get; set; } = false;
        public GridLength LeftPaneWidth { get => this.leftPane.Width; set => this.leftPane.Width = value; }
        public GridLength RightPaneWidth { get => this.rightPane.Width; set => this.rightPane.Width = value; }
        /// <summary>
        /// A null group is ignored. UseGrid "True" opens a SettingsGridViewController in rootFrame;
        /// otherwise a SettingsViewController opens in rootFrame2 if EnabledRightPane, else in
        /// rootFrame.
        /// </summary>
        public void NavToGroup(SetttingsGroup group)
        {
            if (group == null)
            {
                return;
            }

            // Callback subscribes the new page's ItemSelected to Nsv_ItemSelected, which is how
            // selections on any page come back here.
            var pack = new NavPack()
            {
                Version = this.Version,
                Param = group,
                Callback = (IHasSetttingsGroup nsv) =>
                {
                    nsv.ItemSelected += Nsv_ItemSelected;
                },
                RenderedControl = (Windows.UI.Xaml.Controls.Control c) =>
                {
                    this.GotFocusableControl?.Invoke(c, EventArgs.Empty);
                }
            };

            if (group.UseGrid == "True")
            {
                if (Initializer.CurrentOption.RuntimeFlags.IsRuntimeFlagOn("SlideFrameTransition"))
                {

                    // Navigation runs in the animator's callback, after the current page has slid
                    // out.
                    this.StartAnimator(this.rootFrame, () =>
                    {
                        this.rootFrame.Navigate(typeof(SettingsGridViewController), pack);
                    }, false);
                }
                else
                {
                    this.rootFrame.Navigate(typeof(SettingsGridViewController), pack, Initializer.CurrentOption?.PageTransitionInfo ?? new SlideNavigationTransitionInfo());
                }

                return;
            }

            if (this.EnabledRightPane)
            {
                // Right-pane navigation never goes through StartAnimator; it always uses the page
                // transition.
                this.rootFrame2.Navigate(typeof(SettingsViewController), pack, Initializer.CurrentOption?.PageTransitionInfo ?? new SlideNavigationTransitionInfo());
            }
            else
            {
                if (Initializer.CurrentOption.RuntimeFlags.IsRuntimeFlagOn("SlideFrameTransition"))
                {

                    this.StartAnimator(this.rootFrame, () =>
                    {
                        // The frame's own transition is suppressed here because the storyboards
                        // already animate the frame.
                        this.rootFrame.Navigate(typeof(SettingsViewController), pack, new SuppressNavigationTransitionInfo());
                    }, false);
                }
                else
                {
                    this.rootFrame.Navigate(typeof(SettingsViewController), pack, Initializer.CurrentOption?.PageTransitionInfo ?? new SlideNavigationTransitionInfo());
                }
            }
        }

        /// <summary>
        /// Set by StartAnimator, read and cleared by SB_Completed.
        /// </summary>
        object AnimatedElement; //Whatever you want to animate out
        /// <summary>
        /// Direction of the running slide; SB_Completed resets it to false after starting the
        /// slide-in.
        /// </summary>
        bool _onetimeReverse = false;

        /// <summary>
        /// Slide distance; with a width of 400, a forward move slides out from 0 to -400 and in
        /// from 400 to 0, and a reverse move slides out to 400 and in from -400.
        /// </summary>
        double ScreenWidth => this.ActualWidth;
        /// <summary>
        /// Only a Frame that already has content is animated; otherwise the callback runs at once,
        /// which is the path for the first navigation into an empty frame.
        /// </summary>
        public void StartAnimator(object element, Action completedCallback, bool reverse = false)
        {
            this.AnimatedElement = element;
            this._onetimeReverse = reverse;
            if (this.AnimatedElement is Windows.UI.Xaml.Controls.Frame frame)
            {
                if (frame.Content != null)
                {
                    // A fresh transform each run, so the storyboards never animate a transform
                    // from an earlier run.
                    frame.RenderTransform = new CompositeTransform();
                    // Stopped before retargeting so a slide still running releases its old target.
                    this.slideSB.Stop();
                    Windows.UI.Xaml.Media.Animation.Storyboard.SetTarget(this.slideSBX, frame.RenderTransform);
                    Windows.UI.Xaml.Media.Animation.Storyboard.SetTarget(this.opacitySBX, frame);

                    if (this._onetimeReverse)
                    {
                        this.slideSBXStart.Value = 0;
                        this.slideSBXEnd.Value = this.ScreenWidth;
                    }
                    else
                    {
                        this.slideSBXStart.Value = 0;
                        this.slideSBXEnd.Value = -this.ScreenWidth;
                    }

                    // Subscribed per run and removed in SB_Completed, so one completion runs one
                    // callback.
                    this.slideSB.Completed += this.SB_Completed;
                    this._onetimeCallback = completedCallback;
                    this.slideSB.Begin();
                    return;
                }
            }
            completedCallback?.Invoke();
        }

        Action _onetimeCallback;
        /// <summary>
        /// Runs the pending callback first, so the frame holds the new page before the slide-in
        /// starts on a new transform of that frame.
        /// </summary>
        private void SB_Completed(object sender, object e)
        {
            this.slideSB.Completed -= this.SB_Completed;
            lock (this._lockerStartAnimator)
            {
                this._onetimeCallback?.Invoke();
                this._onetimeCallback = null;
                if (this.AnimatedElement is Windows.UI.Xaml.Controls.Frame frame)
                {
                    if (frame.Content != null)
                    {
                        frame.RenderTransform = new CompositeTransform();
                        this.slideInSB.Stop();
                        Windows.UI.Xaml.Media.Animation.Storyboard.SetTarget(this.slideInSBX, frame.RenderTransform);
                        Windows.UI.Xaml.Media.Animation.Storyboard.SetTarget(this.opacityInSBX, frame);

                        if (this._onetimeReverse)
                        {
                            this.slideInSBXStart.Value = -this.ScreenWidth;
                            this.slideInSBXEnd.Value = 0;
                        }
                        else
                        {
                            this.slideInSBXStart.Value = this.ScreenWidth;
                            this.slideInSBXEnd.Value = 0;
                        }
                        this._onetimeReverse = false;
                        this.slideInSB.Begin();
                    }
                }
                this.AnimatedElement = null;
            }
        }

        /// <summary>
        /// Selects the first item of the first section; it goes through Nsv_ItemSelected, rate
        /// limit included, and a missing item does nothing.
        /// </summary>
        public void GotoFirstGroup()
        {
            var args = new SettingsEntrySelectEventArgs()
            {
                SelectedItem = this._group?.Settings?.FirstOrDefault()?.Items?.FirstOrDefault()
            };
            this.Nsv_ItemSelected(this, args);
        }

        /// <summary>
        /// Ignores calls less than 0.3 seconds after the last one that was let through, under one
        /// key for all pages, so a double tap opens one page.
        /// </summary>
        async void Nsv_ItemSelected(object sender, SettingsEntrySelectEventArgs e)
        {
            if (!RateLimitor.CanEnter("Nsv_ItemSelected", TimeSpan.FromSeconds(0.3)))
            {
                return;
            }

            var item = e.SelectedItem;
            if (item != null)
            {
                // PageGroup needs an exact type match and an attached group; the other types match
                // by prefix.
                if (item.Type == "PageGroup" && item.Group != null)
                {
                    NavToGroup(item.Group);
                }
                else if (item.Type.StartsWith("RuntimeConfig"))
                {
                    // The executor builds the group to show; a null executor or null result
                    // reaches NavToGroup, which ignores it.
                    var group = await (Initializer.CurrentOption.RuntimeConfigExecutor?.Invoke(new SetttingsGroupEventArgs() { UISource = this, SelectedItem = item, Indicator = this.GetIndicator }) ?? Task.FromResult<SetttingsGroup>(null));
                    NavToGroup(group);
                }
                else if (item.Type.StartsWith("TextBox"))
                {

                    // TextBox items always call the handler "TextBoxInputCell", while
                    // NativeHandler items below call the handler named by their DefaultValue; in
                    // both, NewPage wins over GoBack.
                    var handlerCall = Initializer.CurrentOption.NativeHandlerExecutor?.Invoke("TextBoxInputCell", new SetttingsGroupEventArgs() { UISource = this, SelectedItem = item, Payload = sender, Group = e.Group, Indicator = this.GetIndicator, RuntimeSettings = e.Group?.RuntimeSettings });
                    if (handlerCall != null)
                    {
                        var result = await handlerCall;
                        if (result != null)
                        {
                            if (result.NewPage != null)
                            {
                                NavToGroup(result.NewPage);
                            }
                            else if (result.GoBack)
                            {
                                GoBack();
                            }
                        }
                    }
                }
                else if (item.Type.StartsWith("NativeHandler"))
                {
                    var handlerCall = Initializer.CurrentOption.NativeHandlerExecutor?.Invoke(item.DefaultValue, new SetttingsGroupEventArgs() { UISource = this, SelectedItem = item, Payload = sender, Group = e.Group, Indicator = this.GetIndicator, RuntimeSettings = e.Group?.RuntimeSettings });
                    if (handlerCall != null)
                    {
                        var result = await handlerCall;
                        if (result != null)
                        {
                            if (result.NewPage != null)
                            {
                                NavToGroup(result.NewPage);
                            }
                            else if (result.GoBack)
                            {
                                GoBack();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each read creates a new indicator; starting it shows and activates theRing, stopping it
        /// hides it.
        /// </summary>
        public IIndicator GetIndicator => new RingIIndicator(() =>
        {
            this.theRing.IsActive = true;
            this.theRing.Visibility = Visibility.Visible;
        }, () =>
        {
            this.theRing.IsActive = false;
            this.theRing.Visibility = Visibility.Collapsed;
        });

        public Action CloseCallback { get; set; }
        public bool CloseCallbackOnLeft { get; set; } = false;

        /// <summary>
        /// Set only in the constructor, when the group's Droid extension has CanBack "True".
        /// </summary>
        Action _oneTimeGobackCallback = null;

        private void ContentDialog_ManipulationDelta(object sender, ManipulationDeltaRoutedEventArgs e)
        {
        }
        private void Grid_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
        }
        private void Grid_PointerExited(object sender, PointerRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Unwinds in the same order as GoBack but without animation, until CanGoback is false;
        /// with the callback set and two rootFrame entries it runs the callback, then goes back
        /// twice.
        /// </summary>
        public void GoBackToRoot()
        {
            while (this.CanGoback)
            {
                if (this._oneTimeGobackCallback != null)
                {
                    this._oneTimeGobackCallback.Invoke();
                    this._oneTimeGobackCallback = null;
                    this.RaiseChanged("CanGoback");
                }
                else if (this.rootFrame2.CanGoBack)
                {
                    this.rootFrame2.GoBack();
                }
                else if (this.rootFrame.CanGoBack)
                {
                    this.rootFrame.GoBack();
                }
            }
        }
        /// <summary>
        /// Returns true when something was consumed. Only rootFrame goes back with the reverse
        /// slide, and then true is returned before the frame has actually gone back.
        /// </summary>
        public bool GoBack()
        {
            if (this._oneTimeGobackCallback != null)
            {
                this._oneTimeGobackCallback.Invoke();
                this._oneTimeGobackCallback = null;
                this.RaiseChanged("CanGoback");
                return true;
            }
            if (this.rootFrame2.CanGoBack)
            {
                this.rootFrame2.GoBack();
                return true;
            }
            if (this.rootFrame.CanGoBack)
            {
                if (Initializer.CurrentOption.RuntimeFlags.IsRuntimeFlagOn("SlideFrameTransition"))
                {
                    this.StartAnimator(this.rootFrame, () =>
                    {
                        this.rootFrame.GoBack();
                    }, true);
                }
                else
                {
                    this.rootFrame.GoBack();
                }
                return true;
            }
            return false;
        }

        private void gobackbtn_Click(object sender, RoutedEventArgs e)
        {
            this.GoBack();
        }

        /// <summary>
        /// Runs the group's own reload, then ReloadCallback, then gives each frame's page the
        /// current Group and reloads it, in that order.
        /// </summary>
        public async Task ReloadDataAsync()
        {
            if (this.Group.ReloadCallbackAsync != null)
            {
                await this.Group.ReloadCallbackAsync();
            }

            if (this.ReloadCallback != null)
            {
                await this.ReloadCallback(this.Group);
            }

            if (this.rootFrame.Content is IReloadData rd)
            {
                rd.UpdateGroupData(this.Group);
                await rd.ReloadDataAsync();
            }

            if (this.rootFrame2.Content is IReloadData rd2)
            {
                rd2.UpdateGroupData(this.Group);
                await rd2.ReloadDataAsync();
            }
        }

        /// <summary>
        /// Forwards edit mode to the page in each frame, rootFrame first.
        /// </summary>
        public async Task EditModeAsync()
        {
            if (this.rootFrame.Content is IReloadData rd)
            {
                await rd.EditModeAsync();
            }

            if (this.rootFrame2.Content is IReloadData rd2)
            {
                await rd2.EditModeAsync();
            }
        }

        /// <summary>
        /// Sends the header's right tap to the RightTappedHeader handler with the event args as
        /// payload; without a group nothing is sent.
        /// </summary>
        private void ContentControl_RightTapped(object sender, RightTappedRoutedEventArgs e)
        {
            if (this.Group != null)
            {
                Initializer.CurrentOption.NativeHandlerExecutor?.Invoke("RightTappedHeader", new SetttingsGroupEventArgs { UISource = sender, Group = this.Group, Payload = e });
            }
        }

        public void DismissViewController(bool v, object value)
        {

        }

        public void DismissViewControllerEX(bool v, object value)
        {
        }

        public void PresentViewController(SettingsUINavigationController settings, bool v, object value)
        {

        }

        public void PresentViewControllerEX(SettingsUINavigationController settings, bool v, object value)
        {

        }

        public void Page_ItemSelected(SettingsUINavigationController nav, SettingsEntrySelectEventArgs ob)
        {

        }

        public void PushViewController(SettingsViewController settingsViewController, bool v)
        {
        }
    }
}
