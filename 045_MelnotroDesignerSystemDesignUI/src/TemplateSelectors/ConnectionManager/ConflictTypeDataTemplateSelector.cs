/*
 * Picks the DataTemplate for a connection address cell by building a resource key from a
 * grid-specific prefix (from GetTemplatePrefix), a conflict kind, and a From or To suffix. The
 * conflict details are read from the ModuleNetModel in the grid's focused row and current column,
 * not from the item itself. The unprefixed NoConflict key plus the suffix is used whenever any of
 * these is missing: an address conflict, the grid, the prefix, the focused net, or that net's
 * conflict. For example, with Direction To this gives NoConflictTo.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;
using DevExpress.Xpf.Grid;

namespace Melnotro.Designer.SystemDesign.UI.TemplateSelectors.ConnectionManager;

public class ConflictTypeDataTemplateSelector : ConflictTemplateSelectorBase
{
    private const string NoConflictTemplateName = "NoConflict";
    private const string TwoPinConflictTemplateName = "TwoPinConflict";
    private const string TwoPartTwoPinConflictTemplateName = "TwoPartTwoPinConflict";
    private const string TwoModuleTwoPinConflictTemplateName = "TwoModuleTwoPinConflict";
    
    /// <summary>
    /// Chooses the suffix: From gives "From", and every other value gives "To".
    /// </summary>
    public ConflictDirection Direction { get; set; }
    
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (item is not ConnectionAddressModel address)
        {
            return null;
        }
        var suffix = Direction == ConflictDirection.From
            ? "From"
            : "To";
        if (!address.HasConflict)
        {
            return GetDataTemplateFromResources(NoConflictTemplateName + suffix);
        }
        var grid = GetAddressGrid(container);
        if (grid is null)
        {
            return GetDataTemplateFromResources(NoConflictTemplateName + suffix);
        }
        var currentColumn = grid.CurrentColumn;
        var prefix = GetTemplatePrefix(grid);
        if (prefix is null)
        {
            return GetDataTemplateFromResources(NoConflictTemplateName + suffix);
        }
        var view = grid.View;
        var netSource = grid.GetCellValue(view.FocusedRowHandle, (GridColumn)currentColumn) as ModuleNetModel;
        if (netSource is null)
        {
            return GetDataTemplateFromResources(NoConflictTemplateName + suffix);
        }
        if (netSource.Conflict is null)
        {
            return GetDataTemplateFromResources(NoConflictTemplateName + suffix);
        }
        var templateName = GetTemplateName(netSource);
        return GetDataTemplateFromResources(prefix + templateName + suffix);
    }
    
    /// <summary>
    /// A ModuleNetConflict maps to "Conflict". Any other conflict is cast to ModuleNetPairConflict,
    /// and the FromPin is tested before the ToPin to decide which pin pair gets compared. If
    /// neither pin is the conflict source the method returns null, which string concatenation in
    /// SelectTemplate treats as empty, so the key becomes just prefix plus suffix.
    /// </summary>
    private static string GetTemplateName(ModuleNetModel netModel)
    {
        if (netModel.Conflict is ModuleNetConflict)
        {
            return "Conflict";
        }
        var pairConflict = (ModuleNetPairConflict)netModel.Conflict;
        var conflict = pairConflict!.CurrentConflict;
        var pairedConflict = pairConflict.PairConflict;
        var isSourcePinFromConflict = conflict.FromPin.IsConflictSource;
        if (isSourcePinFromConflict)
        {
            return GetConflictTemplateByPin(conflict.FromPin, pairedConflict.FromPin);
        }
        var isPairedPinFromConflict = conflict.ToPin.IsConflictSource;
        if (!isPairedPinFromConflict)
        {
            return null;
        }
        return GetConflictTemplateByPin(conflict.ToPin, pairedConflict.ToPin);
    }

    /// <summary>
    /// Example: pins in module 1 with PartIds 3 and 4 give TwoPartTwoPinConflict. The same module
    /// and the same part give TwoPinConflict. Different ModuleIds give TwoModuleTwoPinConflict
    /// whatever the parts are.
    /// </summary>
    private static string GetConflictTemplateByPin(PinModel currentPin, PinModel pairPin)
    {
        if (currentPin.PartId != pairPin.PartId && currentPin.ModuleId == pairPin.ModuleId)
        {
            return TwoPartTwoPinConflictTemplateName;
        }
        return currentPin.ModuleId == pairPin.ModuleId ? TwoPinConflictTemplateName : TwoModuleTwoPinConflictTemplateName;
    }
}
