/*
 * Contract for one registered grid column: source and property types, converter, expression, field
 * name, a free Tag, and row and column placement.
 */
using System.Linq.Expressions;

namespace ConstraintsManager.Contracts.Views;

public interface IGridColumn
{
    Type SourceType { get; }
    Type PropertyType { get; }
    IGridCellValueConverter Converter { get; }
    Expression Expression { get; }
    string FieldName { get; }

    object Tag { get; set; }

    void SetPosition(int row, int column);
}
