/*
 * Sets up parts of a user control's grid layout: one grid is stored and named as the placeholder,
 * a title and a progress bar get item bindings from CreateItemBinding, and a side panel and a
 * scroll viewer get their grid columns and scroll settings.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;

namespace ParallaxGalleryControl
{
	public sealed partial class GenericJSON2Control : Windows.UI.Xaml.Controls.UserControl, System.ComponentModel.INotifyPropertyChanged, JSONViewUpdater
	{
		private Grid placeholder;

		public GenericJSON2Control(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Looked up in the application resources on each access rather than cached.
		/// </summary>
		private static IValueConverter FuncConverter => (IValueConverter)Application.Current.Resources["FuncConverter"];

		private void SetUpPlaceholder(Grid grid)
		{
			grid.Name = "placeholder";
			placeholder = grid;
		}

		private void SetUpTitle(TextBlock title)
		{
			title.SetBinding(TextBlock.TextProperty, CreateItemBinding("JObjectConverter_Title"));
		}

		private void SetUpProgress(ProgressBar progress)
		{
			// Visibility and value read the same percentage field through two different converter
			// keys.
			progress.SetBinding(UIElement.VisibilityProperty, CreateItemBinding("JObjectDoubleVConverter_PercentageDouble"));
			progress.SetBinding(RangeBase.ValueProperty, CreateItemBinding("JObjectDoubleConverter_PercentageDouble"));
		}

		private void SetUpSidePanel(StackPanel panel)
		{
			Grid.SetColumn(panel, 1);
		}

		private void SetUpScrollViewer(ScrollViewer viewer)
		{
			// Spans both columns, so it shares column 1 with the side panel; scrolling is
			// horizontal only, with both bars hidden.
			Grid.SetColumnSpan(viewer, 2);
			ScrollViewer.SetHorizontalScrollBarVisibility(viewer, ScrollBarVisibility.Hidden);
			ScrollViewer.SetHorizontalScrollMode(viewer, ScrollMode.Auto);
			ScrollViewer.SetVerticalScrollBarVisibility(viewer, ScrollBarVisibility.Hidden);
			ScrollViewer.SetVerticalScrollMode(viewer, ScrollMode.Disabled);
		}
	}
}
