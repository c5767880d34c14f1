/*
 * Builds the band and column layout for the width grid. A leading "Layers" band holds the
 * selection, color and name columns. After it comes one band per layer stack, each with Minimum,
 * Preferred and Maximum columns. Column names come from nameof on WidthLayers and WidthByLayer
 * members. Each stack band and its columns use the stack Id as a string for their band id.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.Models.Rules.Routing.Common;
using Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;
using DevExpress.Xpf.Grid;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Melnotro.ConstraintsManager.UI.Models.Rules.Routing.WidthPart;

public class WidthColumnManager
{
    public IEnumerable<ColumnBandViewModel> GetBandsWithColumns(ObservableCollection<LayerStackData> availableLayerStacks, bool isCanNotSelectLayer, bool isCanShowLayerColor, bool useImpedanceProfile)
    {
        var result = new List<ColumnBandViewModel>();
        result.Add(GetFirstBandColumn(isCanNotSelectLayer, isCanShowLayerColor));
        // A null stack collection yields only the leading layers band.
        if (availableLayerStacks != null)
        {

            foreach (var layerStack in availableLayerStacks)
            {
                var bandId = layerStack.Id.ToString();
                var bandName = layerStack.Name;

                var columns = GetColumns(bandId, bandName, useImpedanceProfile);
                var band = new ColumnBandViewModel(bandId, bandName, true, 1, columns, FixedStyle.None);
                result.Add(band);
            }
        }
        return result;
    }

    private ColumnBandViewModel GetFirstBandColumn(bool isCanNotSelectLayer, bool isCanShowLayerColor)
    {
        var columns = new List<ColumnViewModel>();

        // The selection column is hidden when isCanNotSelectLayer is true. It is 30 wide and fixed
        // in size.
        columns.Add(GetCustomColumn(nameof(WidthLayers.IsSelected), string.Empty, string.Empty, string.Empty, visible: !isCanNotSelectLayer, size: 30, isFixedSize: true, fixedStyle: FixedStyle.None, isReadOnly: true));
        columns.Add(GetCustomColumn(nameof(WidthLayers.LayerColor), string.Empty, string.Empty, string.Empty, visible: isCanShowLayerColor, size: 10, isFixedSize: true, fixedStyle: FixedStyle.Left, isReadOnly: true));
        // The name column uses "Layers" as both its name and description, is 120 wide, and is
        // pinned left.
        var layerNameColumn = GetCustomColumn("Layers", string.Empty, string.Empty, "Layers", visible: true, size: 120, fixedStyle: FixedStyle.Left, isReadOnly: true);
        columns.Add(layerNameColumn);
        return new ColumnBandViewModel("Layers", string.Empty, true, 1, columns, FixedStyle.None);
    }
    private IEnumerable<ColumnViewModel> GetColumns(string bandId, string bandName, bool useImpedanceProfile)
    {
        return new List<ColumnViewModel>()
        {
            GetCustomColumn(nameof(WidthByLayer.Minimum), bandId, bandName, visible: true, size: 120),
            GetCustomColumn(nameof(WidthByLayer.Preferred), bandId, bandName, visible: true, size: 120, isReadOnly: useImpedanceProfile),
            GetCustomColumn(nameof(WidthByLayer.Maximum), bandId, bandName, visible: true, size: 120)
        };
    }

    private ColumnViewModel GetCustomColumn(string columnName, string bandId, string bandName, string description = null, bool visible = false, double size = 120, bool isFixedSize = false, FixedStyle fixedStyle = FixedStyle.Left, bool isReadOnly = false)
    {
        // A null description falls back to the column name, so the Minimum column gets the
        // description "Minimum". The stack columns take the default Left fixed style because
        // GetColumns passes none.
        var result = new RoutingColumnViewModel(bandId, bandName, columnName, description ?? columnName, visible, 0, fixedStyle)
        {
            Size = size,
            IsFixedSize = isFixedSize,
            IsReadOnly = isReadOnly
        };
        return result;
    }
}
