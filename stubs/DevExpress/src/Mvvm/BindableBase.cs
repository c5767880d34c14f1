// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DevExpress.Mvvm {
    /// <summary>An object that tells its property changes through PropertyChanged.</summary>
    public abstract class BindableBase : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>Raises PropertyChanged for the property (the calling one when none is named).</summary>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
