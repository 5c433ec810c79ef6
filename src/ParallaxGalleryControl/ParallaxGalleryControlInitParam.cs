namespace ParallaxGalleryControl
{
}
