namespace ParallaxGalleryControl
{
    /// <summary>
    /// Setup helpers of DefaultCellControl; none is needed, as DefaultCellControl's XAML is loaded without them.
    /// </summary>
    internal static class DefaultCellControl_f0a49d0a6a66441ee0363a6b9002f8a8XamlApplyExtensions
	{
	}
}
