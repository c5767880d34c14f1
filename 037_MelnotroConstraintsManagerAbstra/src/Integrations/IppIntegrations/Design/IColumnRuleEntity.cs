/*
 * Rule column identified by name, with a visibility flag callers can set.
 */
namespace Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design
{
    public interface IColumnRuleEntity
    {
        string ColumnName { get; }
        bool IsVisible { get;set; }
    }
}
