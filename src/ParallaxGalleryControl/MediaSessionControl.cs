/*
 * Shows one record parsed from a JSON string as a card: a slot for an externally supplied element,
 * a bold title, two progress bars, a bits bar, a text line and a row of coloured chips.
 * Update(string) replaces Item and raises PropertyChanged. Each bound element reads Item through
 * FuncConverter, and the ConverterParameter picks the conversion. InitializeComponent builds the
 * tree and keeps each bound element in a holder. On Loading, the bindings object re-applies every
 * binding. Loaded asks Initializer.CurrentOption for an element to put in the placeholder grid.
 */
using System;

namespace ParallaxGalleryControl
{
	[JSONView(UIHint = "MediaSessionControl")]
	public sealed class MediaSessionControl :
		global::Windows.UI.Xaml.Controls.UserControl,
		global::System.INotifyPropertyChangedSystem,
		global::System.ComponentModel.INotifyPropertyChanged

		,JSONViewUpdater
	{
		/// <summary>
		/// Contract for the bindings object that InitializeComponent creates; in the implementation
		/// below, only Update and UpdateResources do any work.
		/// </summary>
		interface IMediaSessionControl_Bindings
		{
			void Initialize();
			void Update();
			void UpdateResources();
			void StopTracking();
		}

		#pragma warning disable 109 // new keyword not required
		/// <summary>
		/// Declared with new, so it hides any inherited PropertyChanged. Only this event is raised
		/// by the Update overloads, and the bindings name "Item" or "Debug" as their watched paths.
		/// </summary>
		public new event global::System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;
		#pragma warning restore 109

		private global::Newtonsoft.Json.Linq.JObject? _item;
		public global::Newtonsoft.Json.Linq.JObject? Item
		{
			get => _item;
		}

		public static bool UseBlocksStatic = false;

		/// <summary>
		/// Copied from UseBlocksStatic when each instance is built, so later changes to the static
		/// field do not reach controls that already exist.
		/// </summary>
		public bool UseBlocks = UseBlocksStatic;

		/// <summary>
		/// Assigned at the end of InitializeComponent; the Loading handler uses it, so it must be
		/// set before the control loads.
		/// </summary>
		IMediaSessionControl_Bindings Bindings;

		/// <summary>
		/// The placeholder grid is held through an ElementNameSubject and not a plain field;
		/// InitializeComponent assigns it after registering the name "placeholder" in the control's
		/// NameScope.
		/// </summary>
		private  global::Windows.UI.Xaml.Data.ElementNameSubject _placeholderSubject = new global::Windows.UI.Xaml.Data.ElementNameSubject();
		private  global::Windows.UI.Xaml.Controls.Grid placeholder
		{
			get { return (global::Windows.UI.Xaml.Controls.Grid)_placeholderSubject.ElementInstance; }
			set { _placeholderSubject.ElementInstance = value; }
		}
		private  global::Windows.UI.Xaml.Controls.TextBlock _component_0
		{
			get { return (global::Windows.UI.Xaml.Controls.TextBlock)_component_0_Holder.Instance; }
			set { _component_0_Holder.Instance = value; }
		}
		private  global::Windows.UI.Xaml.Controls.ProgressBar _component_1
		{
			get { return (global::Windows.UI.Xaml.Controls.ProgressBar)_component_1_Holder.Instance; }
			set { _component_1_Holder.Instance = value; }
		}
		private  global::Windows.UI.Xaml.Controls.ProgressBar _component_2
		{
			get { return (global::Windows.UI.Xaml.Controls.ProgressBar)_component_2_Holder.Instance; }
			set { _component_2_Holder.Instance = value; }
		}
		private  global::ParallaxGalleryControl.ProgressBarBits _component_3
		{
			get { return (global::ParallaxGalleryControl.ProgressBarBits)_component_3_Holder.Instance; }
			set { _component_3_Holder.Instance = value; }
		}
		private  global::Windows.UI.Xaml.Controls.TextBlock _component_4
		{
			get { return (global::Windows.UI.Xaml.Controls.TextBlock)_component_4_Holder.Instance; }
			set { _component_4_Holder.Instance = value; }
		}
		private  global::Windows.UI.Xaml.Controls.TextBlock _component_5
		{
			get { return (global::Windows.UI.Xaml.Controls.TextBlock)_component_5_Holder.Instance; }
			set { _component_5_Holder.Instance = value; }
		}
		private  global::Windows.UI.Xaml.Controls.Border _component_6
		{
			get { return (global::Windows.UI.Xaml.Controls.Border)_component_6_Holder.Instance; }
			set { _component_6_Holder.Instance = value; }
		}
		private  global::Windows.UI.Xaml.Controls.TextBlock _component_7
		{
			get { return (global::Windows.UI.Xaml.Controls.TextBlock)_component_7_Holder.Instance; }
			set { _component_7_Holder.Instance = value; }
		}
		private  global::Windows.UI.Xaml.Controls.Border _component_8
		{
			get { return (global::Windows.UI.Xaml.Controls.Border)_component_8_Holder.Instance; }
			set { _component_8_Holder.Instance = value; }
		}
		private  global::Windows.UI.Xaml.Controls.TextBlock _component_9
		{
			get { return (global::Windows.UI.Xaml.Controls.TextBlock)_component_9_Holder.Instance; }
			set { _component_9_Holder.Instance = value; }
		}
		private  global::Windows.UI.Xaml.Controls.Border _component_10
		{
			get { return (global::Windows.UI.Xaml.Controls.Border)_component_10_Holder.Instance; }
			set { _component_10_Holder.Instance = value; }
		}
		private  global::Windows.UI.Xaml.Controls.TextBlock _component_11
		{
			get { return (global::Windows.UI.Xaml.Controls.TextBlock)_component_11_Holder.Instance; }
			set { _component_11_Holder.Instance = value; }
		}
		private  global::Windows.UI.Xaml.Controls.Border _component_12
		{
			get { return (global::Windows.UI.Xaml.Controls.Border)_component_12_Holder.Instance; }
			set { _component_12_Holder.Instance = value; }
		}
		private  global::Windows.UI.Xaml.Controls.Border _component_13
		{
			get { return (global::Windows.UI.Xaml.Controls.Border)_component_13_Holder.Instance; }
			set { _component_13_Holder.Instance = value; }
		}
		/// <summary>
		/// Each holder is created with isStrong: true and keeps one bound element for
		/// MediaSessionControl_Bindings, which walks _component_0 to _component_13 in order.
		/// </summary>
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_0_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_1_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_2_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_3_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_4_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_5_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_6_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_7_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_8_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_9_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_10_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_11_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_12_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);
		private global::Windows.UI.Xaml.Markup.ComponentHolder _component_13_Holder = new global::Windows.UI.Xaml.Markup.ComponentHolder(isStrong: true);

		/// <summary>
		/// Item is parsed and PropertyChanged raised before InitializeComponent, when no binding
		/// exists yet; the values still appear because the Loading handler applies all bindings
		/// from the current Item. Debug starts false, which feeds the outer border's thickness
		/// binding.
		/// </summary>
		public MediaSessionControl(string? item) // JSONViewUpdater
		{
			Update(item); // JSONViewUpdater
			this.Debug = false;
			this.InitializeComponent();
			this.Loaded += MediaSessionControl_Loaded;
		}

		/// <summary>
		/// Builds the tree but does not subscribe to Loaded, so no element is ever requested for
		/// the placeholder and Item stays null until Update(string) is called.
		/// </summary>
		public MediaSessionControl()
		{
            this.InitializeComponent();
		}

		

		private void MediaSessionControl_Loaded(object sender, global::Windows.UI.Xaml.RoutedEventArgs e)
		{
            // Unsubscribes first, so a control that is unloaded and loaded again fetches and adds
            // the placeholder child only once.
            this.Loaded -= MediaSessionControl_Loaded;

            // The UIElementGettr delegate is optional; if it is unset the null-conditional call
            // yields null. The request carries the key "MediaSessionControl", the parsed _item and
            // the type "UIElement".
            var placeholderElm = Initializer.CurrentOption.UIElementGettr?.Invoke(
                new dalnefen.Toolkit14.SetttingsGroup.Item()
                {
                    Key = nameof(MediaSessionControl),
                    RuntimeObj = _item,
                    Type = "UIElement"
                });
            // With a debugger attached and nothing supplied, a "Place Holder" text block is shown,
            // so the empty slot can be seen while debugging. Without a debugger the slot stays
            // empty.
            if (System.Diagnostics.Debugger.IsAttached && placeholderElm == null)
            {
                  placeholderElm = new global::Windows.UI.Xaml.Controls.TextBlock() { Text = $"Place Holder" };
            }
            if (placeholderElm != null)
            {
                this.placeholder.Children.Add(placeholderElm);
            }
		}

		public void Update(string? jsonStr)
		{
			// A null string leaves _item null, and every binding then receives null as its source.
			this._item = jsonStr?.FromJSONObject<global::Newtonsoft.Json.Linq.JObject?>();
			this.PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(nameof(Item))); // JSONViewUpdater
		}

		public bool Debug {get; private set;} // JSONViewUpdater
		/// <summary>
		/// Raising PropertyChanged for Debug lets the outer border's BorderThickness binding re-run
		/// its converter with the new flag.
		/// </summary>
		public void Update(bool debug) // JSONViewUpdater
		{
			this.Debug = debug;
			this.PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(nameof(Debug)));
		}

		/// <summary>
		/// The layout is a 12-unit rounded border around a two-column grid. The placeholder sits in
		/// the Auto column and the text and bar stack in the Star column. Below them, a
		/// horizontally scrolling chip row spans both columns at half opacity. Every binding is
		/// OneWay through the FuncConverter resource registered first. Chips bind both Text and
		/// Visibility, each with its own ConverterParameter. Both progress bars use Maximum 100, so
		/// converted values are read on a 0 to 100 scale.
		/// </summary>
		private void InitializeComponent()
		{
			var scope = new global::Windows.UI.Xaml.NameScope();
			global::Windows.UI.Xaml.NameScope.SetNameScope(this, scope);
			this.IsParsing = true;
			Resources[ "FuncConverter"] = new global::ParallaxGalleryControl.FuncConverter();
			var __this = new global::Windows.UI.Xaml.Controls.Border()
			{
				IsParsing = true,
				BorderBrush = global::Windows.UI.Xaml.SolidColorBrushHelper.White,
				CornerRadius = new global::Windows.UI.Xaml.CornerRadius(12, 12, 12, 12),
				Padding = new global::Windows.UI.Xaml.Thickness(12, 12, 12, 12),
				Child = MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.Grid()
				{
					IsParsing = true,
					ColumnDefinitions =
					{
						new global::Windows.UI.Xaml.Controls.ColumnDefinition()
						{
							Width = new global::Windows.UI.Xaml.GridLength(1, global::Windows.UI.Xaml.GridUnitType.Auto)
						},
						new global::Windows.UI.Xaml.Controls.ColumnDefinition()
						{
							Width = new global::Windows.UI.Xaml.GridLength(1, global::Windows.UI.Xaml.GridUnitType.Star)
						}
					},
					Children =
					{
						MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.Grid()
						{
							IsParsing = true,
							Name = "placeholder"
						}, c2 =>
						{
							scope.RegisterName("placeholder", c2);
							this.placeholder = c2;
							c2.CreationComplete();
						}),
						MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.StackPanel()
						{
							IsParsing = true,
							Margin = new global::Windows.UI.Xaml.Thickness(6, 0, 0, 0),
							Children =
							{
								MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.TextBlock()
								{
									IsParsing = true,
									TextWrapping = global::Windows.UI.Xaml.TextWrapping.Wrap,
									FontWeight = global::Windows.UI.Text.FontWeights.Bold
								}, c3 =>
								{
									c3.SetBinding(global::Windows.UI.Xaml.Controls.TextBlock.TextProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
									{
										Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
										Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
										ConverterParameter = @"JObjectConverter_MediaFileName"
									}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Item, default, new[] { "Item" })));
									_component_0 = c3;
									c3.CreationComplete();
								}),
								MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.ProgressBar()
								{
									IsParsing = true,
									Margin = new global::Windows.UI.Xaml.Thickness(0, 6, 0, 0),
									Maximum = 100
								}, c4 =>
								{
									c4.SetBinding(global::Windows.UI.Xaml.Controls.Primitives.RangeBase.ValueProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
									{
										Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
										Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
										ConverterParameter = @"JObjectDoubleConverter_PercentageDouble"
									}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Item, default, new[] { "Item" })));
									_component_1 = c4;
									c4.CreationComplete();
								}),
								MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.ProgressBar()
								{
									IsParsing = true,
									Margin = new global::Windows.UI.Xaml.Thickness(0, 6, 0, 0),
									Maximum = 100
								}, c5 =>
								{
									c5.SetBinding(global::Windows.UI.Xaml.Controls.Primitives.RangeBase.ValueProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
									{
										Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
										Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
										ConverterParameter = @"JObjectDoubleConverter_PercentageTicksDouble"
									}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Item, default, new[] { "Item" })));
									_component_2 = c5;
									c5.CreationComplete();
								}),
								MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::ParallaxGalleryControl.ProgressBarBits()
								{
									IsParsing = true,
									Height = 12,
									Background = global::Windows.UI.Xaml.SolidColorBrushHelper.Silver,
									Foreground = global::Windows.UI.Xaml.SolidColorBrushHelper.LightGreen
								}, c6 =>
								{
									c6.SetBinding(global::ParallaxGalleryControl.ProgressBarBits.BitsProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
									{
										Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
										Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
										ConverterParameter = @"JObjectConverter_Bits"
									}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Item, default, new[] { "Item" })));
									_component_3 = c6;
									c6.CreationComplete();
								}),
								MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.TextBlock()
								{
									IsParsing = true
								}, c7 =>
								{
									c7.SetBinding(global::Windows.UI.Xaml.Controls.TextBlock.TextProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
									{
										Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
										Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
										ConverterParameter = @"JObjectConverter_Email"
									}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Item, default, new[] { "Item" })));
									_component_4 = c7;
									c7.CreationComplete();
								})
							}
						}, c8 =>
						{
							global::Windows.UI.Xaml.Controls.Grid.SetColumn(c8, 1);
							c8.CreationComplete();
						}),
						MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.ScrollViewer()
						{
							IsParsing = true,
							HorizontalAlignment = global::Windows.UI.Xaml.HorizontalAlignment.Right,
							VerticalAlignment = global::Windows.UI.Xaml.VerticalAlignment.Bottom,
							Content = MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.StackPanel()
							{
								IsParsing = true,
								Opacity = 0.5,
								Spacing = 6,
								Orientation = global::Windows.UI.Xaml.Controls.Orientation.Horizontal,
								Children =
								{
									MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.Border()
									{
										IsParsing = true,
										Padding = new global::Windows.UI.Xaml.Thickness(6, 3, 6, 3),
										CornerRadius = new global::Windows.UI.Xaml.CornerRadius(6, 6, 6, 6),
										Background = global::Windows.UI.Xaml.SolidColorBrushHelper.Silver,
										Child = MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.TextBlock()
										{
											IsParsing = true,
											FontWeight = global::Windows.UI.Text.FontWeights.Bold
										}, c9 =>
										{
											c9.SetBinding(global::Windows.UI.Xaml.Controls.TextBlock.TextProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
											{
												Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
												Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
												ConverterParameter = @"JObjectConverter_SE"
											}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Item, default, new[] { "Item" })));
											_component_5 = c9;
											c9.CreationComplete();
										})
									}, c10 =>
									{
										c10.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
										{
											Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
											Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
											ConverterParameter = @"JObjectVConverter_Season"
										}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Item, default, new[] { "Item" })));
										_component_6 = c10;
										c10.CreationComplete();
									}),
									MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.Border()
									{
										IsParsing = true,
										Padding = new global::Windows.UI.Xaml.Thickness(6, 3, 6, 3),
										CornerRadius = new global::Windows.UI.Xaml.CornerRadius(6, 6, 6, 6),
										Background = global::Windows.UI.Xaml.SolidColorBrushHelper.LightBlue,
										Child = MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.TextBlock()
										{
											IsParsing = true,
											FontWeight = global::Windows.UI.Text.FontWeights.Bold
										}, c11 =>
										{
											c11.SetBinding(global::Windows.UI.Xaml.Controls.TextBlock.TextProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
											{
												Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
												Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
												ConverterParameter = @"JObjectConverter_DeviceModel"
											}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Item, default, new[] { "Item" })));
											_component_7 = c11;
											c11.CreationComplete();
										})
									}, c12 =>
									{
										c12.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
										{
											Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
											Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
											ConverterParameter = @"JObjectVConverter_DeviceModel"
										}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Item, default, new[] { "Item" })));
										_component_8 = c12;
										c12.CreationComplete();
									}),
									MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.Border()
									{
										IsParsing = true,
										Padding = new global::Windows.UI.Xaml.Thickness(6, 3, 6, 3),
										CornerRadius = new global::Windows.UI.Xaml.CornerRadius(6, 6, 6, 6),
										Background = global::Windows.UI.Xaml.SolidColorBrushHelper.Green,
										Child = MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.TextBlock()
										{
											IsParsing = true,
											FontWeight = global::Windows.UI.Text.FontWeights.Bold
										}, c13 =>
										{
											c13.SetBinding(global::Windows.UI.Xaml.Controls.TextBlock.TextProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
											{
												Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
												Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
												ConverterParameter = @"JObjectConverter_Size"
											}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Item, default, new[] { "Item" })));
											_component_9 = c13;
											c13.CreationComplete();
										})
									}, c14 =>
									{
										c14.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
										{
											Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
											Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
											ConverterParameter = @"JObjectVConverter_Size"
										}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Item, default, new[] { "Item" })));
										_component_10 = c14;
										c14.CreationComplete();
									}),
									MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.Border()
									{
										IsParsing = true,
										Padding = new global::Windows.UI.Xaml.Thickness(6, 3, 6, 3),
										CornerRadius = new global::Windows.UI.Xaml.CornerRadius(6, 6, 6, 6),
										Background = global::Windows.UI.Xaml.SolidColorBrushHelper.LightCoral,
										Child = MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(new global::Windows.UI.Xaml.Controls.TextBlock()
										{
											IsParsing = true,
											FontWeight = global::Windows.UI.Text.FontWeights.Bold
										}, c15 =>
										{
											c15.SetBinding(global::Windows.UI.Xaml.Controls.TextBlock.TextProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
											{
												Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
												Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
												ConverterParameter = @"JObjectConverter_AppVersion"
											}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Item, default, new[] { "Item" })));
											_component_11 = c15;
											c15.CreationComplete();
										})
									}, c16 =>
									{
										c16.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
										{
											Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
											Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
											ConverterParameter = @"JObjectVConverter_AppVersion"
										}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Item, default, new[] { "Item" })));
										_component_12 = c16;
										c16.CreationComplete();
									})
								}
							}, c17 =>
							{
								c17.CreationComplete();
							})
						}, c18 =>
						{
							global::Windows.UI.Xaml.Controls.Grid.SetColumnSpan(c18, 2);
							global::Windows.UI.Xaml.Controls.ScrollViewer.SetVerticalScrollMode(c18, global::Windows.UI.Xaml.Controls.ScrollMode.Disabled);
							global::Windows.UI.Xaml.Controls.ScrollViewer.SetHorizontalScrollMode(c18, global::Windows.UI.Xaml.Controls.ScrollMode.Auto);
							global::Windows.UI.Xaml.Controls.ScrollViewer.SetHorizontalScrollBarVisibility(c18, global::Windows.UI.Xaml.Controls.ScrollBarVisibility.Hidden);
							global::Windows.UI.Xaml.Controls.ScrollViewer.SetVerticalScrollBarVisibility(c18, global::Windows.UI.Xaml.Controls.ScrollBarVisibility.Hidden);
							c18.CreationComplete();
						})
					}
				}, c19 =>
				{
					c19.CreationComplete();
				})
			};
			Content = MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(__this, c20 =>
			{
				c20.SetBinding(global::Windows.UI.Xaml.Controls.Border.BorderThicknessProperty, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(new global::Windows.UI.Xaml.Data.Binding()
				{
					Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
					Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
					ConverterParameter = @"BoolToThicknessConverter_3-0"
				}, ___b => global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, this, static ___ctx => (___ctx as global::ParallaxGalleryControl.MediaSessionControl)?.Debug, default, new[] { "Debug" })));
				_component_13 = c20;
				c20.CreationComplete();
			});
			global::Uno.UI.Helpers.Xaml.ApplyExtensions.GenericApply(this, c21 =>
			{
			});
			global::Uno.UI.Helpers.Xaml.ApplyExtensions.GenericApply(this, c22 =>
			{
				c22.CreationComplete();
			});
			Bindings = new MediaSessionControl_Bindings(this);
			this.Loading += (s, e) =>  { Bindings.Update(); Bindings.UpdateResources(); };
		}


		/// <summary>
		/// Wraps an existing Java peer from the JNI handle and builds no tree, so the component
		/// properties and Bindings stay unset on this path.
		/// </summary>
		public MediaSessionControl(
            global::System.IntPtr javaReference, 
            global::Android.Runtime.JniHandleOwnership transfer
        ) : base(javaReference, transfer)
		{
		}
		/// <summary>
		/// Re-applies and refreshes bindings for the 14 held elements through Owner; it keeps only
		/// a reference to the control.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("SonarCloud", "S2931: Classes with \"IDisposable\" members should implement \"IDisposable\"", Justification="XAML readability")]
		[global::System.Diagnostics.DebuggerNonUserCode]
		private class MediaSessionControl_Bindings : IMediaSessionControl_Bindings
		{
			private MediaSessionControl Owner { get; set; }

			public MediaSessionControl_Bindings(MediaSessionControl owner) {
				Owner = owner;
			}

			void IMediaSessionControl_Bindings.Initialize() { }

			/// <summary>
			/// Re-evaluates each element's binding against the current Item or Debug. This is how
			/// values set before the tree existed reach the screen.
			/// </summary>
			void IMediaSessionControl_Bindings.Update() {
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_0);
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_1);
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_2);
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_3);
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_4);
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_5);
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_6);
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_7);
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_8);
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_9);
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_10);
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_11);
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_12);
				global::Uno.UI.Xaml.BindingHelper.ApplyXBind(Owner._component_13);
			}

			/// <summary>
			/// Runs after Update in the Loading handler and refreshes each element's resource-based
			/// bindings, such as the FuncConverter lookups.
			/// </summary>
			void IMediaSessionControl_Bindings.UpdateResources() {
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_0);
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_1);
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_2);
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_3);
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_4);
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_5);
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_6);
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_7);
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_8);
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_9);
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_10);
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_11);
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_12);
				global::Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(Owner._component_13);
			}

			void IMediaSessionControl_Bindings.StopTracking() {
			}
		}
	}
}
