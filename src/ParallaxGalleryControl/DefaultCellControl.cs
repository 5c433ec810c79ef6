/*
 * Builds the cell control for one settings item and handles its look and taps. The constructor
 * stores the item in a CellViewModel, builds the markup and passes the new control to the optional
 * UIElementPassthrough hook. When the control loads, the item's iOS TextColor string is applied to
 * the text foreground. A tap runs the configured native handler only for NativeHandler items
 * marked as fake buttons. The handler's result can then close the pane or open a new page in the
 * parent SettingsUINavigationController.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Uno.UI;
using dalnefen.Toolkit14;
using static dalnefen.Toolkit14.SetttingsGroup;

namespace ParallaxGalleryControl
{
	/// <summary>
	/// 默认的Cell控件
	/// </summary>
	public sealed partial class DefaultCellControl : Windows.UI.Xaml.Controls.UserControl, INotifyPropertyChangedSystem, INotifyPropertyChanged, ICellUserControl
	{
		/// <summary>
		/// 获取原始的Cell数据
		/// </summary>
		public dalnefen.Toolkit14.SetttingsGroup.Item CellItem => VM._item;

		/// <summary>
		/// VM
		/// </summary>
		public CellViewModel VM;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// 构建<see cref="DefaultCellControl"/>
		/// </summary>
		public DefaultCellControl(dalnefen.Toolkit14.SetttingsGroup.Item item)
		{
			// CellItem reads VM._item, so VM has to exist before anything uses the control.
			VM = new CellViewModel();
			VM._item = item;
			this.InitializeComponent();
			// If no passthrough hook is configured, the null-conditional call does nothing.
			Initializer.CurrentOption.UIElementPassthrough?.Invoke("UserControlCell", this, new dalnefen.Toolkit14.SetttingsGroupEventArgs
				{
					UISource = this,
					SelectedItem = item
				});
			this.Loaded += DefaultCellControl_Loaded;
			this.Tapped += DefaultCellControl_Tapped;
		}

		/// <summary>
		/// Tap
		/// </summary>
		private async void DefaultCellControl_Tapped(object sender, TappedRoutedEventArgs e)
		{
			// Only NativeHandler items whose FakeButton is exactly "True" react to a tap; every
			// other item leaves the tap unhandled.
			if (VM._item.Type == "NativeHandler")
			{
				if (VM._item.Extension?.iOS?.FakeButton == "True")
				{
					// Handled is set before the await, so the tap stops routing whatever the
					// handler returns.
					e.Handled = true;

					var handlerTask =
						Initializer.CurrentOption.NativeHandlerExecutor?.Invoke(VM._item.DefaultValue,
							new SetttingsGroupEventArgs
							{
								UISource = this,
								Group = SettingsViewController.EditGroup,
								SelectedItem = VM._item,
								RuntimeSettings = SettingsViewController.EditGroup?.RuntimeSettings,
								Indicator = UIHelper.FindParent<SettingsUINavigationController>(this)?.GetIndicator
							});

					// If the executor is missing or returns no task, the tap does nothing more.
					if (handlerTask != null)
					{
						var handlerResult = await handlerTask;

						if (handlerResult != null)
						{
							// DismissViewController wins over NewPage. Closing is asked for by
							// calling the same executor with a ClosePane item, and that call is
							// not awaited.
							if (handlerResult.DismissViewController)
							{
								Initializer.CurrentOption.NativeHandlerExecutor?.Invoke("ClosePane",
									new SetttingsGroupEventArgs
									{
										UISource = UIHelper.FindParent<SettingsUINavigationController>(this),
										SelectedItem = new Item
										{
											Type = "NativeHandler",
											DefaultValue = "ClosePane"
										}
									});
							}
							else if (handlerResult.NewPage != null)
							{
								// If no parent navigation controller is found, navigation is
								// skipped.
								var nav = UIHelper.FindParent<SettingsUINavigationController>(this);

								nav?.NavToGroup(handlerResult.NewPage);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Load
		/// </summary>
		private void DefaultCellControl_Loaded(object sender, RoutedEventArgs e)
		{
			var item = VM._item;
			if (item != null)
			{
				var textColor = item.Extension?.iOS?.TextColor;
				if (textColor != null && textColor.IsNotEmptyItems())
				{
					// The colour is read as R_G_B_A fractions, with alpha taken from index 3. For
					// example, "1_0.5_0_1" gives A=255, R=255, G=127 (127.5 truncated) and B=0.
					// Fewer than four parts leave the foreground unchanged.
					var color = textColor.Split('_');
					if (color != null && color.Length >= 4)
						text.Foreground = new Windows.UI.Xaml.Media
							.SolidColorBrush(Windows.UI.Color.FromArgb((byte)(double.Parse(color[3], CultureInfo.InvariantCulture) * 255), (byte)(double.Parse(color[0], CultureInfo.InvariantCulture) * 255),
								(byte)(double.Parse(color[1], CultureInfo.InvariantCulture) * 255), (byte)(double.Parse(color[2], CultureInfo.InvariantCulture) * 255)));
				}
			}
		}
	}
}
