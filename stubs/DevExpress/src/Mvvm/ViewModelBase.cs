// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Mvvm {
    /// <summary>An object that takes a parameter from its view.</summary>
    public interface ISupportParameter {
        object Parameter { get; set; }
    }

    /// <summary>
    /// A view model: it tells property changes, takes a parameter (OnParameterChanged runs on each
    /// new one) and finds services in its own container, then in ServiceContainer.Default.
    /// </summary>
    public abstract class ViewModelBase : BindableBase, ISupportParameter, ISupportServices {
        object parameter;
        IServiceContainer serviceContainer;
        protected ViewModelBase() {
        }
        public object Parameter {
            get { return parameter; }
            set {
                if(Equals(parameter, value))
                    return;
                parameter = value;
                OnParameterChanged(value);
                RaisePropertyChanged(nameof(Parameter));
            }
        }
        protected virtual void OnParameterChanged(object parameter) {
        }
        protected IServiceContainer ServiceContainer {
            get { return serviceContainer ?? (serviceContainer = new ServiceContainer(this)); }
        }
        IServiceContainer ISupportServices.ServiceContainer { get { return ServiceContainer; } }
        protected T GetService<T>() where T : class {
            return ServiceContainer.GetService<T>();
        }
    }
}
