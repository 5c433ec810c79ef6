/*
 * Hosts one button-style settings cell and forwards its clicks to the toolkit's native handler
 * executor. The constructor stores the item and offers the control to the UIElementPassthrough
 * hook. The Loaded handler does the same for the text element, then tints its background from the
 * item's iOS TextColor. Button_Click runs the handler named by the item's DefaultValue, awaits the
 * result, then closes the pane, navigates, or chains to a follow-up handler.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using dalnefen.Toolkit14;
using Windows.UI.Xaml;
#pragma warning disable 1591

namespace ParallaxGalleryControl
{
	public sealed partial class ButtonCellControl : global::Windows.UI.Xaml.Controls.UserControl,
		ICellUserControl
	{
		/// <summary>
		/// The settings item this cell was built for; it is set once in the constructor and used by
		/// every handler below.
		/// </summary>
		private readonly global::dalnefen.Toolkit14.SetttingsGroup.Item _item;

		public global::dalnefen.Toolkit14.SetttingsGroup.Item CellItem 
		{
			get { return _item; }
		}

		public ButtonCellControl(global::dalnefen.Toolkit14.SetttingsGroup.Item item)
		{
			this.InitializeComponent();
			_item = item;

			// The passthrough hook is optional, so the null-conditional call skips it when no hook
			// is configured.
			Initializer.CurrentOption.UIElementPassthrough?.Invoke(
				"UserControlCell",
				this,
				new global::dalnefen.Toolkit14.SetttingsGroupEventArgs
				{
					UISource = this,
					SelectedItem = _item
				});

			// The text element is offered to the hook only once the control has loaded.
			base.Loaded += ButtonCellControl_Loaded;
		}

		private void ButtonCellControl_Loaded(object sender, RoutedEventArgs e)
		{
			Initializer.CurrentOption.UIElementPassthrough?.Invoke(
				"ButtonCellControl_Button",
				text,
				new global::dalnefen.Toolkit14.SetttingsGroupEventArgs
				{
					UISource = this,
					SelectedItem = _item
				});

			if (_item is { Extension: { iOS: { } ios }})
			{
				if (ios.TextColor is {} strColor && strColor.IsNotEmptyItems())
				{
					// TextColor is read as underscore-separated fractions in the order red, green,
					// blue, alpha, each scaled by 255 and truncated; at least four parts are
					// required.
					var strArray = strColor.Split('_');
					if (strArray is { Length: >= 4 })
					{
						var b = (byte)(double.Parse(strArray[2], CultureInfo.InvariantCulture) * 255);
						// A full blue component leaves the background untouched.
						if (b == 255)
						{
							return;
						}
						var r = (byte)(double.Parse(strArray[0], CultureInfo.InvariantCulture) * 255);
						// For example "0.5_0.5_0.5_1" gives r = g = b = 127 and alpha 255; a full
						// red component uses the fixed brush below instead.
						if (r == 255)
						{
							text.Background =
								new Windows.UI.Xaml.Media.SolidColorBrush(
									Windows.UI.Color.FromArgb(200, 134, 27,45)); 

						}
						else
						{
							text.Background =
								new Windows.UI.Xaml.Media.SolidColorBrush(
									Windows.UI.Color.FromArgb(
										(byte)(double.Parse(strArray[3], CultureInfo.InvariantCulture) * 255),
										r,
										(byte)(double.Parse(strArray[1], CultureInfo.InvariantCulture)*255),
										b)); 
						}
					
					}
				}
			}
		}

		private async void Button_Click(object sender, RoutedEventArgs e)
		{
			// The item's DefaultValue names the handler to run; the event args carry the edit
			// group, its runtime settings and the parent navigation controller's indicator.
			var res = Initializer.CurrentOption.NativeHandlerExecutor?.Invoke(_item.DefaultValue,
				new global::dalnefen.Toolkit14.SetttingsGroupEventArgs
				{
					UISource = this,
					Group = SettingsViewController.EditGroup,
					SelectedItem = this._item,
					RuntimeSettings = SettingsViewController.EditGroup?.RuntimeSettings,
					Indicator = this.FindParent<SettingsUINavigationController>()?.GetIndicator
				});
			if (res != null)
			{
				var result = await res;
				// Dismissal takes priority over navigation; the follow-up check below runs in
				// either case.
				if (result is { DismissViewController: true })
				{
					_ = Initializer.CurrentOption.NativeHandlerExecutor?.Invoke("ClosePane",
						new global::dalnefen.Toolkit14.SetttingsGroupEventArgs
						{
							UISource = this.FindParent<SettingsUINavigationController>(),
							SelectedItem = new global::dalnefen.Toolkit14.SetttingsGroup.Item
							{
								Type = "NativeHandler",
								DefaultValue = "ClosePane"
							}
						});
				}
				else if (result?.NewPage != null)
				{
					this.FindParent<SettingsUINavigationController>()?.NavToGroup(result.NewPage);
				}
				// A result item of type NativeHandler triggers another handler, named by that
				// item's DefaultValue.
				if (result != null && result.Item?.Type == "NativeHandler")
				{
					_ = Initializer.CurrentOption.NativeHandlerExecutor?.Invoke(result.Item.DefaultValue,
						new global::dalnefen.Toolkit14.SetttingsGroupEventArgs
						{
							UISource = this.FindParent<SettingsUINavigationController>(),
							SelectedItem = new global::dalnefen.Toolkit14.SetttingsGroup.Item
							{
								Type = "NativeHandler",
								DefaultValue = result.Item.DefaultValue
							}
						});
				}
			}
		}
	}
}
