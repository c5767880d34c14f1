/*
 * Builds a four-column table (reference, name, type, thickness) describing a run of consecutive
 * layers in one stack. The run starts at the given layer and takes at most the given count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.UI.ViewModels.Board;

public static class StackupInsertRawDetailsCreator
{
    public static DataTable Create(IStackupDocumentInternal document, LayerId layerId, int layersCount)
    {
        var dataTable = new DataTable(Properties.Resources.Choice_InsertRawSelected_TableName);
        dataTable.Columns.Add(Properties.Resources.Choice_InsertRawSelected_LayerRef);
        dataTable.Columns.Add(Properties.Resources.Choice_InsertRawSelected_LayerName);
        dataTable.Columns.Add(Properties.Resources.Choice_InsertRawSelected_LayerType);
        dataTable.Columns.Add(Properties.Resources.Choice_InsertRawSelected_LayerThickness);

        // The stack id comes from the layer id. If the stack is not found, the table is returned
        // with its columns but no rows.
        var layerStack = document.Stackup.Stacks.Dictionary.GetOrDefault(layerId.StackId, default(ILayerStack));

        if (layerStack == null)
            return dataTable;

        var isSearchStarted = false;
        foreach (var layer in layerStack.Layers)
        {
            // A count of zero or less stops the loop at once, so the table stays empty.
            if (layersCount <= 0)
                break;

            // Rows start at the matching layer itself. If the id never matches, no rows are added.
            // For example, with layers L1–L5, the start at L2 and a count of 2, the rows are L2
            // and L3.
            if (layer.LayerId == layerId)
                isSearchStarted = true;

            if (isSearchStarted && layersCount > 0)
            {
                var dataRow = dataTable.NewRow();
                dataRow[0] = layer.LayerNumber.HasValue ? $"L{layer.LayerNumber.Value}" : String.Empty;
                dataRow[1] = layer.DisplayName ?? layer.Name;
                dataRow[2] = layer.Type?.DisplayName;
                // A zero thickness leaves the cell blank.
                dataRow[3] = layer.Thickness.Value > 0
                    ? layer.Thickness.ToString()
                    : String.Empty;

                dataTable.Rows.Add(dataRow);
                layersCount--;
            }
        }
        return dataTable;
    }
}
