/*
 * Turns the layer-symmetry errors reported by a stack info into a DataTable with one row per
 * error. Each row holds the property, the substack, and the two compared layers with their values;
 * missing layers and missing values get fallback text.
 */
using System;
using System.Data;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Editors
{
	public static class StackupNonSymmetryDetailsCreator
    {
	    /// <summary>
	    /// These indices match the order in which Create adds the columns.
	    /// </summary>
	    private const int PropertyColumnIndex = 0;
	    private const int StackColumnIndex = 1;
	    private const int Layer1NameColumnIndex = 2;
	    private const int Layer1ValueColumnIndex = 3;
	    private const int Layer2NameColumnIndex = 4;
	    private const int Layer2ValueColumnIndex = 5;

	    private const string TableName = "Layer stack symmetry mismatches:";
	    private const string PropertyColumnName = "Property";
	    private const string StackColumnName = "Substack";
	    private const string Layer1NameColumnName = "Layer1";
	    private const string Layer1ValueColumnName = "Value1";
	    private const string Layer2NameColumnName = "Layer2";
	    private const string Layer2ValueColumnName = "Value2";
	    private const string NoLayer = "No layer";

	    public static DataTable Create(IStackupDocumentInternal document, ILayerStackInfo stackInfo)
	    {
		    DataTable table = new DataTable(TableName);
		    table.Columns.Add(PropertyColumnName);
		    table.Columns.Add(StackColumnName);
		    table.Columns.Add(Layer1NameColumnName);
		    table.Columns.Add(Layer1ValueColumnName);
			table.Columns.Add(Layer2NameColumnName);
		    table.Columns.Add(Layer2ValueColumnName);

			// Rows follow the order of GetLayerSymmetryErrors; with no errors the table has its
			// columns and no rows.
			foreach (ILayerSymmetryError symmetryError in stackInfo.GetLayerSymmetryErrors())
		    {
				DataRow row = table.NewRow();

				// If there is no property but both layers exist, the mismatch is a layer type
				// mismatch and is labelled "Type". If there is no property and a layer is missing,
				// the cell stays unset.
				if (symmetryError.Property != null)
				{
					row[PropertyColumnIndex] = symmetryError.Property.ActualDisplayName;
				}
			    else if (symmetryError.Layer1 != null && symmetryError.Layer2 != null)
			    {
					row[PropertyColumnIndex] = "Type";
			    }

			    // The substack column shows the display name that the document's info service
			    // gives for the error's stack id.
			    row[StackColumnIndex] = document.StackupInfoService.GetLayerStackDisplayName(symmetryError.Stack.Id);

			    if (symmetryError.Layer1 != null)
			    {
				    row[Layer1NameColumnIndex] = symmetryError.Layer1.DisplayName;
					}
			    else
			    {
				    row[Layer1NameColumnIndex] = NoLayer;
			    }

			    // Value columns are addressed by name, which points at the same cells as the index
			    // constants. A missing value falls back to the layer's type display name, or to
			    // null if there is no layer or type.
			    if (symmetryError.Value1 != null)
			    {
				    row[Layer1ValueColumnName] = symmetryError.Value1;
			    }
			    else
			    {
				    row[Layer1ValueColumnName] = symmetryError.Layer1?.Type?.ActualDisplayName;
			    }

			    if (symmetryError.Layer2 != null)
			    {
				    row[Layer2NameColumnIndex] = symmetryError.Layer2.DisplayName;
			    }
			    else
			    {
				    row[Layer2NameColumnIndex] = NoLayer;
				}

			    if (symmetryError.Value2 != null)
			    {
				    row[Layer2ValueColumnName] = symmetryError.Value2;
			    }
			    else
			    {
				    row[Layer2ValueColumnName] = symmetryError.Layer2?.Type?.ActualDisplayName;
			    }

			    table.Rows.Add(row);
		    }

		    return table;
	    }
	}
}
