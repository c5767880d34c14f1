/*
 * Builds the folder tree shown in the migration preview from the libraries, templates and models
 * that the migrator service will process, and reports selection changes to listeners. Reload
 * rebuilds the tree through BuildFolderTree. That method gathers distinct folder paths for each
 * kind and feeds each path into one shared, unnamed root FolderViewModel. A folder used by several
 * kinds therefore accumulates their counts and violations in a single node. After the items are
 * replaced, the selection is restored or the first item is selected, and GetSelection returns the
 * full paths of the selected folders.
 */
using System.Windows.Threading;
using LibraryMigrator.Engine;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Common;
using System.Linq;
using LibraryMigrator.Engine.ModelManager.Types;
using LibraryMigrator.Server.Properties;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Violations;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine.ComponentTemplateManager.Types;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Hierarchy;

public class FolderStructureBrowserViewModel : HierarchyBrowserBaseViewModel<FolderViewModel>, Preview.IFolderStructureBrowserViewModel
{
    private readonly ILibraryMigratorService migratorService;

    public FolderStructureBrowserViewModel(ILibraryMigratorService migratorService)
    {
        this.migratorService = migratorService;

        // Any change to SelectedItems, including one made while restoring the selection in Reload,
        // raises SelectionChanged with the collection as sender.
        SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;
    }

    public override string Header => Resources.GridHeader_FolderStructure;

    public override void Reload()
    {
        // Rebuilds the whole tree on every call before the selection is reconciled against the new
        // items.
        Items.ReplaceAllSuppressChangeEvents(BuildFolderTree());

        //удаление оставшихся после ресинхронизации выделенных элементов и добавление определения выделенных элементов
        Dispatcher.CurrentDispatcher.Invoke(() => TreeSelectionHelper.RestoreOrSelectFirst(SelectedItems, Items), DispatcherPriority.Render);
    }

    public event EventHandler SelectionChanged;

    public List<string> GetSelection()
    {
        return SelectedItems.Select(folder => folder.FullPath).ToList();
    }

    private IList<FolderViewModel> BuildFolderTree()
    {
        //Добавляем все компонентные библиотеки
        var flatComponentLibraryList = migratorService.GetLibraryListToProcess().Where(lib => lib.Kind == TLibraryKind.eComponent).ToList();

        // Paths are deduplicated case-insensitively, so "Lib\A" and "lib\a" become one folder
        // entry.
        var allComponentPathes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var lib in flatComponentLibraryList)
        {
            allComponentPathes.UnionWith(lib.ComponentList.Select(comp => comp.FolderPath));
        }

        //Добавляем все шаблоны компонентов
        var templateList = migratorService.ComponentTemplateManager.TemplateList.Where(template => !template.IsExistent).ToList();

        var allTemplatePathes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        allTemplatePathes.UnionWith(templateList.Select(template => template.FolderPath));

        //Добавляем модели
        var modelManager = migratorService.ModelManager;

        // Only models marked IsRequired get folders, and the same filter applies to the footprint
        // and simulation models below.
        var allSchematicModels = modelManager.GetModelList(ModelLibraryType.Sch).Where(model => model.IsRequired).ToList();
        var allSchematicModelPathes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        allSchematicModelPathes.UnionWith(allSchematicModels.Select(m => m.FolderPath));

        var allFootprintModels = modelManager.GetModelList(ModelLibraryType.Pcb).Where(model => model.IsRequired).ToList();
        var allFootprintModelPathes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        allFootprintModelPathes.UnionWith(allFootprintModels.Select(m => m.FolderPath));

        var allMathcadModels = modelManager.GetModelList(ModelLibraryType.Simulation).Where(model => model.IsRequired).ToList();
        var allMathcadModelPathes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        allMathcadModelPathes.UnionWith(allMathcadModels.Select(m => m.FolderPath));

        // Unnamed root with no FullPath; only its children, the top-level folders, are returned.
        var resultRoot = new FolderViewModel();

        // Component paths go in first with applyTypeOnlyToLastChild false, so every folder they
        // create along a path is typed Component. The later calls type only the final folder of
        // each path, overwriting its type, and leave intermediate folders unchanged.
        AddFullFolderPathesToGrid(allComponentPathes, FolderType.Component, false);
        AddModelPathesToGrid(allSchematicModels, allSchematicModelPathes, FolderType.Symbol);
        AddModelPathesToGrid(allFootprintModels, allFootprintModelPathes, FolderType.Footprint);
        AddModelPathesToGrid(allMathcadModels, allMathcadModelPathes, FolderType.Simulation);
        AddTemplatePathesToGrid(allTemplatePathes, FolderType.ComponentTemplate);

        return resultRoot.Children;

        void AddFullFolderPathesToGrid(ICollection<string> pathes, FolderType type, bool applyTypeOnlyToLastChild = true)
        {
            foreach (var path in pathes)
            {
                // Collects every component in this folder across all component libraries,
                // comparing paths case-insensitively.
                var components = flatComponentLibraryList.SelectMany(lib => lib.ComponentList.Where(comp => path.Equals(comp.FolderPath, StringComparison.OrdinalIgnoreCase))).ToList();

                var violations = new HashSet<ViolationPair>();

                // Skipped components add neither violations nor count, but the folder is still
                // added, with a count of zero if all of them are skipped.
                foreach (var component in components.Where(comp => !comp.IsSkipped))
                {
                    var vs = component.ViolationList.Select(v => new ViolationPair
                    {
                        Level = v.Level,
                        Description = v.ShortDescription
                    });
                    violations.UnionWith(vs);
                }

                resultRoot.AddChildRecursively(path, type, components.Count(comp => !comp.IsSkipped), violations, applyTypeOnlyToLastChild);
            }
        }

        void AddModelPathesToGrid(List<LibraryModel> models, ICollection<string> pathes, FolderType type, bool applyTypeOnlyToLastChild = true)
        {
            //Не отображаем модели в случае, когда необходимо оставиться без моделей
            if (LibraryMigrator.Contracts.Utils.ReleaseComponentsWithoutModels)
            {
                return;
            }

            foreach (var path in pathes)
            {
                var allFolderModels = models.Where(model => path.Equals(model.FolderPath, StringComparison.OrdinalIgnoreCase)).ToList();

                // Model folders carry no violations, and their count is the number of non-skipped
                // models in that folder.
                resultRoot.AddChildRecursively(path, type, allFolderModels.Count(model => !model.IsSkipped), new HashSet<ViolationPair>(), applyTypeOnlyToLastChild);
            }
        }

        void AddTemplatePathesToGrid(ICollection<string> pathes, FolderType type, bool applyTypeOnlyToLastChild = true)
        {
            foreach (var path in pathes)
            {
                var templates = templateList.Where(template => path.Equals(template.FolderPath, StringComparison.OrdinalIgnoreCase)).ToList();

                var violations = new HashSet<ViolationPair>();

                foreach (var template in templates)
                {
                    var vs = template.ViolationList.Select(v => new ViolationPair
                    {
                        Level = v.Level,
                        Description = v.ShortDescription
                    });
                    violations.UnionWith(vs);
                }

                // Templates are counted without a skip filter; templates with IsExistent set were
                // already left out of templateList.
                resultRoot.AddChildRecursively(path, type, templates.Count, violations, applyTypeOnlyToLastChild);
            }
        }
    }

    private void SelectedItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        SelectionChanged?.Invoke(sender, EventArgs.Empty);
    }
}
