using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Wpf.Core
{
    /// <summary>
    /// Base of the view models and bindable models: raises PropertyChanged for the named property,
    /// or for the calling property when no name is given.
    /// </summary>
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
