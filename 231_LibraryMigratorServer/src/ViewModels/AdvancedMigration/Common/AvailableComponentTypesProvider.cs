/*
 * Fetches the component type tree from the migration directory service and turns it into view
 * models. Each node's FullName joins its ancestors' names and its own name through
 * ComponentTypePathHelper, built top-down by recursion.
 */
using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Interfaces;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Common;

/// <summary>
/// The server's component types as a tree to choose from (through the migration directory).
/// </summary>
public class AvailableComponentTypesProvider
{
    private readonly IMigrationDirectoryService directoryService;

    public AvailableComponentTypesProvider(IMigrationDirectoryService directoryService)
    {
        this.directoryService = directoryService;
    }

    public List<AvailableComponentTypeViewModel> GetHierarchy()
    {
        // No library configurations are passed. A null answer gives an empty list.
        var types = directoryService.GetAvailableComponentTypeList(new ILibraryConfiguration[0]) ?? new List<ComponentTypeTreeItem>();
        return types.Select(i => Convert(i, null)).ToList();
    }

    private static AvailableComponentTypeViewModel Convert(ComponentTypeTreeItem item, string parentName)
    {
        var result = new AvailableComponentTypeViewModel
        {
            Name = item.Name,
            FullName = LibraryMigrator.Engine.Helpers.ComponentTypePathHelper.Concat(parentName, item.Name),
        };
        // Children are converted with this node's FullName as their parent name, so each level
        // extends the path. Null children give none.
        result.Children.AddRange((item.Children ?? new List<ComponentTypeTreeItem>()).Select(i => Convert(i, result.FullName)));
        return result;
    }
}
