/*
 * Undo transaction contract that holds a modification context, which UpdateContext can replace,
 * and an empty flag. Revert and Execute report their outcome as bools. Begin and end modify hooks
 * come in matching pairs for documents, constraints, rules and scopes.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Undo.Context;

namespace ConstraintsManager.Contracts.Undo
{
    public interface ITransaction
    {
        IModificationContext Context { get; }
        bool IsEmpty { get; }

        bool Revert();
        bool Execute();
        void UpdateContext(IModificationContext context);

        void OnBeginModify(IConstraintDocument document);
        void OnEndModify(IConstraintDocument document);

        void OnBeginModify(IConstraintData constraint);
        void OnEndModify(IConstraintData constraint);

        void OnBeginModify(IRuleData rule);
        void OnEndModify(IRuleData rule);

        void OnBeginModify(IScopeData scope);
        void OnEndModify(IScopeData scope);
    }
}
