/*
 * Lets a grid row definition, an image, a text block and a grid each be configured by a callback
 * and returned as the same object, so setup fits inside one expression. Each overload calls its
 * handler once and then returns the receiver, and the class shares no state between calls.
 */
namespace ParallaxGalleryControl
{
    internal static class TabViewIconControl_b17f5cb9415ba961777b8b1236623231XamlApplyExtensions
	{
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.RowDefinition TabViewIconControl_b17f5cb9415ba961777b8b1236623231_XamlApply(this global::Windows.UI.Xaml.Controls.RowDefinition instance, global::ParallaxGalleryControl.TabViewIconControl_b17f5cb9415ba961777b8b1236623231XamlApplyExtensions.XamlApplyHandler0 handler)
	{
	// A null handler throws NullReferenceException before anything is returned; otherwise the
	// caller gets back exactly the row definition it passed in.
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.Image TabViewIconControl_b17f5cb9415ba961777b8b1236623231_XamlApply(this global::Windows.UI.Xaml.Controls.Image instance, global::ParallaxGalleryControl.TabViewIconControl_b17f5cb9415ba961777b8b1236623231XamlApplyExtensions.XamlApplyHandler1 handler)
	{
	// The image is handed to the handler as is; this method sets nothing on it, so every change
	// comes from the handler.
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.TextBlock TabViewIconControl_b17f5cb9415ba961777b8b1236623231_XamlApply(this global::Windows.UI.Xaml.Controls.TextBlock instance, global::ParallaxGalleryControl.TabViewIconControl_b17f5cb9415ba961777b8b1236623231XamlApplyExtensions.XamlApplyHandler2 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.Grid TabViewIconControl_b17f5cb9415ba961777b8b1236623231_XamlApply(this global::Windows.UI.Xaml.Controls.Grid instance, global::ParallaxGalleryControl.TabViewIconControl_b17f5cb9415ba961777b8b1236623231XamlApplyExtensions.XamlApplyHandler3 handler)
	{
	handler(instance);
	return instance;
	}

    /// <summary>
    /// Each delegate returns void, so a handler can only change its argument's state, not replace
    /// the object.
    /// </summary>
    public delegate void XamlApplyHandler0(global::Windows.UI.Xaml.Controls.RowDefinition instance);
	public delegate void XamlApplyHandler1(global::Windows.UI.Xaml.Controls.Image instance);
	public delegate void XamlApplyHandler2(global::Windows.UI.Xaml.Controls.TextBlock instance);
	public delegate void XamlApplyHandler3(global::Windows.UI.Xaml.Controls.Grid instance);
	}
}
