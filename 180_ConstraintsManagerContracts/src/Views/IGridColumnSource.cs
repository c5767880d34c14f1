/*
 * Contract for registering typed grid columns from property expressions on an entity type. Each
 * Register method takes the property expression and a display name and returns the created
 * IGridColumn. In every overload defaultWidth defaults to 150 and may be null. Converters and
 * per-row read-only conditions are optional where they are offered.
 */
using System.Linq.Expressions;

namespace ConstraintsManager.Contracts.Views;

public interface IGridColumnSource
{
    /// <summary>
    /// Only text columns take isHighlighted, which is off by default.
    /// </summary>
    IGridColumn RegisterTextColumn<TEntity, TProperty>(
        Expression<Func<TEntity, TProperty>> expression, 
        string displayName, 
        IGridCellValueConverter converter = null,
        int? defaultWidth = 150, 
        Expression<Func<TEntity, bool>> isReadonlyCondition = null,
        bool isHighlighted = false);

    IGridColumn RegisterBoolColumn<TEntity>(
        Expression<Func<TEntity, bool>> expression, 
        string displayName,
        int? defaultWidth = 150, 
        Expression<Func<TEntity, bool>> isReadonlyCondition = null);
    
    /// <summary>
    /// Overload for nullable bool properties, so a column can show true, false or null, while the
    /// read-only condition stays a plain bool.
    /// </summary>
    IGridColumn RegisterBoolColumn<TEntity>(
        Expression<Func<TEntity, bool?>> expression, 
        string displayName,
        int? defaultWidth = 150, 
        Expression<Func<TEntity, bool>> isReadonlyCondition = null);

    IGridColumn RegisterEnumColumn<TEntity, TProperty>(
        Expression<Func<TEntity, TProperty>> expression, 
        string displayName, 
        IGridCellValueConverter converter = null,
        int? defaultWidth = 150, 
        Expression<Func<TEntity, bool>> isReadonlyCondition = null);

    /// <summary>
    /// Read-only columns bind only string properties and take no read-only condition.
    /// </summary>
    IGridColumn RegisterReadOnlyColumn<TEntity>(
        Expression<Func<TEntity, string>> expression, 
        string displayName,
        IGridCellValueConverter converter = null, 
        int? defaultWidth = 150);

    /// <summary>
    /// A column whose cells offer the values of a list each row gives (sourceListExpression).
    /// </summary>
    IGridColumn RegisterListColumn<TEntity, TProperty>(
        Expression<Func<TEntity, TProperty>> expression,
        Expression<Func<TEntity, List<TProperty>>> sourceListExpression,
        string displayName,
        IGridCellValueConverter converter = null,
        int? defaultWidth = 150,
        Expression<Func<TEntity, bool>> isReadonlyCondition = null);
}
