/*
 * Holds the data for one tab: its position, priority, key, display name, content or body element,
 * and a page type with a function that supplies its parameter.
 */
using System;
using dalnefen.Toolkit14;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace ParallaxGalleryControl
{
	public class TabViewItem : ITranslatable
	{
		/// <summary>
		/// Only code in this assembly can set Index, while outside code can only read it.
		/// </summary>
		public int Index { get; internal set; }
		public int Priority { get; set; }

		public string Key { get; set; }

		public string DisplayName { get; set; }

		public object? Content { get; set; }

		public UIElement? BodyContent { get; set; }

		public Type? PageType { get; set; }

		public Func<object>? PageParameter { get; set; }
	}
}
