using System.Windows.Controls;

namespace Melnotro.Common.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// One cell of a tree view control that holds a text and its editor in the same place (one of
    /// them shown at a time).
    /// </summary>
    public class ColumnGridCellPanel : Grid
    {
    }
}
