/*
 * Connects a set of Border, TextBlock and ContentControl elements of GenericJSON2Control to the
 * control's Item value through one-way bindings. Each SetUp method takes one element and attaches
 * one or two bindings. Each binding gets its value from Owner.Item and passes it through the
 * shared "FuncConverter" resource, with a converter parameter that differs per element and
 * property. The method then stores the element in one of Owner's _component_12 to _component_28
 * fields and calls CreationComplete on it. Each SetUp method has a matching binding method that
 * supplies the source, a getter for Item, no setter and the watched path "Item". Those binding
 * methods are cached as delegates in fields of ElementBindings, so each one is created once and
 * reused on later calls.
 */
namespace ParallaxGalleryControl
{
	public sealed partial class GenericJSON2Control : global::Windows.UI.Xaml.Controls.UserControl, global::System.ComponentModel.INotifyPropertyChanged
	{
		private sealed partial class ElementBindings
		{
			/// <summary>
			/// Binds the Border's Visibility to Owner.Item through FuncConverter with parameter
			/// "JObjectVConverter_Season". The Binding object sets no Path or Source of its own;
			/// both come from SeasonVisibilityBinding when BindingApply runs it.
			/// </summary>
			internal void SetUpSeasonBadge(global::Windows.UI.Xaml.Controls.Border c16)
			{
				// BindingApply runs the cached handler on the new Binding before SetBinding
				// receives it. Without the handler the binding would have no source and no getter
				// for Item.
				c16
				.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							// OneWay matches the null setter passed in SeasonVisibilityBinding:
							// changes to Item flow to Visibility, and nothing written to
							// Visibility goes back to Item.
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectVConverter_Season",
						},
						_seasonVisibilityBindingHandler ?? (_seasonVisibilityBindingHandler = SeasonVisibilityBinding)
					)
				);
				// Keeps a reference to the element on the owner. c16 goes to _component_12, and
				// every setup below keeps the same offset of four, ending with c32 in
				// _component_28.
				Owner._component_12 = c16;
				// CreationComplete comes last, after the binding and the owner field are both in
				// place. Moving it earlier would run it on an element whose Visibility binding is
				// not yet attached.
				c16.CreationComplete();
			}

			/// <summary>
			/// SetBindingXBindProvider receives the incoming Binding, Owner as the source object, a
			/// getter that reads Item, null in the setter slot, and the single path "Item" to
			/// observe. Its result goes back to BindingApply.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding SeasonVisibilityBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				// The as-cast makes the getter return default instead of throwing when the context
				// is null or not a GenericJSON2Control. In that case the converter receives that
				// default rather than an Item value.
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Same pattern as the badge setups, but it targets TextBlock.Text, so the parameter
			/// uses the "JObjectConverter_" prefix instead of "JObjectVConverter_". The Tag1 text
			/// and Tag1 badge read the same Item and differ only in parameter and target property.
			/// </summary>
			internal void SetUpTag1Text(global::Windows.UI.Xaml.Controls.TextBlock c17)
			{
				// On the first call _tag1TextBindingHandler is null, so Tag1TextBinding is turned
				// into a delegate and stored. Later calls on this ElementBindings pass the stored
				// delegate instead of creating another one.
				c17
				.SetBinding(global::Windows.UI.Xaml.Controls.TextBlock.TextProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							// "FuncConverter" is looked up again on every setup call rather than
							// held in a field. The explicit cast turns a null lookup result into a
							// null Converter. It throws InvalidCastException, before SetBinding
							// runs, if the resource is not an IValueConverter.
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectConverter_Tag1",
						},
						_tag1TextBindingHandler ?? (_tag1TextBindingHandler = Tag1TextBinding)
					)
				);
				// c17 is kept in _component_13, one past the Season badge.
				Owner._component_13 = c17;
				c17.CreationComplete();
			}

			/// <summary>
			/// Body identical to SeasonVisibilityBinding. The path array new[] { "Item" } is
			/// created anew on each call, so no array is shared between bindings.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding Tag1TextBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Visibility counterpart of SetUpTag1Text. It passes "JObjectVConverter_Tag1" where
			/// the text binding passes "JObjectConverter_Tag1", so one Item value drives both the
			/// text and whether its Border shows.
			/// </summary>
			internal void SetUpTag1Badge(global::Windows.UI.Xaml.Controls.Border c18)
			{
				c18
				.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectVConverter_Tag1",
						},
						_tag1VisibilityBindingHandler ?? (_tag1VisibilityBindingHandler = Tag1VisibilityBinding)
					)
				);
				// c18 is kept in _component_14.
				Owner._component_14 = c18;
				c18.CreationComplete();
			}

			/// <summary>
			/// Kept as a separate method from Tag1TextBinding even though the bodies match, because
			/// each binding is cached in its own handler field.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding Tag1VisibilityBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Worked example: SetUpTag2Text(c19) binds c19.Text through FuncConverter with
			/// parameter "JObjectConverter_Tag2". On the first call it caches Tag2TextBinding in
			/// _tag2TextBindingHandler. It then stores c19 in _component_15 and calls
			/// CreationComplete.
			/// </summary>
			internal void SetUpTag2Text(global::Windows.UI.Xaml.Controls.TextBlock c19)
			{
				c19
				.SetBinding(global::Windows.UI.Xaml.Controls.TextBlock.TextProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectConverter_Tag2",
						},
						_tag2TextBindingHandler ?? (_tag2TextBindingHandler = Tag2TextBinding)
					)
				);
				// c19 is kept in _component_15.
				Owner._component_15 = c19;
				c19.CreationComplete();
			}

			/// <summary>
			/// The getter only reads Item. Any change in what the Tag2 text shows comes from Item
			/// changing or from how FuncConverter handles "JObjectConverter_Tag2".
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding Tag2TextBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Binds the Tag2 Border's Visibility with parameter "JObjectVConverter_Tag2", pairing
			/// with SetUpTag2Text.
			/// </summary>
			internal void SetUpTag2Badge(global::Windows.UI.Xaml.Controls.Border c20)
			{
				c20
				.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectVConverter_Tag2",
						},
						_tag2VisibilityBindingHandler ?? (_tag2VisibilityBindingHandler = Tag2VisibilityBinding)
					)
				);
				// c20 is kept in _component_16.
				Owner._component_16 = c20;
				c20.CreationComplete();
			}

			/// <summary>
			/// Null setter: the Visibility binding never writes back to Item.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding Tag2VisibilityBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Tag3 text, with parameter "JObjectConverter_Tag3". It follows the same order as the
			/// other setups: bind, store on the owner, then CreationComplete.
			/// </summary>
			internal void SetUpTag3Text(global::Windows.UI.Xaml.Controls.TextBlock c21)
			{
				c21
				.SetBinding(global::Windows.UI.Xaml.Controls.TextBlock.TextProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectConverter_Tag3",
						},
						_tag3TextBindingHandler ?? (_tag3TextBindingHandler = Tag3TextBinding)
					)
				);
				// c21 is kept in _component_17.
				Owner._component_17 = c21;
				c21.CreationComplete();
			}

			/// <summary>
			/// The path "Item" is what the provider watches. A change notification for Item on the
			/// owner refreshes this Text through the getter and converter.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding Tag3TextBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Tag3 Border Visibility, with parameter "JObjectVConverter_Tag3".
			/// </summary>
			internal void SetUpTag3Badge(global::Windows.UI.Xaml.Controls.Border c22)
			{
				c22
				.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectVConverter_Tag3",
						},
						_tag3VisibilityBindingHandler ?? (_tag3VisibilityBindingHandler = Tag3VisibilityBinding)
					)
				);
				// c22 is kept in _component_18.
				Owner._component_18 = c22;
				c22.CreationComplete();
			}

			/// <summary>
			/// Same provider arguments as every other binding method here: Owner, the Item getter,
			/// no setter and the path "Item".
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding Tag3VisibilityBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Tag5 text, with parameter "JObjectConverter_Tag5". The number in the parameter
			/// matches the method name, not the component index it is stored under.
			/// </summary>
			internal void SetUpTag5Text(global::Windows.UI.Xaml.Controls.TextBlock c23)
			{
				c23
				.SetBinding(global::Windows.UI.Xaml.Controls.TextBlock.TextProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectConverter_Tag5",
						},
						_tag5TextBindingHandler ?? (_tag5TextBindingHandler = Tag5TextBinding)
					)
				);
				// c23 is kept in _component_19, following the offset of four from the parameter
				// name c23.
				Owner._component_19 = c23;
				c23.CreationComplete();
			}

			/// <summary>
			/// Reads Item for the Tag5 text. If the context is not a GenericJSON2Control, it yields
			/// default instead.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding Tag5TextBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Tag5 Border Visibility, with parameter "JObjectVConverter_Tag5".
			/// </summary>
			internal void SetUpTag5Badge(global::Windows.UI.Xaml.Controls.Border c24)
			{
				c24
				.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectVConverter_Tag5",
						},
						_tag5VisibilityBindingHandler ?? (_tag5VisibilityBindingHandler = Tag5VisibilityBinding)
					)
				);
				// c24 is kept in _component_20.
				Owner._component_20 = c24;
				c24.CreationComplete();
			}

			/// <summary>
			/// Cached in _tag5VisibilityBindingHandler on the first SetUpTag5Badge call.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding Tag5VisibilityBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// TagE text, with parameter "JObjectConverter_TagE". Only the parameter and target
			/// element separate it from the numbered tag setups.
			/// </summary>
			internal void SetUpTagEText(global::Windows.UI.Xaml.Controls.TextBlock c25)
			{
				c25
				.SetBinding(global::Windows.UI.Xaml.Controls.TextBlock.TextProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectConverter_TagE",
						},
						_tagETextBindingHandler ?? (_tagETextBindingHandler = TagETextBinding)
					)
				);
				// c25 is kept in _component_21.
				Owner._component_21 = c25;
				c25.CreationComplete();
			}

			/// <summary>
			/// Same getter and path as the others, so the TagE text updates on the same Item change
			/// notifications.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding TagETextBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// TagE Border Visibility, with parameter "JObjectVConverter_TagE".
			/// </summary>
			internal void SetUpTagEBadge(global::Windows.UI.Xaml.Controls.Border c26)
			{
				c26
				.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectVConverter_TagE",
						},
						_tagEVisibilityBindingHandler ?? (_tagEVisibilityBindingHandler = TagEVisibilityBinding)
					)
				);
				// c26 is kept in _component_22.
				Owner._component_22 = c26;
				c26.CreationComplete();
			}

			/// <summary>
			/// Cached in _tagEVisibilityBindingHandler.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding TagEVisibilityBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// DateTime text, with parameter "JObjectConverter_DateTime". Any formatting of the
			/// value happens inside FuncConverter, because the getter hands over Item unchanged.
			/// </summary>
			internal void SetUpDateTimeText(global::Windows.UI.Xaml.Controls.TextBlock c27)
			{
				c27
				.SetBinding(global::Windows.UI.Xaml.Controls.TextBlock.TextProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectConverter_DateTime",
						},
						_dateTimeTextBindingHandler ?? (_dateTimeTextBindingHandler = DateTimeTextBinding)
					)
				);
				// c27 is kept in _component_23.
				Owner._component_23 = c27;
				c27.CreationComplete();
			}

			/// <summary>
			/// Returns the provider-configured binding for the DateTime text, reading Item from
			/// Owner.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding DateTimeTextBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// DateTime Border Visibility, with parameter "JObjectVConverter_DateTime".
			/// </summary>
			internal void SetUpDateTimeBadge(global::Windows.UI.Xaml.Controls.Border c28)
			{
				c28
				.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectVConverter_DateTime",
						},
						_dateTimeVisibilityBindingHandler ?? (_dateTimeVisibilityBindingHandler = DateTimeVisibilityBinding)
					)
				);
				// c28 is kept in _component_24.
				Owner._component_24 = c28;
				c28.CreationComplete();
			}

			/// <summary>
			/// Cached in _dateTimeVisibilityBindingHandler.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding DateTimeVisibilityBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Seconds text, with parameter "JObjectConverter_Seconds".
			/// </summary>
			internal void SetUpSecondsText(global::Windows.UI.Xaml.Controls.TextBlock c29)
			{
				c29
				.SetBinding(global::Windows.UI.Xaml.Controls.TextBlock.TextProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectConverter_Seconds",
						},
						_secondsTextBindingHandler ?? (_secondsTextBindingHandler = SecondsTextBinding)
					)
				);
				// c29 is kept in _component_25.
				Owner._component_25 = c29;
				c29.CreationComplete();
			}

			/// <summary>
			/// Reads Item for the Seconds text. Default is returned when the context cast fails.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding SecondsTextBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Seconds Border Visibility, with parameter "JObjectVConverter_Seconds".
			/// </summary>
			internal void SetUpSecondsBadge(global::Windows.UI.Xaml.Controls.Border c30)
			{
				c30
				.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectVConverter_Seconds",
						},
						_secondsVisibilityBindingHandler ?? (_secondsVisibilityBindingHandler = SecondsVisibilityBinding)
					)
				);
				// c30 is kept in _component_26.
				Owner._component_26 = c30;
				c30.CreationComplete();
			}

			/// <summary>
			/// Cached in _secondsVisibilityBindingHandler.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding SecondsVisibilityBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Unlike the setups above, a ContentControl gets two bindings on one element. Content
			/// uses "JObjectConverter_Button1" and Visibility uses "JObjectVConverter_Button1", and
			/// both read the same Item through separately cached handlers.
			/// </summary>
			internal void SetUpButton1(global::Windows.UI.Xaml.Controls.ContentControl c31)
			{
				c31
				.SetBinding(global::Windows.UI.Xaml.Controls.ContentControl.ContentProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectConverter_Button1",
						},
						_button1ContentBindingHandler ?? (_button1ContentBindingHandler = Button1ContentBinding)
					)
				);
				// The second binding goes on after Content. Both are in place before the element
				// is stored and CreationComplete runs.
				c31
				.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectVConverter_Button1",
						},
						_button1VisibilityBindingHandler ?? (_button1VisibilityBindingHandler = Button1VisibilityBinding)
					)
				);
				// c31 is kept in _component_27.
				Owner._component_27 = c31;
				// Called once, after both bindings, rather than after each one.
				c31.CreationComplete();
			}

			/// <summary>
			/// Supplies Item as the source of the ContentControl's Content. The converter decides
			/// what object is shown.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding Button1ContentBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Same body as Button1ContentBinding, cached separately in
			/// _button1VisibilityBindingHandler.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding Button1VisibilityBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Button2 mirrors Button1: Content uses "JObjectConverter_Button2" and Visibility uses
			/// "JObjectVConverter_Button2", on one ContentControl.
			/// </summary>
			internal void SetUpButton2(global::Windows.UI.Xaml.Controls.ContentControl c32)
			{
				c32
				.SetBinding(global::Windows.UI.Xaml.Controls.ContentControl.ContentProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectConverter_Button2",
						},
						_button2ContentBindingHandler ?? (_button2ContentBindingHandler = Button2ContentBinding)
					)
				);
				// Visibility binding for Button2, attached after Content and before the element is
				// stored.
				c32
				.SetBinding(global::Windows.UI.Xaml.UIElement.VisibilityProperty
					, global::Uno.UI.Helpers.Xaml.ApplyExtensions.BindingApply(
						new global::Windows.UI.Xaml.Data.Binding
						{
							Mode = global::Windows.UI.Xaml.Data.BindingMode.OneWay,
							Converter = (global::Windows.UI.Xaml.Data.IValueConverter)global::Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("FuncConverter", typeof(global::Windows.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_),
							ConverterParameter = "JObjectVConverter_Button2",
						},
						_button2VisibilityBindingHandler ?? (_button2VisibilityBindingHandler = Button2VisibilityBinding)
					)
				);
				// c32 is kept in _component_28, the last of the component fields set here.
				Owner._component_28 = c32;
				c32.CreationComplete();
			}

			/// <summary>
			/// Cached in _button2ContentBindingHandler. It reads Item for the Content binding.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding Button2ContentBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}

			/// <summary>
			/// Cached in _button2VisibilityBindingHandler. It reads Item for the Visibility
			/// binding.
			/// </summary>
			internal global::Windows.UI.Xaml.Data.Binding Button2VisibilityBinding(global::Windows.UI.Xaml.Data.Binding ___b)
			{
				return global::Uno.UI.Xaml.BindingHelper.SetBindingXBindProvider(___b, Owner, ___ctx => { var ctx = ___ctx as global::ParallaxGalleryControl.GenericJSON2Control; return ctx != null ? ctx.Item : default; }, null, new[] { "Item" });
			}
		}
	}
}
