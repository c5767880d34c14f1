/*
 * Contract for appending several modification contexts into one multi-rule context.
 */
namespace ConstraintsManager.Contracts.Undo.Context;

public interface IMultiRuleModificationContext
{
    void Append(IModificationContext context);
}
