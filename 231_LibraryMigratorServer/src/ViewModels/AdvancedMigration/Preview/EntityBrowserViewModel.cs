using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine;
using LibraryMigrator.Engine.ComponentTemplateManager.Types;
using LibraryMigrator.Engine.Helpers;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Server.Services;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Entities;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview;

/// <summary>
/// The preview's list of entities: the components and component templates of the component types
/// selected in the type tree (a type with the types below it; the root, an empty path, is all of
/// them), or the components, models and templates of the folders selected in the folder tree. The
/// listed components' type is changed, or the listed (or selected) components are left out of the
/// migration or taken back in, each as one bulk change.
/// </summary>
public class EntityBrowserViewModel : NotifyPropertyChangedBase, IEntityBrowserViewModel
{
    private readonly ILibraryMigratorService migratorService;

    public EntityBrowserViewModel(ILibraryMigratorService migratorService)
    {
        this.migratorService = migratorService;
    }

    public event EventHandler EntityBulkChanged;

    public ObservableCollectionEx<EntityBaseViewModel> Entities { get; } = new ObservableCollectionEx<EntityBaseViewModel>();

    public ObservableCollectionEx<EntityBaseViewModel> SelectedEntities { get; } = new ObservableCollectionEx<EntityBaseViewModel>();

    public Task Reload(List<string> typeNames)
    {
        bool IsSelected(string componentTypeName)
        {
            var category = ComponentCategoryMapper.CategoryFromType(componentTypeName);
            return typeNames.Any(type => string.IsNullOrEmpty(type) || category.IsSameText(type) ||
                                         category.StartsWith(type + ComponentTypePathHelper.Separator, StringComparison.OrdinalIgnoreCase));
        }

        Show(Components().Where(component => IsSelected(component.ComponentTypeName)).Select(component => new ComponentViewModel(component))
            .Concat<EntityBaseViewModel>(Templates().Where(template => IsSelected(template.ComponentTypeName)).Select(template => new ComponentTemplateViewModel(template))));
        return Task.CompletedTask;
    }

    public Task ReloadFromFolder(List<string> folderPathes)
    {
        bool IsSelected(string folderPath) => folderPathes.Any(path => path.IsSameText(folderPath));

        Show(Components().Where(component => IsSelected(component.FolderPath)).Select(component => new ComponentViewModel(component))
            .Concat<EntityBaseViewModel>(migratorService.ModelManager.GetModelList(ModelLibraryType.Undefined)
                .Where(model => model.IsRequired && IsSelected(model.FolderPath)).Select(model => new ModelViewModel(model)))
            .Concat(Templates().Where(template => IsSelected(template.FolderPath)).Select(template => new ComponentTemplateViewModel(template))));
        return Task.CompletedTask;
    }

    public void ChangeTypeForAllComponents(string newType)
    {
        Entities.OfType<ComponentViewModel>().ToList().ForEach(component => component.ComponentType = newType);
        EntityBulkChanged?.Invoke(this, EventArgs.Empty);
    }

    public void ExcludeComponentsFromMigration(bool onlySelected)
    {
        SetExcluded(onlySelected, true);
    }

    public void IncludeComponentsToMigration(bool onlySelected)
    {
        SetExcluded(onlySelected, false);
    }

    /// <summary>
    /// Which models the migration needs follows the components it takes, so the engine works them
    /// out again.
    /// </summary>
    private void SetExcluded(bool onlySelected, bool excluded)
    {
        (onlySelected ? SelectedEntities : Entities).Where(entity => entity.IsExcludable).ToList()
            .ForEach(entity => entity.IsEntityExcluded = excluded);
        migratorService.UpdateModelsAttributes();
        EntityBulkChanged?.Invoke(this, EventArgs.Empty);
    }

    private IEnumerable<ServerComponent> Components() =>
        migratorService.GetLibraryListToProcess().Where(library => library.Kind == TLibraryKind.eComponent).SelectMany(library => library.ComponentList);

    private IEnumerable<ComponentTemplate> Templates() =>
        migratorService.ComponentTemplateManager.TemplateList.Where(template => !template.IsExistent);

    private void Show(IEnumerable<EntityBaseViewModel> entities)
    {
        SelectedEntities.Clear();
        Entities.ReplaceAllSuppressChangeEvents(entities.ToList());
    }
}
