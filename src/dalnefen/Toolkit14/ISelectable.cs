/*
 * Contract for pushing a selected or unselected state into an implementer.
 */
namespace dalnefen.Toolkit14
{
    public interface ISelectable
    {
        void UpdateSelectionStatus(bool selected);
    }
}
