/*
 * Whether zone letters run along columns or along rows.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document
{
    public enum ZoneLetterPosition
    {
        Columns,
        Rows
    }
}
