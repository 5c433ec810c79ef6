/*
 * Lets a column definition, a text block and a grid each be configured by a callback and returned
 * as the same reference, so setup fits inside one expression. Each overload calls its handler once
 * and then returns the receiver.
 */
namespace ParallaxGalleryControl
{
    internal static class TimeSpanCellControl_79a563ff7dc4ead35befba3b86d4fe0fXamlApplyExtensions
	{
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.ColumnDefinition TimeSpanCellControl_79a563ff7dc4ead35befba3b86d4fe0f_XamlApply(this global::Windows.UI.Xaml.Controls.ColumnDefinition instance, global::ParallaxGalleryControl.TimeSpanCellControl_79a563ff7dc4ead35befba3b86d4fe0fXamlApplyExtensions.XamlApplyHandler0 handler)
	{
	// Returning the receiver rather than void lets the call stand wherever a ColumnDefinition is
	// expected.
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.TextBlock TimeSpanCellControl_79a563ff7dc4ead35befba3b86d4fe0f_XamlApply(this global::Windows.UI.Xaml.Controls.TextBlock instance, global::ParallaxGalleryControl.TimeSpanCellControl_79a563ff7dc4ead35befba3b86d4fe0fXamlApplyExtensions.XamlApplyHandler1 handler)
	{
	handler(instance);
	return instance;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public static global::Windows.UI.Xaml.Controls.Grid TimeSpanCellControl_79a563ff7dc4ead35befba3b86d4fe0f_XamlApply(this global::Windows.UI.Xaml.Controls.Grid instance, global::ParallaxGalleryControl.TimeSpanCellControl_79a563ff7dc4ead35befba3b86d4fe0fXamlApplyExtensions.XamlApplyHandler2 handler)
	{
	handler(instance);
	return instance;
	}

    /// <summary>
    /// The three delegate types each accept exactly one element type and return nothing, so a
    /// handler cannot swap in a different object.
    /// </summary>
    public delegate void XamlApplyHandler0(global::Windows.UI.Xaml.Controls.ColumnDefinition instance);
	public delegate void XamlApplyHandler1(global::Windows.UI.Xaml.Controls.TextBlock instance);
	public delegate void XamlApplyHandler2(global::Windows.UI.Xaml.Controls.Grid instance);
	}
}
