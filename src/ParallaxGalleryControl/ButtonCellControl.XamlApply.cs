namespace ParallaxGalleryControl
{
    /// <summary>
    /// Setup helpers of ButtonCellControl; none is needed, as ButtonCellControl's XAML is loaded without them.
    /// </summary>
    internal static class ButtonCellControl_799a44c67486f12e43f99e851351871aXamlApplyExtensions
	{
	}
}
