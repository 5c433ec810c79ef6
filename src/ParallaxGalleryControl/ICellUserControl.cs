/*
 * Contract exposing a cell's SetttingsGroup.Item through a read-only CellItem property.
 */
using dalnefen.Toolkit14;

namespace ParallaxGalleryControl
{
    public interface ICellUserControl
    {
        SetttingsGroup.Item CellItem { get; }
    }
}
