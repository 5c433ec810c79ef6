using dalnefen.Toolkit14;
using Humanizer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Uno.UI;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Shapes;
using ParallaxGalleryControl;
#if __ANDROID__
#elif __WASM__
using WebKit;
#elif __APPLE_UIKIT__
using UIKit;
using WebKit;
#else
#endif

namespace ParallaxGalleryControl
{
    public sealed partial class TabViewControl : UserControl, INotifyPropertyChangedSystem, INotifyPropertyChanged
    {
        public static readonly DependencyProperty AnimationTypeProperty = DependencyProperty.Register(nameof(AnimationType), typeof(int), typeof(TabViewControl), new PropertyMetadata(0));
        public static readonly DependencyProperty UseNativeProperty = DependencyProperty.Register(nameof(UseNative), typeof(bool), typeof(TabViewControl), new PropertyMetadata(false));
        public static readonly DependencyProperty HideBarProperty = DependencyProperty.Register(nameof(HideBar), typeof(bool), typeof(TabViewControl), new PropertyMetadata(false));
        public static readonly DependencyProperty BarPositionProperty = DependencyProperty.Register(nameof(BarPosition), typeof(string), typeof(TabViewControl), new PropertyMetadata("Bottom"));

        public bool ForceReload { get; set; }
        public void ReloadCurrentPage()
        {
            this.ForceReload = true;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.CurrentItem)));
        }

        public int AnimationType { get { return (int)GetValue(AnimationTypeProperty); } set { SetValue(AnimationTypeProperty, value); } }
        public bool UseNative { get { return (bool)GetValue(UseNativeProperty); } set { SetValue(UseNativeProperty, value); } }

        public bool HideBar { get { return (bool)GetValue(HideBarProperty); } set { SetValue(HideBarProperty, value); } }

        public string BarPosition { get { return (string)GetValue(BarPositionProperty); } set { SetValue(BarPositionProperty, value); } }

        public static readonly DependencyProperty BedWidthProperty = DependencyProperty.Register(nameof(BedWidth), typeof(double?), typeof(TabViewControl), new PropertyMetadata(null));
        public double? BedWidth { get { return (double?)GetValue(BedWidthProperty); } set { SetValue(BedWidthProperty, value); } }

        public static readonly DependencyProperty BrickBrushProperty = DependencyProperty.Register(nameof(BrickBrush), typeof(Brush), typeof(TabViewControl), new PropertyMetadata("#FFFFFF".ToBrush()));
        public Brush BrickBrush
        {
            get { return (Brush)GetValue(BrickBrushProperty); }
            set { SetValue(BrickBrushProperty, value); }
        }

        public static readonly DependencyProperty BrickOpacityProperty = DependencyProperty.Register(nameof(BrickOpacity), typeof(double), typeof(TabViewControl), new PropertyMetadata(1d));
        public double BrickOpacity
        {
            get { return (double)GetValue(BrickOpacityProperty); }
            set { SetValue(BrickOpacityProperty, value); }
        }

        public static readonly DependencyProperty BrickCornerRadiusProperty = DependencyProperty.Register(nameof(BrickCornerRadius), typeof(CornerRadius), typeof(TabViewControl), new PropertyMetadata(new CornerRadius(12)));
        public CornerRadius BrickCornerRadius
        {
            get { return (CornerRadius)GetValue(BrickCornerRadiusProperty); }
            set { SetValue(BrickCornerRadiusProperty, value); }
        }
        public static readonly DependencyProperty BedCornerRadiusProperty = DependencyProperty.Register(nameof(BedCornerRadius), typeof(CornerRadius), typeof(TabViewControl), new PropertyMetadata(new CornerRadius(0)));
        public CornerRadius BedCornerRadius
        {
            get { return (CornerRadius)GetValue(BedCornerRadiusProperty); }
            set { SetValue(BedCornerRadiusProperty, value); }
        }

        public static readonly DependencyProperty BrickMarginProperty = DependencyProperty.Register(nameof(BrickMargin), typeof(Thickness), typeof(TabViewControl), new PropertyMetadata(new Thickness(0)));
        public Thickness BrickMargin
        {
            get { return (Thickness)GetValue(BrickMarginProperty); }
            set { SetValue(BrickMarginProperty, value); }
        }

        public static readonly DependencyProperty BedMarginProperty = DependencyProperty.Register(nameof(BedMargin), typeof(Thickness), typeof(TabViewControl), new PropertyMetadata(new Thickness(0)));
        public Thickness BedMargin
        {
            get { return (Thickness)GetValue(BedMarginProperty); }
            set { SetValue(BedMarginProperty, value); }
        }


        public static readonly DependencyProperty BedPaddingProperty = DependencyProperty.Register(nameof(BedPadding), typeof(Thickness), typeof(TabViewControl), new PropertyMetadata(new Thickness(0)));
        public Thickness BedPadding
        {
            get { return (Thickness)GetValue(BedPaddingProperty); }
            set { SetValue(BedPaddingProperty, value); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public static readonly DependencyProperty BedBrushProperty = DependencyProperty.Register(nameof(BedBrush), typeof(Brush), typeof(TabViewControl), new PropertyMetadata("#FFFFFF".ToBrush()));
        public Brush BedBrush
        {
            get { return (Brush)GetValue(BedBrushProperty); }
            set { SetValue(BedBrushProperty, value); }
        }


        public ObservableCollection<TabViewItem> Items { get { return _items; } }

        private ObservableCollection<TabViewItem> _items = new ObservableCollection<TabViewItem>();

        public TabViewItem CurrentItem { get; set; }

        private bool _horizontal { get => this.BarPosition?.ToUpper() is "LEFT" or "RIGHT"; }

        public bool IsIOS { get { return false; } }

        public double BarWidth
        {
            get { return this.root.ActualWidth; }
        }

        static object _locker = new object();

        public TabViewControl()
        {
            InitializeComponent();

            Loaded += TabViewControl_Loaded;
        }

        void TabViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            Loaded -= TabViewControl_Loaded;
            this.sb.Completed += Sb_Completed;
            this.sb2.Completed += Sb_Completed;

        }


        public void Apply()
        {
            lock (_locker)
            {
                this.root.Visibility = Visibility.Collapsed;
                if (Items.IsNotEmptyItems())
                {
                    if (!this.UseNative || !this.IsIOS)
                    {
                        if (_horizontal)
                            this.root.RowDefinitions.Clear();
                        else
                            this.root.ColumnDefinitions.Clear();

                        foreach (var v in root.Children.OfType<FrameworkElement>().ToList())
                        {
                            if (v.Tag?.ToString() != "Internal")
                            {
                                if (v is TabViewItemControl old)
                                    old.ChildContent = null;
                                root.Children.Remove(v);
                            }
                        }


                        var index = 0;
                        foreach (TabViewItem v in Items.OrderBy(c => c.Priority))
                        {
                            v.Index = index++;
                            if (_horizontal)
                            {
                                this.root.RowSpacing = 16;
                                this.root.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) });
                            }
                            else
                            {
                                this.root.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                            }
                            TabViewItemControl c = new TabViewItemControl(v);
                            c.ChildContent = v?.Content ?? v?.Translate();

                            c.Clicked += Btn_Clicked;
                            root.Children.Add(c);

                            if (_horizontal)
                            {
                                Grid.SetRow(c, v.Index);
                            }
                            else
                            {
                                Grid.SetColumn(c, v.Index);
                            }
                        }

                    }
                    if (!this.HideBar)
                        this.root.Visibility = Visibility.Visible;
                }
            }

        }
        public UIElement CurrentBody
        {
            get
            {
                var body = this.body.Children;
                if (body == null) return null;
                return body.FirstOrDefault() as UIElement;
            }
        }

        void Btn_Clicked(object sender, object e)
        {
            if (sender is TabViewItem tabViewItem)
            {

                SelectItem(tabViewItem);

            }
        }

        public void SelectItem(TabViewItem newTabItem)
        {

            this.CurrentItem = newTabItem;

            double? width = null;
            if (this.AnimationType == 0)
            {
                if (this.BedWidth.HasValue)
                    width = this.BedWidth.Value / this.Items.Count;
                if (!width.HasValue)
                    width = this.brickBorder.ActualWidth + this.BrickMargin.Right + this.BrickMargin.Left;

                if (this.Items.Count > 0)
                {
                    endx.Value = width.Value * (CurrentItem?.Index ?? 0);
                    sb.Begin();
                }
            }
            if (this.AnimationType == 1)
            {
                this.sb2.Begin();
                if (_horizontal)
                    Grid.SetRow(brickBorder, newTabItem.Index);
                else
                    Grid.SetColumn(brickBorder, newTabItem.Index);
            }

            if (this.AnimationType == 2)
            {

                this.body.Children.Clear();
                this.body.Children.Add(CurrentItem.BodyContent);

                foreach (TabViewItem x in Items)
                {
                    if (x.Content is ISelectable sel)
                    {
                        sel.UpdateSelectionStatus(this.CurrentItem == x);
                    }
                }

                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.CurrentItem)));

                if (_horizontal)
                    Grid.SetRow(brickBorder, this.CurrentItem.Index);
                else
                    Grid.SetColumn(brickBorder, this.CurrentItem.Index);
            }
        }

        private void Sb_Completed(object sender, object e)
        {
            startx.Value = endx.Value;

            this.body.Children.Clear();
            this.body.Children.Add(CurrentItem.BodyContent);

            foreach (TabViewItem x in Items)
            {
                if (x.Content is ISelectable sel)
                {
                    sel.UpdateSelectionStatus(this.CurrentItem == x);
                }
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.CurrentItem)));

        }
    }


}
