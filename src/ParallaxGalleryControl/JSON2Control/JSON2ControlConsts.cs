namespace ParallaxGalleryControl.JSON2Control
{
}
