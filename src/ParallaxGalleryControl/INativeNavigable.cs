/*
 * Contract with one method, RaiseOnNavigatedTo, taking an untyped navigation argument.
 */
namespace ParallaxGalleryControl
{
    public interface INativeNavigable
    {
        void RaiseOnNavigatedTo (object e);
    }
}
