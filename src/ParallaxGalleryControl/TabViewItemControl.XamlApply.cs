/*
 * Provides inline configuration hooks for a button, a grid, a content presenter, visual states, a
 * visual state group and a pointer-up theme animation: each overload passes its receiver to a
 * callback and returns that same receiver. Because the return type matches the receiver type,
 * calls can be nested inside one another or used wherever the element itself is expected. The
 * class keeps no state of its own.
 */
namespace ParallaxGalleryControl
{
    internal static class TabViewItemControl_8189414dc9902a00fe807c52d2f5ef5aXamlApplyExtensions
	{
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.Button TabViewItemControl_8189414dc9902a00fe807c52d2f5ef5a_XamlApply(this global::Windows.UI.Xaml.Controls.Button instance, global::ParallaxGalleryControl.TabViewItemControl_8189414dc9902a00fe807c52d2f5ef5aXamlApplyExtensions.XamlApplyHandler0 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.Grid TabViewItemControl_8189414dc9902a00fe807c52d2f5ef5a_XamlApply(this global::Windows.UI.Xaml.Controls.Grid instance, global::ParallaxGalleryControl.TabViewItemControl_8189414dc9902a00fe807c52d2f5ef5aXamlApplyExtensions.XamlApplyHandler1 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.ContentPresenter TabViewItemControl_8189414dc9902a00fe807c52d2f5ef5a_XamlApply(this global::Windows.UI.Xaml.Controls.ContentPresenter instance, global::ParallaxGalleryControl.TabViewItemControl_8189414dc9902a00fe807c52d2f5ef5aXamlApplyExtensions.XamlApplyHandler2 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.VisualState TabViewItemControl_8189414dc9902a00fe807c52d2f5ef5a_XamlApply(this global::Windows.UI.Xaml.VisualState instance, global::ParallaxGalleryControl.TabViewItemControl_8189414dc9902a00fe807c52d2f5ef5aXamlApplyExtensions.XamlApplyHandler3 handler)
	{
	// The handler runs against the visual state before it is returned; if the handler throws, the
	// caller gets no state object back from this call.
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Media.Animation.PointerUpThemeAnimation TabViewItemControl_8189414dc9902a00fe807c52d2f5ef5a_XamlApply(this global::Windows.UI.Xaml.Media.Animation.PointerUpThemeAnimation instance, global::ParallaxGalleryControl.TabViewItemControl_8189414dc9902a00fe807c52d2f5ef5aXamlApplyExtensions.XamlApplyHandler4 handler)
	{
	// The method itself sets nothing on the animation; only the handler changes it.
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.VisualStateGroup TabViewItemControl_8189414dc9902a00fe807c52d2f5ef5a_XamlApply(this global::Windows.UI.Xaml.VisualStateGroup instance, global::ParallaxGalleryControl.TabViewItemControl_8189414dc9902a00fe807c52d2f5ef5aXamlApplyExtensions.XamlApplyHandler5 handler)
	{
	// VisualStateGroup and VisualState have separate overloads and delegates, so a handler written
	// for one cannot be passed where the other is expected, even when both are built in the same
	// expression.
	handler(instance);
	return instance;
	}

    /// <summary>
    /// Delegate numbers follow the overload order above; here handler 0 takes a Button, while in
    /// the other classes the same number maps to other types.
    /// </summary>
    public delegate void XamlApplyHandler0(global::Windows.UI.Xaml.Controls.Button instance);
	public delegate void XamlApplyHandler1(global::Windows.UI.Xaml.Controls.Grid instance);
	public delegate void XamlApplyHandler2(global::Windows.UI.Xaml.Controls.ContentPresenter instance);
	public delegate void XamlApplyHandler3(global::Windows.UI.Xaml.VisualState instance);
	public delegate void XamlApplyHandler4(global::Windows.UI.Xaml.Media.Animation.PointerUpThemeAnimation instance);
	public delegate void XamlApplyHandler5(global::Windows.UI.Xaml.VisualStateGroup instance);
	}
}
