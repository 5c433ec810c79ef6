namespace ParallaxGalleryControl
{
	public sealed partial class GenericJSON2Control : global::Windows.UI.Xaml.Controls.UserControl, global::System.ComponentModel.INotifyPropertyChanged, global::ParallaxGalleryControl.JSONViewUpdater
	{
		private sealed partial class ElementBindings
		{
			internal void SetUpButton3(global::Windows.UI.Xaml.Controls.ContentControl contentControl)
			{
				var contentBinding = new global::Windows.UI.Xaml.Data.Binding
				{
					Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
					Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), global::ParallaxGalleryControl.GlobalStaticResources.__ParseContext_),
					ConverterParameter = "JObjectConverter_Button3"
				};
				var contentHandler = _contentItemBindingHandler ?? (_contentItemBindingHandler = new global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApplyHandler(ApplyContentItemBinding));
				contentControl.SetBinding(global::Windows.UI.Xaml.Controls.ContentControl.ContentProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(contentBinding, contentHandler));

				var visibilityBinding = new global::Windows.UI.Xaml.Data.Binding
				{
					Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
					Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), global::ParallaxGalleryControl.GlobalStaticResources.__ParseContext_),
					ConverterParameter = "JObjectVConverter_Button3"
				};
				var visibilityHandler = _visibilityItemBindingHandler ?? (_visibilityItemBindingHandler = new global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApplyHandler(ApplyVisibilityItemBinding));
				contentControl.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(visibilityBinding, visibilityHandler));

				Owner._component_29 = contentControl;
				contentControl.CreationComplete();
			}

			internal global::Windows.UI.Xaml.Data.Binding ApplyContentItemBinding(global::Windows.UI.Xaml.Data.Binding binding)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(binding, Owner, context =>
				{
					var control = context as GenericJSON2Control;
					return control == null ? null : control.Item;
				}, null, new[] { "Item" });
			}

			internal global::Windows.UI.Xaml.Data.Binding ApplyVisibilityItemBinding(global::Windows.UI.Xaml.Data.Binding binding)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(binding, Owner, context =>
				{
					var control = context as GenericJSON2Control;
					return control == null ? null : control.Item;
				}, null, new[] { "Item" });
			}

			internal void SetUpRootBorder(global::Windows.UI.Xaml.Controls.Border border)
			{
				var thicknessBinding = new global::Windows.UI.Xaml.Data.Binding
				{
					Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
					Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), global::ParallaxGalleryControl.GlobalStaticResources.__ParseContext_),
					ConverterParameter = "BoolToThicknessConverter_3-0"
				};
				var thicknessHandler = _borderThicknessDebugBindingHandler ?? (_borderThicknessDebugBindingHandler = new global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApplyHandler(ApplyBorderThicknessDebugBinding));
				border.SetBinding(global::Windows.UI.Xaml.Controls.Border.BorderThicknessProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(thicknessBinding, thicknessHandler));

				Owner._component_30 = border;
				border.CreationComplete();
			}

			internal global::Windows.UI.Xaml.Data.Binding ApplyBorderThicknessDebugBinding(global::Windows.UI.Xaml.Data.Binding binding)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(binding, Owner, context =>
				{
					var control = context as GenericJSON2Control;
					return control == null ? null : (object)control.Debug;
				}, null, new[] { "Debug" });
			}

			internal void OnLoading(global::Windows.UI.Xaml.FrameworkElement sender, object args)
			{
				Owner.Bindings.Update();
				Owner.Bindings.UpdateResources();
			}
		}

		private interface IGenericJSON2Control_Bindings
		{
			void Initialize();
			void Update();
			void UpdateResources();
			void StopTracking();
		}
	}
}
