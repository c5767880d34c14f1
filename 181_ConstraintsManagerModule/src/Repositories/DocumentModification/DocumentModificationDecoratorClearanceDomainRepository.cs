/*
 * Wraps a clearance domain repository so that each change to clearance constraints, constraint
 * sets, creepage, z-axis clearance or filters also marks the document as modified, and most such
 * changes are also recorded for undo. Queries, text conversion and the Create and Clone methods
 * are forwarded unchanged. Each modifying method sets isNotificationSuspended and, where recorded,
 * brackets the inner call with IUndoManager.OnBeginModify and OnEndModify on the document and/or
 * the constraint it touches. In finally it then clears the flag and calls SetDocumentModified.
 * Because that call sits in finally, a DocumentDataChangedMessage goes out at the end of each
 * modifying call, after the inner work, even when the inner call throws.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Filters;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.Scopes.Nets;
using ConstraintsManager.Contracts.DataModels.Scopes.Objects;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Undo;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.Repositories.DocumentModification;

internal class DocumentModificationDecoratorClearanceDomainRepository : IClearanceDomainRepository
{
    private readonly IMessenger messenger;
    /// <summary>
    /// Wrapped repository that performs every operation; this decorator adds only undo bracketing
    /// and notification around it.
    /// </summary>
    private readonly IClearanceDomainRepository repository;
    /// <summary>
    /// Receives OnBeginModify before and OnEndModify after each recorded change, on the same
    /// objects and in mirrored order.
    /// </summary>
    private readonly IUndoManager undoManager;
    /// <summary>
    /// Set for the length of a modifying call, so that a SetDocumentModified call on this instance
    /// while the inner call runs sends nothing; the finally block clears it before sending the
    /// end-of-call message.
    /// </summary>
    private bool isNotificationSuspended;

    public DocumentModificationDecoratorClearanceDomainRepository(IClearanceDomainRepository repository, 
        IMessenger messenger, IUndoManager undoManager)
    {
        this.messenger = messenger;
        this.repository = repository;
        this.undoManager = undoManager;
    }

    /// <summary>
    /// Read-only queries from here through CreateClearanceConstraintSet are forwarded with no undo
    /// recording and no notification.
    /// </summary>
    public IReadOnlyList<ScopeType> GetClearanceScopeTypes()
    {
        return repository.GetClearanceScopeTypes();
    }

    public bool IsMatrixCreepageSupported()
    {
        return repository.IsMatrixCreepageSupported();
    }

    public string? GetClearanceConstraintSetAsString(IClearanceConstraintSetData? constraintSet)
    {
        return repository.GetClearanceConstraintSetAsString(constraintSet);
    }

    public IClearanceConstraintSetData? GetClearanceConstraintSetFromString(string text)
    {
        return repository.GetClearanceConstraintSetFromString(text);
    }

    public bool IsClearanceRules(string text)
    {
        return repository.IsClearanceRules(text);
    }

    /// <summary>
    /// Only forwarded; no undo record or message is produced here, unlike
    /// AddClearanceConstraintSet.
    /// </summary>
    public IClearanceConstraintSetData CreateClearanceConstraintSet(string name,
        Dictionary<ILayerData, IClearanceData> clearances, ICreepageData? creepage,
        IZAxisClearanceData? zAxisClearance)
    {
        return repository.CreateClearanceConstraintSet(name, clearances, creepage, zAxisClearance);
    }

    /// <summary>
    /// Records the document for undo around the add; the message is sent after OnEndModify, from
    /// finally.
    /// </summary>
    public void AddClearanceConstraintSet(IConstraintDocument document, IClearanceConstraintSetData constraintSet)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            repository.AddClearanceConstraintSet(document, constraintSet);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Not bracketed by the undo manager, so only the change message is produced.
    /// </summary>
    public void AddDefaultClearanceRule(IConstraintDocument document, IRuleData ruleData, IRepository repositories)
    {
        isNotificationSuspended = true;
        try
        {
            repository.AddDefaultClearanceRule(document, ruleData, repositories);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public IRuleData CloneDefaultClearanceRule(ILayerData subScope, IConstraintDocument document)
    {
        return repository.CloneDefaultClearanceRule(subScope, document);
    }

    /// <summary>
    /// The inner result is captured, the undo bracket is closed, and then the value is returned;
    /// finally still runs before the caller receives it, so the message is sent first.
    /// </summary>
    public IClearanceConstraintData AddClearanceConstraint(IConstraintDocument document, IScopeData fromScope)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            var c= repository.AddClearanceConstraint(document, fromScope);
            undoManager.OnEndModify(document);
            return c;
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// No undo bracket; the inner result is returned directly, and the message is sent from finally
    /// before control reaches the caller.
    /// </summary>
    public IClearanceConstraintData AddClearanceConstraintWithDefaultSubScope(IConstraintDocument document,
        IScopeData fromScope, IScopeData toScope, IRuleData ruleData)
    {
        isNotificationSuspended = true;
        try
        {
            return repository.AddClearanceConstraintWithDefaultSubScope(document, fromScope, toScope, ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Both document and constraint are opened for undo, document first, and closed in reverse
    /// order, so the constraint's record nests inside the document's.
    /// </summary>
    public void AddClearanceConstraint(IConstraintDocument document, IClearanceConstraintData constraint,
        IScopeData toScope, ILayerData subScope, IRuleData ruleData, IRepository repositories)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(constraint);
            repository.AddClearanceConstraint(document, constraint, toScope, subScope, ruleData, repositories);
            undoManager.OnEndModify(constraint);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Only the constraint is recorded, because no document is passed to this method.
    /// </summary>
    public void AddRuleToClearanceConstraint(IClearanceConstraintData constraint, IScopeData toScope, ILayerData subScope, IRuleData ruleData)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(constraint);
            repository.AddRuleToClearanceConstraint(constraint, toScope, subScope, ruleData);
            undoManager.OnEndModify(constraint);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Uses the same document-then-constraint nesting as the scope-adding overload; the creepage
    /// and z-axis add and remove methods below follow it too.
    /// </summary>
    public void ClearanceConstraintAddCreepage(IConstraintDocument document, IClearanceConstraintData constraint, IScopeData scopeData,
        IRuleData ruleData)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(constraint);
            repository.ClearanceConstraintAddCreepage(document, constraint, scopeData, ruleData);
            undoManager.OnEndModify(constraint);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void ClearanceConstraintAddZAxisClearance(IConstraintDocument document, IClearanceConstraintData constraint, IScopeData scopeData,
        IRuleData ruleData)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(constraint);
            repository.ClearanceConstraintAddZAxisClearance(document, constraint, scopeData, ruleData);
            undoManager.OnEndModify(constraint);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Removing a scope records both document and constraint, nested as above.
    /// </summary>
    public void RemoveScopeFromClearanceConstraint(IConstraintDocument document, IClearanceConstraintData constraint,
        IScopeData scope)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(constraint);
            repository.RemoveScopeFromClearanceConstraint(document, constraint, scope);
            undoManager.OnEndModify(constraint);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// This overload, which takes a sub-scope, records document and constraint; the overload below
    /// without a sub-scope brackets only the document.
    /// </summary>
    public void RemoveClearanceConstraint(IConstraintDocument document, IClearanceConstraintData constraint,
        IScopeData scope, ILayerData subScope)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(constraint);
            repository.RemoveClearanceConstraint(document, constraint, scope, subScope);
            undoManager.OnEndModify(constraint);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void RemoveClearanceConstraint(IConstraintDocument document, IClearanceConstraintData constraint,
        IScopeData scope)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            repository.RemoveClearanceConstraint(document, constraint, scope);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Assignment, detachment and reattachment of sets record only the constraint; the document
    /// argument is forwarded but not bracketed.
    /// </summary>
    public void AssignConstraintSet(IConstraintDocument document, IClearanceConstraintSetData constraintSet,
        IClearanceConstraintData constraint, IScopeData? ruleScope, IRepository repositories)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(constraint);
            repository.AssignConstraintSet(document, constraintSet, constraint, ruleScope, repositories);
            undoManager.OnEndModify(constraint);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void DetachConstraintSet(IConstraintDocument document, IClearanceConstraintData constraint, IScopeData? ruleScope, IRepository repositories)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(constraint);
            repository.DetachConstraintSet(document, constraint, ruleScope, repositories);
            undoManager.OnEndModify(constraint);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void ReattachClearanceRulesInMap(IConstraintDocument document, IClearanceConstraintData constraint,
        IScopeData? ruleScope, IRepository repositories)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(constraint);
            repository.ReattachClearanceRulesInMap(document, constraint, ruleScope, repositories);
            undoManager.OnEndModify(constraint);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Adds or removes an assigned set for one rule scope; the change is recorded on the constraint
    /// only.
    /// </summary>
    public void AddAssignedConstraintSet(IClearanceConstraintSetData constraintSet, IClearanceConstraintData constraint, IScopeData ruleScope)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(constraint);
            repository.AddAssignedConstraintSet(constraintSet, constraint, ruleScope);
            undoManager.OnEndModify(constraint);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void RemoveAssignedConstraintSet(IClearanceConstraintData constraint, IScopeData ruleScope)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(constraint);
            repository.RemoveAssignedConstraintSet(constraint, ruleScope);
            undoManager.OnEndModify(constraint);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Unlike the single-set AddClearanceConstraintSet, this bulk add of sets has no undo bracket,
    /// and it sends one message for the whole list.
    /// </summary>
    public void AddClearanceConstraintSets(IConstraintDocument document, IReadOnlyList<IClearanceConstraintSetData> constraintSets)
    {
        isNotificationSuspended = true;
        try
        {
            repository.AddClearanceConstraintSets(document, constraintSets);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Removing a set records the document, matching AddClearanceConstraintSet.
    /// </summary>
    public void RemoveClearanceConstraintSet(IConstraintDocument document, IClearanceConstraintSetData constraintSet)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            repository.RemoveClearanceConstraintSet(document, constraintSet);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void ClearanceConstraintRemoveCreepage(IConstraintDocument document, IClearanceConstraintData constraint,
        IScopeData scopeData)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(constraint);
            repository.ClearanceConstraintRemoveCreepage(document, constraint, scopeData);
            undoManager.OnEndModify(constraint);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void ClearanceConstraintRemoveZAxisClearance(IConstraintDocument document, IClearanceConstraintData constraint, IScopeData scopeData)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(constraint);
            repository.ClearanceConstraintRemoveZAxisClearance(document, constraint, scopeData);
            undoManager.OnEndModify(constraint);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Forwarded without notification; the nullable argument and result pass through as is.
    /// </summary>
    public IClearanceConstraintSetData? CloneClearanceConstraintSet(IClearanceConstraintSetData? set)
    {
        return repository.CloneClearanceConstraintSet(set);
    }

    /// <summary>
    /// Document and constraintData are bracketed with the usual nesting around the inner update.
    /// </summary>
    public void UpdateClearanceConstraintSetFromData(IConstraintDocument document, 
        IScopeData scopeData, IClearanceConstraintData constraintData, IRepository repositories)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(constraintData);
            repository.UpdateClearanceConstraintSetFromData(document, scopeData, constraintData, repositories);
            undoManager.OnEndModify(constraintData);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The multi-line call is a single inner call; the undo bracket closes only after it returns.
    /// </summary>
    public void UpdateClearanceConstraintFromConstraintSet(IConstraintDocument document,
        IClearanceConstraintData constraint,
        IScopeData scope,
        IClearanceConstraintSetData constraintSet, IRepository repositories)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify(constraint);
            repository.UpdateClearanceConstraintFromConstraintSet(document, 
                constraint, 
                scope,
                constraintSet, repositories);
            undoManager.OnEndModify(constraint);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Constraint and rule may be null and are forwarded as is; there is no undo bracket, and the
    /// message is sent whatever the inner call decides to remove.
    /// </summary>
    public void TryRemoveRuleIsNotOverridden(IConstraintDocument document, IClearanceConstraintData? constraint,
        IScopeData scopeData, IClearanceData? ruleData)
    {
        isNotificationSuspended = true;
        try
        {
            repository.TryRemoveRuleIsNotOverridden(document, constraint, scopeData, ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Forwarded without notification; only the add, remove and update filter methods below send a
    /// message.
    /// </summary>
    public IClearanceFilterData CreateClearanceFilter(string name, string expression)
    {
        return repository.CreateClearanceFilter(name, expression);
    }

    /// <summary>
    /// Filter add, bulk add, remove and update are not undo-bracketed; each sends one message after
    /// the inner call.
    /// </summary>
    public void AddClearanceFilter(IConstraintDocument document, IClearanceFilterData filterData)
    {
        isNotificationSuspended = true;
        try
        {
            repository.AddClearanceFilter(document, filterData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void AddClearanceFilters(IConstraintDocument document, IReadOnlyList<IClearanceFilterData> filterData)
    {
        isNotificationSuspended = true;
        try
        {
            repository.AddClearanceFilters(document, filterData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void RemoveClearanceFilter(IConstraintDocument document, IClearanceFilterData filterData)
    {
        isNotificationSuspended = true;
        try
        {
            repository.RemoveClearanceFilter(document, filterData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Takes no document argument, yet still sends the same document-changed message from finally.
    /// </summary>
    public void UpdateClearanceFilterFromData(IClearanceFilterData data, string newName, string newExpression)
    {
        isNotificationSuspended = true;

        try
        {
            repository.UpdateClearanceFilterFromData(data, newName, newExpression);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Sends a DocumentDataChangedMessage with this decorator as sender, and every caller here uses
    /// the default isModified of true. It returns without sending while the flag is set, which is
    /// why each caller clears the flag in finally before calling it.
    /// </summary>
    private void SetDocumentModified(bool isModified = true, [CallerMemberName] string methodName = null!)
    {
        if (isNotificationSuspended)
        {
            return;
        }

        messenger.Send(new DocumentDataChangedMessage(this, isModified));
    }
}
