/*
 * Wraps another physical domain repository and forwards each call to it. For calls that change the
 * document or its constraints, it also sends a DocumentDataChangedMessage, and for most of them it
 * brackets the wrapped call with undo manager begin and end notifications. Queries such as rule
 * lookups, string conversion, cloning and CreatePhysicalConstraintSet pass straight through with
 * no side effects. Each mutator sets isNotificationSuspended, opens undo brackets on the document
 * and/or the constraint, calls the wrapped repository, and closes the brackets in reverse order. A
 * finally block then clears the flag and sends the message, so a message follows every mutator
 * call, even one that throws.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Infrastructure.Messaging.Interfaces;

using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Undo;

namespace ConstraintsManager.Module.Repositories.DocumentModification;

/// <summary>
/// Decorator for the <see cref="IPhysicalDomainRepository"/> interface that asserts the document modified flag
/// when any of the methods that modify the document are called.
/// </summary>
internal class DocumentModificationDecoratorPhysicalDomainRepository : IPhysicalDomainRepository
{
    private readonly IMessenger messenger;
    private readonly IPhysicalDomainRepository repository;
    /// <summary>
    /// Receives OnBeginModify before and OnEndModify after a wrapped mutation; the target is either
    /// the document or a constraint cast to IConstraintData.
    /// </summary>
    private readonly IUndoManager undoManager;

    /// <summary>
    /// True only while a wrapped mutating call is running; SetDocumentModified checks it and skips
    /// sending while it is set.
    /// </summary>
    private bool isNotificationSuspended;

    public DocumentModificationDecoratorPhysicalDomainRepository(
        IPhysicalDomainRepository repository,
        IMessenger messenger,
        IUndoManager undoManager)
    {
        this.messenger = messenger;
        this.repository = repository;
        this.undoManager = undoManager;
    }

    #region IPhysicalDomainRepository interface implementation

    public bool IsPhysicalRule(RuleType ruleDataRuleType)
    {
        return repository.IsPhysicalRule(ruleDataRuleType);
    }

    public IReadOnlyList<RuleType> GetPhysicalRules()
    {
        return repository.GetPhysicalRules();
    }

    public IReadOnlyList<ScopeType> GetPhysicalScopeTypes()
    {
        return repository.GetPhysicalScopeTypes();
    }

    /// <summary>
    /// Only the document is bracketed here, because no constraint exists to bracket until the
    /// wrapped call returns one.
    /// </summary>
    public IPhysicalConstraintData CreatePhysicalConstraint(
        IConstraintDocument document,
        IScopeData scope)
    {
        isNotificationSuspended = true;

        try
        {
            undoManager.OnBeginModify(document);

            var constraint = repository.CreatePhysicalConstraint(document, scope);

            // Reached only when the wrapped call returns normally; if it throws, control passes to
            // the finally block without running this line.
            undoManager.OnEndModify(document);

            return constraint;
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Unlike CreatePhysicalConstraint, this method opens no undo bracket; only the change message
    /// follows the wrapped call.
    /// </summary>
    public IPhysicalConstraintData CreateDirectivePhysicalConstraint(
        IConstraintDocument document,
        IScopeData scope)
    {
        isNotificationSuspended = true;

        try
        {
            return repository.CreateDirectivePhysicalConstraint(document, scope);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void AddPhysicalRule(
        IConstraintDocument document,
        IPhysicalConstraintData constraint,
        IRuleData ruleData)
    {
        isNotificationSuspended = true;

        try
        {
            // The brackets nest: the document opens first, then the constraint. They close below
            // in reverse order, constraint first, so each begin is matched by the end at the same
            // depth.
            undoManager.OnBeginModify(document);
            // The cast hands the constraint to the undo manager as IConstraintData, the same form
            // used by every constraint bracket in this class.
            undoManager.OnBeginModify((IConstraintData)constraint);

            repository.AddPhysicalRule(document, constraint, ruleData);

            undoManager.OnEndModify((IConstraintData)constraint);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void RemovePhysicalRules(
        IConstraintDocument document,
        IPhysicalConstraintData constraint)
    {
        isNotificationSuspended = true;

        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify((IConstraintData)constraint);

            repository.RemovePhysicalRules(document, constraint);

            undoManager.OnEndModify((IConstraintData)constraint);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void RemovePhysicalRule(
        IConstraintDocument document,
        IPhysicalConstraintData constraint,
        RuleType ruleType)
    {
        isNotificationSuspended = true;

        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify((IConstraintData)constraint);

            repository.RemovePhysicalRule(document, constraint, ruleType);

            undoManager.OnEndModify((IConstraintData)constraint);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// No undo bracket is opened; the wrapped repository adds the default rule and only the change
    /// message follows.
    /// </summary>
    public void AddDefaultPhysicalRule(
        IConstraintDocument document,
        IRuleData ruleData)
    {
        isNotificationSuspended = true;

        try
        {
            repository.AddDefaultPhysicalRule(document, ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Converts between a constraint set and text with no document involved, so neither this method
    /// nor the two after it notifies or brackets.
    /// </summary>
    public string GetPhysicalConstraintSetAsString(IPhysicalConstraintSetData constraintSet)
    {
        return repository.GetPhysicalConstraintSetAsString(constraintSet);
    }

    public IPhysicalConstraintSetData GetPhysicalConstraintSetFromString(string text)
    {
        return repository.GetPhysicalConstraintSetFromString(text);
    }

    public bool IsPhysicalRules(string text)
    {
        return repository.IsPhysicalRules(text);
    }

    /// <summary>
    /// The whole list goes to the wrapped repository in one call, so one change message is sent per
    /// call rather than one per set, and no undo bracket is opened.
    /// </summary>
    public void AddPhysicalConstraintSets(
        IConstraintDocument document,
        IReadOnlyList<IPhysicalConstraintSetData> constraintSets)
    {
        isNotificationSuspended = true;

        try
        {
            repository.AddPhysicalConstraintSets(document, constraintSets);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Builds a set from a name and a rule map without touching any document, so nothing is
    /// reported as modified.
    /// </summary>
    public IPhysicalConstraintSetData? CreatePhysicalConstraintSet(
        string name,
        IReadOnlyDictionary<RuleType, IRuleData?> physicalRulesMap)
    {
        return repository.CreatePhysicalConstraintSet(name, physicalRulesMap);
    }

    public void AddPhysicalConstraintSet(
        IConstraintDocument document,
        IPhysicalConstraintSetData constraintSet)
    {
        isNotificationSuspended = true;

        try
        {
            // Only the document is bracketed, because adding a set changes the document's
            // collection rather than a single constraint.
            undoManager.OnBeginModify(document);

            repository.AddPhysicalConstraintSet(document, constraintSet);

            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// No document is passed in, so only the constraint is bracketed for undo; the message is still
    /// sent afterwards.
    /// </summary>
    public void AssignConstraintSet(
        IPhysicalConstraintSetData constraintSet,
        IPhysicalConstraintData constraint)
    {
        isNotificationSuspended = true;

        try
        {
            undoManager.OnBeginModify((IConstraintData)constraint);

            repository.AssignConstraintSet(constraintSet, constraint);

            undoManager.OnEndModify((IConstraintData)constraint);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// As with AssignConstraintSet, only the constraint is bracketed, since the method receives no
    /// document.
    /// </summary>
    public void DetachConstraintSet(IPhysicalConstraintData constraint)
    {
        isNotificationSuspended = true;

        try
        {
            undoManager.OnBeginModify((IConstraintData)constraint);

            repository.DetachConstraintSet(constraint);

            undoManager.OnEndModify((IConstraintData)constraint);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public void RemovePhysicalConstraintSet(
        IConstraintDocument document,
        IPhysicalConstraintSetData constraintSet)
    {
        isNotificationSuspended = true;

        try
        {
            undoManager.OnBeginModify(document);

            repository.RemovePhysicalConstraintSet(document, constraintSet);

            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Returns the wrapped repository's clone as is; cloning changes no document, so no message is
    /// sent.
    /// </summary>
    public IPhysicalConstraintSetData ClonePhysicalConstraintSet(IPhysicalConstraintSetData set)
    {
        return repository.ClonePhysicalConstraintSet(set);
    }

    /// <summary>
    /// The repositories parameter is a separate IRepository forwarded unchanged; it is not the
    /// wrapped repository field.
    /// </summary>
    public void UpdatePhysicalConstraintSetFromData(
        IConstraintDocument document,
        IPhysicalConstraintData constraint,
        IRepository repositories)
    {
        isNotificationSuspended = true;

        try
        {
            undoManager.OnBeginModify(document);
            undoManager.OnBeginModify((IConstraintData)constraint);

            repository.UpdatePhysicalConstraintSetFromData(document, constraint, repositories);

            undoManager.OnEndModify((IConstraintData)constraint);
            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Copies data from a set into the constraint, bracketing only the constraint because no
    /// document is passed.
    /// </summary>
    public void UpdatePhysicalConstraintFromData(
        IPhysicalConstraintData constraint,
        IPhysicalConstraintSetData constraintSet)
    {
        isNotificationSuspended = true;

        try
        {
            undoManager.OnBeginModify((IConstraintData)constraint);

            repository.UpdatePhysicalConstraintFromData(constraint, constraintSet);

            undoManager.OnEndModify((IConstraintData)constraint);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    public bool IsRuleOptional(RuleType ruleType)
    {
        return repository.IsRuleOptional(ruleType);
    }

    #endregion

    #region Protected and Private methods

    /// <summary>
    /// Sends a DocumentDataChangedMessage with this decorator as sender. Every caller here leaves
    /// isModified at true and clears isNotificationSuspended first, so each call reaches Send.
    /// </summary>
    private void SetDocumentModified(bool isModified = true, [CallerMemberName] string? methodName = null)
    {
        if (isNotificationSuspended)
        {
            return;
        }

        messenger.Send(new DocumentDataChangedMessage(this, isModified));
    }

    #endregion
}
