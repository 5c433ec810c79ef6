namespace ParallaxGalleryControl
{
    /// <summary>
    /// Setup helpers of GenericJSON2Control; none is needed, as GenericJSON2Control builds its tree in code without them.
    /// </summary>
    internal static class GenericJSON2Control_91a54e1cbf015432b99ee2cd242933a5XamlApplyExtensions
	{
	}
}
