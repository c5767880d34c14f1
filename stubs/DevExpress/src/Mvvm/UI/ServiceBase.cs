// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;

namespace DevExpress.Mvvm.UI {
    /// <summary>
    /// A view service: a behaviour of a view element that offers itself to the view model. While
    /// attached, it is registered in the ServiceContainer of the element's DataContext (when that
    /// is an ISupportServices), and again whenever the DataContext changes.
    /// </summary>
    public abstract class ServiceBase : Behavior<FrameworkElement> {
        protected override void OnAttached() {
            base.OnAttached();
            AssociatedObject.DataContextChanged += OnDataContextChanged;
            Register(AssociatedObject.DataContext);
        }
        protected override void OnDetaching() {
            AssociatedObject.DataContextChanged -= OnDataContextChanged;
            base.OnDetaching();
        }
        void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            Register(e.NewValue);
        }
        void Register(object dataContext) {
            (dataContext as ISupportServices)?.ServiceContainer.RegisterService(this);
        }
    }
}
