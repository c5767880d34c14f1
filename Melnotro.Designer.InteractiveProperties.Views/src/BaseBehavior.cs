using Melnotro.Designer.InteractiveProperties.Contracts;

namespace Melnotro.Designer.InteractiveProperties.Views
{
    /// <summary>
    /// A behaviour of a view model: which of its properties are visible and enabled, and which
    /// others to look at again when one changes.
    /// </summary>
    public abstract class BaseBehavior : IBehavior
    {
        protected BaseBehavior(BaseViewModel viewModel)
        {
            BaseViewModel = viewModel;
        }

        protected BaseViewModel BaseViewModel { get; }

        public virtual bool GetPropertyVisible(string propertyName) => true;

        public virtual bool GetPropertyEnabled(string propertyName) => true;

        public virtual void UpdateDependentProperties(string propertyName)
        {
        }

        public virtual void SetInitialState()
        {
        }

        protected void UpdatePropertyVisible(string propertyName) => BaseViewModel.RaisePropertyVisibleChanged(propertyName);

        protected void UpdatePropertyEnabled(string propertyName) => BaseViewModel.RaisePropertyEnabledChanged(propertyName);
    }

    /// <summary>
    /// A behaviour of view models of one type.
    /// </summary>
    public abstract class BaseBehavior<T> : BaseBehavior where T : BaseViewModel
    {
        protected BaseBehavior(BaseViewModel viewModel) : base(viewModel)
        {
        }

        protected T ViewModel => (T)BaseViewModel;
    }
}
