/*
 * Lets code that builds an element tree configure each element inline and keep going, for Border,
 * Grid, StackPanel, TextBlock, ProgressBar, ProgressBarBits and ScrollViewer. Every overload calls
 * its handler once, synchronously, on the element it is given, and then returns that same
 * reference, so the handler changes the existing object instead of replacing it. Each overload is
 * paired with its own numbered delegate type. The class holds no state between calls. A null
 * handler throws NullReferenceException before anything is returned.
 */
namespace ParallaxGalleryControl
{
    /// <summary>
    /// Setup helpers for the card tree that MediaSessionControl builds in code: each runs its
    /// callback on the element and returns the same element.
    /// </summary>
    internal static class MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions
	{
	/// <summary>
	/// This overload and each one below ask the JIT to inline it, so a chained set-up call adds no
	/// call of its own around the handler.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.Border MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(this global::Windows.UI.Xaml.Controls.Border instance, global::ParallaxGalleryControl.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.XamlApplyHandler0 handler)
	{
	// The handler runs to its end before the element is returned, so whatever it sets is already
	// in place when the next chained call or the parent gets the element. An exception in the
	// handler propagates, and nothing is returned.
	handler(instance);
	// The method returns the receiver itself, so the result can go straight into a parent's
	// Children or Child.
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.Grid MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(this global::Windows.UI.Xaml.Controls.Grid instance, global::ParallaxGalleryControl.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.XamlApplyHandler1 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.StackPanel MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(this global::Windows.UI.Xaml.Controls.StackPanel instance, global::ParallaxGalleryControl.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.XamlApplyHandler2 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.TextBlock MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(this global::Windows.UI.Xaml.Controls.TextBlock instance, global::ParallaxGalleryControl.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.XamlApplyHandler3 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.ProgressBar MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(this global::Windows.UI.Xaml.Controls.ProgressBar instance, global::ParallaxGalleryControl.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.XamlApplyHandler4 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::ParallaxGalleryControl.ProgressBarBits MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(this global::ParallaxGalleryControl.ProgressBarBits instance, global::ParallaxGalleryControl.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.XamlApplyHandler5 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.ScrollViewer MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209_XamlApply(this global::Windows.UI.Xaml.Controls.ScrollViewer instance, global::ParallaxGalleryControl.MediaSessionControl_f94bc57e0ecc9e4d6ca20b8365e2b209XamlApplyExtensions.XamlApplyHandler6 handler)
	{
	handler(instance);
	return instance;
	}

	/// <summary>
	/// There is one delegate per element type. The overload, chosen by the receiver's static type,
	/// fixes the lambda's parameter type, so the handler needs no cast.
	/// </summary>
	public delegate void XamlApplyHandler0(global::Windows.UI.Xaml.Controls.Border instance);
	public delegate void XamlApplyHandler1(global::Windows.UI.Xaml.Controls.Grid instance);
	public delegate void XamlApplyHandler2(global::Windows.UI.Xaml.Controls.StackPanel instance);
	public delegate void XamlApplyHandler3(global::Windows.UI.Xaml.Controls.TextBlock instance);
	public delegate void XamlApplyHandler4(global::Windows.UI.Xaml.Controls.ProgressBar instance);
	public delegate void XamlApplyHandler5(global::ParallaxGalleryControl.ProgressBarBits instance);
	public delegate void XamlApplyHandler6(global::Windows.UI.Xaml.Controls.ScrollViewer instance);
	}
}
