/*
 * Presents one clearance scope item as a grid cell built from an ordered list of blocks: an
 * optional scope-type icon, the cell itself showing the item's name, and an optional warning icon.
 * The grid reads BlockCount and GetBlock by index, so list order is display order. Colours come
 * from resource brushes resolved once for the type, and the font colour follows the item's missing
 * or deleted state on every read.
 */
using Melnotro.Controls.Wpf.Helpers;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Physical.CellsPresenters;
using FastWpfGrid;
using System.Collections.Generic;
using System.Windows.Media;

namespace ConstraintsManager.UI.ViewModels.Clearances.CellPresenters;

internal class ScopeGridCellViewModel : GridCellSourceViewModel
{
    private static readonly Color missingFontColor;
    private static readonly Color commonFontColor;
    private static readonly Color borderColor;
    private static readonly Color backgroundColor;

    /// <summary>
    /// Runs once, before first use of the type, so every cell shares the same four resolved
    /// colours.
    /// </summary>
    static ScopeGridCellViewModel()
    {
        missingFontColor = ResourceHelper.GetSolidBrushByKey("SupplyChainRedBrush").Color;
        commonFontColor = ResourceHelper.GetSolidBrushByKey("TextBrush").Color;
        borderColor = ResourceHelper.GetSolidBrushByKey("ControlBorderBrush").Color;
        backgroundColor = ResourceHelper.GetSolidBrushByKey("TablePanelBackgroundBrush").Color;
    }

    private readonly List<IFastGridCellBlock> blocks = [];
    private readonly ClearanceItemViewModel sourceObject;

    public override Color? BorderColor => borderColor;
    public override Color? BackgroundColor => backgroundColor;
    public override Color? FontColor => sourceObject.IsMissing || sourceObject.IsDeleted ? missingFontColor : commonFontColor;
    public override int BlockCount => blocks.Count;
    public override string TextData => sourceObject.Name;

    public ScopeGridCellViewModel(ClearanceItemViewModel sourceObject) : base(sourceObject)
    {
        this.sourceObject = sourceObject;

        // Original scope adds no leading icon, so its text block becomes index 0.
        if (sourceObject is
           {
               ScopeType: not ScopeType.Original
           })
        {
            if (sourceObject.ScopeType == ScopeType.All)
            {
                blocks.Add(new IconBlockViewModel("pack://application:,,,/ConstraintsManager.UI;component/Images/AllNets.png"));
            }
            else
            {
                var iconName = sourceObject.ScopeType.ToString();

                // For a type named X, a predefined class item yields "AllXs", a user class yields
                // "XClass", and a non-class item keeps "X".
                if (sourceObject.IsClass)
                    iconName = sourceObject.IsPredefined ? $"All{iconName}s" : $"{iconName}Class";

                blocks.Add(new IconBlockViewModel($"pack://application:,,,/ConstraintsManager.UI;component/Images/{iconName}.png"));
            }
        }

        // The cell itself is the text block, placed after any leading icon and before the warning
        // icon.
        blocks.Add(this);
        if (sourceObject is { HasIntersection: true })
        {
            // The warning sits on the right and carries the item's name as its command parameter.
            IconBlockViewModel blockElement = new("pack://application:,,,/ConstraintsManager.UI;component/Images/Warning.png")
            {
                Position = FastGridBlockPosition.Right,
                ToolTip = GetIntersectionTooltip(),
                CommandParameter = sourceObject.Name
            };
            blocks.Add(blockElement);
        }
    }

    private string GetIntersectionTooltip()
    {
        return string.Format(Properties.Resources.ViewModel_NetClass_Intersection, sourceObject?.Name);
    }

    /// <summary>
    /// blockIndex must be below BlockCount, as the list indexer throws otherwise.
    /// </summary>
    public override IFastGridCellBlock GetBlock(int blockIndex)
    {
        return blocks[blockIndex];
    }

    /// <summary>
    /// Holds no editable value; the displayed text comes from TextData instead.
    /// </summary>
    public override object GetValue() => null;
    public override void SetValue(object value)
    {
    }
}
