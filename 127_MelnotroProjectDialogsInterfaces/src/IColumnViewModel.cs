/*
 * Settable layout of one grid column: bound field, header, order, visibility, grouping and width.
 */
namespace Melnotro.ProjectDialogs.Interfaces
{
    public interface IColumnViewModel
    {
        string FieldName { get; set; }
        string Header { get; set; }
        int VisibleIndex { get; set; }
        bool Visible { get; set; }
        int GroupIndex { get; set; }
        double Width { get; set; }
    }
}
