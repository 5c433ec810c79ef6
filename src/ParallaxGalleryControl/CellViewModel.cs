/*
 * Exposes one settings item's values for binding and writes user changes back to storage. IsOn
 * reads a ToggleSwitch value from the edit group's runtime settings when they exist, otherwise
 * from the default settings accessor, and writes back to the same place. The combo box and slider
 * handlers always write through the accessor.
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;using dalnefen.Toolkit14;

namespace ParallaxGalleryControl
{
	public class CellViewModel : ViewModelBase
	{
		public CellViewModel()
		{
			UseLocalDispather = true;
		}
		public bool IsOn
		{
			get
			{
				if (_item.Type == "ToggleSwitch")
				{
					if (SettingsViewController.EditGroup?.RuntimeSettings is { } runtimeSettings)
					{
						// A parsable runtime value wins; otherwise the item's DefaultValue is
						// used, and if neither parses the getter falls through to false.
						if (runtimeSettings.TryGetValue(_item.Key, out var valStr) &&
							bool.TryParse(valStr, out var ret))
						{
							return ret;
						}

						if (_item.DefaultValue.IsNotEmptyItems() &&
							bool.TryParse(_item.DefaultValue,out var retDefaultV))
						{
							return retDefaultV;
						}
					}
					else
					{
						//没有运行时配置，直接访问默认配置访问接口
						if (Initializer.CurrentOption.DefaultSettingsAccessor is { } accessor)
						{
							if (_item.DefaultValue.IsNotEmptyItems() &&
							    bool.TryParse(_item.DefaultValue, out var d))
							{
								return accessor.GetBool(_item.Key, d);
							}

							return accessor.GetBool(_item.Key, false);
						}
					}
				}
				return false;
			}
			set
			{
				// The setter stores the bool's text form, which the getter's bool.TryParse reads
				// back.
				if (SettingsViewController.EditGroup?.RuntimeSettings is { } runtimeSettings)
				{
					runtimeSettings[_item.Key] = value.ToString();
				}
				else
				{
					if (Initializer.CurrentOption.DefaultSettingsAccessor is { } accessor)
					{
						accessor.SetValue(_item.Key, value.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Must be set before any member is used; IsOn and the handlers dereference it without a
		/// null check.
		/// </summary>
		public dalnefen.Toolkit14.SetttingsGroup.Item _item
		{
			get;
			set;
		}
		/// <summary>
		/// Looks up the Values entry keyed "MaxValue" and parses its DefaultValue, falling back to
		/// 100 when the entry is missing or unparsable; MinValue does the same with a fallback of
		/// 0.
		/// </summary>
		public double MaxValue => (_item?.Values?.FirstOrDefault(c => c.Key == "MaxValue")
			?.DefaultValue ?? "100").AsDouble() ?? 100;
		public double MinValue => (_item?.Values?.FirstOrDefault(c => c.Key == "MinValue")
			?.DefaultValue ?? "0").AsDouble() ?? 0;
		
		public  void ComboBox_SelectionChanged(object sender,
			Windows.UI.Xaml.Controls.SelectionChangedEventArgs e)
		{
			// The Key of the selected item is stored, not its display text.
			if (e.AddedItems?.FirstOrDefault() is SetttingsGroup.Item {} g)
			{
				if (Initializer.CurrentOption.DefaultSettingsAccessor is { } accessor)
				{
					accessor.SetValue(_item.Key, g.Key);
				}
			}
		}

		public void Slider_ValueChanged(object sender,
			Windows.UI.Xaml.Controls.Primitives.RangeBaseValueChangedEventArgs e)
		{
			var newValue = e.NewValue;
			if (Initializer.CurrentOption.DefaultSettingsAccessor is { } accessor)
			{
				accessor.SetValue(_item.Key, newValue.ToString());
			}
		}
	}
}
