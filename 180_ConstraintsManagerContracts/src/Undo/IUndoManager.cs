/*
 * Contract for an undo/redo manager that is also an ITransactionManager. Callers check whether
 * undo or redo is enabled, run them, and reset the history. Changes are grouped either through the
 * scope returned by StartTransaction or through a compound transaction that is begun and then
 * finished or cancelled. OnBeginModify and OnEndModify come in matching pairs for documents,
 * constraints, single rules, rule collections and scopes, so each edit is bracketed.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Undo.Context;

namespace ConstraintsManager.Contracts.Undo;

public interface IUndoManager : ITransactionManager
{                 
    bool DoUndo();
    bool DoRedo();
    bool IsUndoEnabled();
    bool IsRedoEnabled();
    void Reset();

    IUndoTransactionScope StartTransaction(ModificationContext context);
    void BeginCompoundTransaction(IModificationContext context);
    void FinishCompoundTransaction();
    void CancelCompoundTransaction();

    void OnBeginModify(IConstraintDocument document);
    void OnEndModify(IConstraintDocument document);

    void OnBeginModify(IConstraintData constraint);
    void OnEndModify(IConstraintData constraint);

    void OnBeginModify(IRuleData rule);
    void OnEndModify(IRuleData rule);
    void OnBeginModify(IEnumerable<IRuleData> rules);
    void OnEndModify(IEnumerable<IRuleData> rules);

    void OnBeginModify(IScopeData scope);
    void OnEndModify(IScopeData scope);
}
