namespace ConstraintsManager.UI.ViewModels.Common.GridSource;

/// <summary>
/// How the cells of a column are edited.
/// </summary>
public enum GridCellEditorType
{
    None,
    ReadOnly,
    Text,
    ComboBox,
    CheckBox,
}
