/*
 * Implements a navigation bar in which a highlight element named brick slides beneath the button
 * of the selected MenuItem in list. Selection clears the Selected flag on the first previously
 * selected item and sets it on the new one, calling Update on each. The brick's target x is the
 * button's offset relative to controlRoot. When animation is requested, sb and sb2 start together,
 * and SelectionChanged is raised only when sb2 completes. Resizing re-places the brick without
 * animation, or picks an initial button once list has a width. GoLeft and GoRight step through
 * Items with wrap-around.
 */
using dalnefen.Toolkit14;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;

namespace ParallaxGalleryControl
{


    public sealed partial class NavigationCapsule : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The control whose DataContext is the selected MenuItem. It stays null until the first
        /// selection and is the anchor used to re-place the brick on resize.
        /// </summary>
        ContentControl CurrentSelected;
        /// <summary>
        /// The change callback only raises PropertyChanged for Items. It does not subscribe to
        /// changes inside the collection.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register("Items", typeof(ObservableCollection<MenuItem>), typeof(NavigationCapsule), new PropertyMetadata(null, (a, b) =>
        {
            if (a is NavigationCapsule c)
            {
                c.RaiseItemsChanged();
            }
        }));
        public void RaiseItemsChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Items)));
        }

        public ObservableCollection<MenuItem> Items
        {
            set { SetValue(ItemsProperty, value); }
            get { return ((ObservableCollection<MenuItem>)GetValue(ItemsProperty)); }
        }

        public event TypedEventHandler<NavigationCapsule, MenuItem> SelectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only ever grows: it holds the tallest ActualHeight among the controls selected so far,
        /// so the brick never shrinks in height.
        /// </summary>
        double _maxHeight;
        public NavigationCapsule()
        {
            this.InitializeComponent();
            this.SizeChanged += NavigationCapsule_SizeChanged;
            list.SizeChanged += List_SizeChanged;
            var c = Initializer.CurrentOption?.BrushRequester?.Invoke("NavigationCapsuleBackground");
            if (c != null)
            {
                this.border1.Background = c;
            }
            // Only the NavigationCapsuleBackground key with a non-null brush replaces the border
            // background.
            Initializer.CurrentOption.BrushChanged += (a, b) =>
            {
                if (a == "NavigationCapsuleBackground" && b != null)
                {
                    this.border1.Background = b;
                }
            };
            sb2.Completed += Sb2_Completed;
        }

        private void List_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A width of 0 means list is not laid out yet. For example, a list of 300 by 50 gives
            // a border of 333 by 40.
            if (e.NewSize.Width > 0)
            {
                this.border1.Width = e.NewSize.Width * 1.11;
                this.border1.Height = e.NewSize.Height * 0.8;
                InitSelection();
            }
        }

        private void InitSelection()
        {
            try
            {
                // Runs only once list has rendered and nothing is selected yet. Any exception is
                // ignored, which leaves the selection unset.
                if (list.RenderSize.Width > 0 && CurrentSelected == null)
                {
                    var a = ExtInternal.FindVisualChild<Button>(list);
                    if (a != null)
                    {
                        SelectMenuItem(a, true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void NavigationCapsule_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The selected control's offset relative to controlRoot changes with size, so the
            // brick jumps to it without animation.
            if (CurrentSelected != null)
            {
                SelectMenuItem(CurrentSelected, false);
            }
            else
            {
                InitSelection();
            }
        }

        private void Capsule_Click(object sender, RoutedEventArgs e)
        {
            if (sender is ContentControl a)
            {
                SelectMenuItem(a);
            }
        }

        public void GoLeft()
        {
            var c = CurrentItem;
            if (c != null)
            {
                var x = Items.IndexOf(c);
                x--;
                // Wraps backwards: from index 0 the value becomes -1, which maps to the last item.
                if (x == -1)
                {
                    x = Items.Count - 1;
                }
                SelectItemAtIndex(x);
            }
        }

        MenuItem CurrentItem
        {
            get
            {
                var cm = CurrentSelected?.DataContext as MenuItem;
                // With nothing selected, the DataContext of the Button that FindVisualChild
                // returns from list is used instead.
                if (cm == null)
                {
                    cm = ExtInternal.FindVisualChild<Button>(list)?.DataContext as MenuItem;
                }
                return cm;
            }
        }

        void SelectItemAtIndex(int index)
        {
            var item = list.ContainerFromIndex(index);
            // ContainerFromIndex gives null when no container exists for that index, and then
            // nothing is selected.
            if (item != null)
            {
                var uie = ExtInternal.FindVisualChild<Button>(item);
                if (uie != null)
                {
                    SelectMenuItem(uie);
                }
            }
        }

        public void GoRight()
        {
            var c = CurrentItem;
            if (c != null)
            {
                var x = Items.IndexOf(c);
                x++;
                // Wraps forwards: with 4 items, index 3 becomes 4, which maps to 0.
                if (x >= Items.Count)
                {
                    x = 0;
                }
                SelectItemAtIndex(x);
            }
        }

        void SelectMenuItem(ContentControl uie, bool animation = true)
        {
            var a = uie.DataContext as MenuItem;
            MatrixTransform v;
            if (a != null)
            {
                var m = Items.FirstOrDefault(c => c.Selected);
                if (m != null)
                {
                    m.Selected = false;
                    m.Update();
                }
                // CurrentSelected changes only when the DataContext is a MenuItem, but the brick
                // below moves in every case.
                CurrentSelected = uie;
                a.Selected = true;
                a.Update();
            }
            v = uie.TransformToVisual(this.controlRoot) as MatrixTransform;
            if (animation)
            {
                this.startx.Value = this.brickTransform.TranslateX;
                // Animates from the brick's current TranslateX to the control's x offset within
                // controlRoot.
                this.endx.Value = v.Matrix.OffsetX;
                this.sb.Begin();
                this.sb2.Begin();
            }
            else
            {
                this.brickTransform.TranslateX = v.Matrix.OffsetX;
            }
            _maxHeight = Math.Max(uie.ActualHeight, _maxHeight);
            // The brick takes the selected control's width and the tallest height seen so far.
            this.brick.Width = uie.ActualWidth;
            this.brick.Height = _maxHeight;
        }

        private void Sb2_Completed(object sender, object e)
        {
            // Reads CurrentSelected when sb2 finishes, so the event reports whatever is selected
            // at that moment.
            var m = CurrentSelected?.DataContext as MenuItem;
            if (m != null)
            {
                SelectionChanged?.Invoke(this, m);
            }
        }
    }
}
