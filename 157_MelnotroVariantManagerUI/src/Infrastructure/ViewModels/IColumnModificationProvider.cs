/*
 * Exposes read-only commands for column edit, clone, delete, delete-all and show-properties
 * actions, which a view can bind to.
 */
namespace Melnotro.VariantManager.UI.Infrastructure.ViewModels
{
    using System.Windows.Input;

    public interface IColumnModificationProvider
    {
        ICommand EditColumnCommand { get; }

        ICommand CloneColumnCommand { get; }

        ICommand DeleteColumnCommand { get; }

        ICommand DeleteAllColumnsCommand { get; }

        ICommand ShowPropertiesCommand { get; }
    }
}
