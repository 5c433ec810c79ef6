/*
 * Holds NavigationCapsuleBackground, a string constant whose value equals its own name through
 * nameof.
 */
namespace ParallaxGalleryControl
{
    public static class ParallaxGalleryControlConsts
    {
        public const string NavigationCapsuleBackground = nameof(NavigationCapsuleBackground);
    }
}
