/*
 * Contract with async reload and edit-mode operations plus a synchronous group update.
 */
using System.Threading.Tasks;

namespace dalnefen.Toolkit14
{
    public interface IReloadData
    {
        Task ReloadDataAsync();
        Task EditModeAsync();

        void UpdateGroupData(SetttingsGroup group);
    }
}
