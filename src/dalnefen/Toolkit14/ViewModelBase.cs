using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace dalnefen.Toolkit14
{
    /// <summary>
    /// Base of view models: raises PropertyChanged.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When true, PropertyChanged raised from another thread is posted to the context the view
        /// model was created on (when it had one); otherwise it is raised on the calling thread.
        /// </summary>
        public bool UseLocalDispather { get; set; }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var args = new PropertyChangedEventArgs(propertyName);
            if (UseLocalDispather && _context != null && _context != SynchronizationContext.Current)
            {
                _context.Post(_ => PropertyChanged?.Invoke(this, args), null);
                return;
            }
            PropertyChanged?.Invoke(this, args);
        }
    }
}
