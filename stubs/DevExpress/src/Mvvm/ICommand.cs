// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Mvvm {
    /// <summary>A command whose parameter has a type (DelegateCommand&lt;T&gt;).</summary>
    public interface ICommand<T> : System.Windows.Input.ICommand {
        bool CanExecute(T param);
        void Execute(T param);
    }
}
