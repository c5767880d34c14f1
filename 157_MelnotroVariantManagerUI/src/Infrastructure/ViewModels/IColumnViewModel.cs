/*
 * A column view model that raises IsVisibleChanged with the new flag; ColumnVisibilityBehavior
 * uses it to show or collapse the grid column whose Header is this object.
 */
namespace Melnotro.VariantManager.UI.Infrastructure.ViewModels
{
    using System;
    using System.ComponentModel;

    using Melnotro.VariantManager.Contracts.DataModel.Objects;

    public interface IColumnViewModel : INotifyPropertyChanged
    {
        event EventHandler<bool> IsVisibleChanged;

        string Name { get; }

        bool IsVisible { get; }

        int Order { get; set; }

        bool IsPinned { get; set; }

        IDataModel GetDataModel();
    }
}
