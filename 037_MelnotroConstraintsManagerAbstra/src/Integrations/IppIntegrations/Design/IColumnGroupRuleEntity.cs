/*
 * Rule column that holds child rule columns, so columns can nest.
 */
namespace Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design
{
    public interface IColumnGroupRuleEntity : IColumnRuleEntity
    {
        IColumnRuleEntity[] ChildrenColumns { get; }
    }
}
