using System.ComponentModel;

namespace System
{
    /// <summary>
    /// Marks a view that tells its bindings of changes through PropertyChanged.
    /// </summary>
    public interface INotifyPropertyChangedSystem : INotifyPropertyChanged
    {
    }
}
