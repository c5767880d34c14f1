namespace ConstraintsManager.UI.Infrastructure.ViewModels
{
    /// <summary>
    /// A screen model that is initialized with the options it is opened with.
    /// </summary>
    public interface IViewModel
    {
        void Initialize(object options = null);
    }
}
