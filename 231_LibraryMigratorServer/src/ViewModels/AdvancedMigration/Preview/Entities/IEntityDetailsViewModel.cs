/*
 * Declares a details pane that is refilled from a given entity view model.
 */
using System.ComponentModel;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Entities;

public interface IEntityDetailsViewModel : INotifyPropertyChanged
{
    void Reload(EntityBaseViewModel entity);
}
