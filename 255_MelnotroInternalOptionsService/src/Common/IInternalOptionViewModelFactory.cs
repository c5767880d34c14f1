using Melnotro.InternalOptions.Service.ViewModel;

namespace Melnotro.InternalOptions.Service.Common
{
    /// <summary>Makes the view model of an option by its name.</summary>
    public interface IInternalOptionViewModelFactory
    {
        IInternalOptionViewModel CreateOptionViewModel(string optionName);
    }
}
