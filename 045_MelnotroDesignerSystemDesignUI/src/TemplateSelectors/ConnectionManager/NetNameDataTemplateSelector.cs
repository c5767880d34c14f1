/*
 * Picks the DataTemplate for a connection address's net-name cell. It returns NoConflictNetName
 * when any of these is missing: an address conflict, the grid, the grid prefix, the focused
 * ModuleNetModel, or that net's conflict. A conflicting net gets the grid prefix plus
 * ConflictCenterBlock for a ModuleNetPairConflict, or SingleConflictCenterBlock for any other
 * conflict type.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;
using DevExpress.Xpf.Grid;

namespace Melnotro.Designer.SystemDesign.UI.TemplateSelectors.ConnectionManager;

public class NetNameDataTemplateSelector : ConflictTemplateSelectorBase
{
    /// <summary>
    /// nameof resolves to the constant's own name, so the resource key is the literal text
    /// EmptyConflictNetName.
    /// </summary>
    private const string EmptyConflictNetName = nameof(NetNameDataTemplateSelector.EmptyConflictNetName);
    private const string NoConflictTemplateName = "NoConflictNetName";
    private const string PairConflictTemplateName = "ConflictCenterBlock";
    private const string SingleConflictTemplateName = "SingleConflictCenterBlock";

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (item is not ConnectionAddressModel address)
        {
            return null;
        }
        
        if (!address.HasConflict)
        {
            return GetDataTemplateFromResources(NoConflictTemplateName);
        }
        var grid = GetAddressGrid(container);
        if (grid is null)
        {
            return GetDataTemplateFromResources(NoConflictTemplateName);
        }
        var prefix = GetTemplatePrefix(grid);
        if (prefix is null)
        {
            return GetDataTemplateFromResources(NoConflictTemplateName);
        }
        var view = grid.View;
        var currentColumn = grid.CurrentColumn;
        var source = grid.GetCellValue(view.FocusedRowHandle, (GridColumn)currentColumn) as ModuleNetModel;
        if (source is null)
        {
            return GetDataTemplateFromResources(NoConflictTemplateName);
        }
        
        if (source.Conflict is null)
        {
            return GetDataTemplateFromResources(NoConflictTemplateName);
        }
        
        // This is tested only after a net conflict is confirmed, so an address without swap
        // support still shows NoConflictNetName when nothing conflicts. Its key carries no grid
        // prefix.
        if (address is { IsConnectionSwapSupported: false })
        {
            return GetDataTemplateFromResources(EmptyConflictNetName);
        }
        
        var templateName = source.Conflict is ModuleNetPairConflict
            ? prefix + PairConflictTemplateName
            : prefix + SingleConflictTemplateName;
        
        return GetDataTemplateFromResources(templateName);
    }
}
