/*
 * A named view model that returns its underlying IValueObject through GetDataModel.
 */
namespace Melnotro.VariantManager.UI.Infrastructure.ViewModels
{
    using Melnotro.VariantManager.Contracts.DataModel.Objects;

    public interface IValueViewModel
    {
        string Name { get; }

        IValueObject GetDataModel();
    }
}
