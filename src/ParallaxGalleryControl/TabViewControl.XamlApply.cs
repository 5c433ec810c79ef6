/*
 * Configures animation key frames, key-frame animations, storyboards, grid rows and columns, a
 * grid, a composite transform and a border by passing each to a callback and handing the same
 * object back, so each can be set up inline. Each overload invokes its handler once and returns
 * its receiver. The delegate declared for each receiver type fixes which callbacks fit which
 * overload. No state is kept between calls.
 */
namespace ParallaxGalleryControl
{
    internal static class TabViewControl_93b314a8320827c7ecc4dd4c117019eaXamlApplyExtensions
	{
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Media.Animation.EasingDoubleKeyFrame TabViewControl_93b314a8320827c7ecc4dd4c117019ea_XamlApply(this global::Windows.UI.Xaml.Media.Animation.EasingDoubleKeyFrame instance, global::ParallaxGalleryControl.TabViewControl_93b314a8320827c7ecc4dd4c117019eaXamlApplyExtensions.XamlApplyHandler0 handler)
	{
	// The callback runs on the key frame first, so any values it assigns are already set when the
	// caller gets the frame back.
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames TabViewControl_93b314a8320827c7ecc4dd4c117019ea_XamlApply(this global::Windows.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames instance, global::ParallaxGalleryControl.TabViewControl_93b314a8320827c7ecc4dd4c117019eaXamlApplyExtensions.XamlApplyHandler1 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Media.Animation.Storyboard TabViewControl_93b314a8320827c7ecc4dd4c117019ea_XamlApply(this global::Windows.UI.Xaml.Media.Animation.Storyboard instance, global::ParallaxGalleryControl.TabViewControl_93b314a8320827c7ecc4dd4c117019eaXamlApplyExtensions.XamlApplyHandler2 handler)
	{
	// When calls are nested, the inner call finishes first: an animation configured inside a
	// storyboard's construction is fully set up before the storyboard's own handler runs on it.
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.RowDefinition TabViewControl_93b314a8320827c7ecc4dd4c117019ea_XamlApply(this global::Windows.UI.Xaml.Controls.RowDefinition instance, global::ParallaxGalleryControl.TabViewControl_93b314a8320827c7ecc4dd4c117019eaXamlApplyExtensions.XamlApplyHandler3 handler)
	{
	// Row and column definitions get separate overloads because neither type derives from the
	// other; a handler typed for one cannot be used on the other.
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.ColumnDefinition TabViewControl_93b314a8320827c7ecc4dd4c117019ea_XamlApply(this global::Windows.UI.Xaml.Controls.ColumnDefinition instance, global::ParallaxGalleryControl.TabViewControl_93b314a8320827c7ecc4dd4c117019eaXamlApplyExtensions.XamlApplyHandler4 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.Grid TabViewControl_93b314a8320827c7ecc4dd4c117019ea_XamlApply(this global::Windows.UI.Xaml.Controls.Grid instance, global::ParallaxGalleryControl.TabViewControl_93b314a8320827c7ecc4dd4c117019eaXamlApplyExtensions.XamlApplyHandler5 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Media.CompositeTransform TabViewControl_93b314a8320827c7ecc4dd4c117019ea_XamlApply(this global::Windows.UI.Xaml.Media.CompositeTransform instance, global::ParallaxGalleryControl.TabViewControl_93b314a8320827c7ecc4dd4c117019eaXamlApplyExtensions.XamlApplyHandler6 handler)
	{
	// CompositeTransform follows the same pattern as the elements: the handler receives the
	// transform itself, and the reference returned is the one the caller keeps.
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.Border TabViewControl_93b314a8320827c7ecc4dd4c117019ea_XamlApply(this global::Windows.UI.Xaml.Controls.Border instance, global::ParallaxGalleryControl.TabViewControl_93b314a8320827c7ecc4dd4c117019eaXamlApplyExtensions.XamlApplyHandler7 handler)
	{
	handler(instance);
	return instance;
	}

    /// <summary>
    /// The handler numbering follows the overload order in this class, so XamlApplyHandler0 here is
    /// a different type from XamlApplyHandler0 in the other classes: each is nested in its own
    /// class and takes a different element type.
    /// </summary>
    public delegate void XamlApplyHandler0(global::Windows.UI.Xaml.Media.Animation.EasingDoubleKeyFrame instance);
	public delegate void XamlApplyHandler1(global::Windows.UI.Xaml.Media.Animation.DoubleAnimationUsingKeyFrames instance);
	public delegate void XamlApplyHandler2(global::Windows.UI.Xaml.Media.Animation.Storyboard instance);
	public delegate void XamlApplyHandler3(global::Windows.UI.Xaml.Controls.RowDefinition instance);
	public delegate void XamlApplyHandler4(global::Windows.UI.Xaml.Controls.ColumnDefinition instance);
	public delegate void XamlApplyHandler5(global::Windows.UI.Xaml.Controls.Grid instance);
	public delegate void XamlApplyHandler6(global::Windows.UI.Xaml.Media.CompositeTransform instance);
	public delegate void XamlApplyHandler7(global::Windows.UI.Xaml.Controls.Border instance);
	}
}
