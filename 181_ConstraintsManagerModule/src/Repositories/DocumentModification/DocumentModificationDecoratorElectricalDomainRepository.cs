/*
 * Wraps another IElectricalDomainRepository and passes every call on to it with the same
 * arguments, returning its result unchanged. Calls that change the model are wrapped in a
 * try/finally that raises isNotificationSuspended, runs the inner call, then clears the flag and
 * sends one DocumentDataChangedMessage with isModified true through the messenger. Most of these
 * calls also bracket the inner call with undoManager.OnBeginModify and OnEndModify on the
 * document, the constraint, or both, nested so the ends close in reverse order. Lookups such as
 * the rule-type and scope-type lists go straight through, with no undo calls and no message.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Undo;
using Infrastructure.Messaging.Interfaces;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ConstraintsManager.Module.Repositories.DocumentModification;

internal class DocumentModificationDecoratorElectricalDomainRepository : IElectricalDomainRepository
{
    /// <summary>
    /// Channel for the DocumentDataChangedMessage sent after each wrapped call. This decorator is
    /// the sender.
    /// </summary>
    private readonly IMessenger messenger;
    /// <summary>
    /// The wrapped implementation that does the actual work. Every public member here delegates to
    /// it.
    /// </summary>
    private readonly IElectricalDomainRepository repository;
    /// <summary>
    /// Gets OnBeginModify and OnEndModify calls around many of the inner calls, on the document
    /// and/or constraint named in the call.
    /// </summary>
    private readonly IUndoManager undoManager;
    /// <summary>
    /// Set to true only while a wrapped inner call runs, and reset in each finally before
    /// SetDocumentModified is called. The closing call therefore always finds it false and sends
    /// its message.
    /// </summary>
    private bool isNotificationSuspended = false;

    /// <summary>
    /// The three collaborators are stored as given, with no checks. The messenger and undo manager
    /// are used only by the wrapping methods below.
    /// </summary>
    public DocumentModificationDecoratorElectricalDomainRepository(IElectricalDomainRepository repository, IMessenger messenger, IUndoManager undoManager)
    {
        this.messenger = messenger;
        this.repository = repository;
        this.undoManager = undoManager;
    }

    /// <summary>
    /// These lookups up to GetElectricalDiffPairsScopeTypes forward directly. They neither record
    /// undo nor send a message.
    /// </summary>
    public bool IsElectricalNetsRules(RuleType ruleDataRuleType)
    {
        return this.repository.IsElectricalNetsRules(ruleDataRuleType);
    }

    public bool IsElectricalDiffPairsRules(RuleType ruleDataRuleType)
    {
            return this.repository.IsElectricalDiffPairsRules(ruleDataRuleType);
    }

    public IReadOnlyList<RuleType> GetElectricalNetsRules()
    {
        return this.repository.GetElectricalNetsRules();
    }

    public IReadOnlyList<RuleType> GetElectricalDiffPairsRules()
    {
        return this.repository.GetElectricalDiffPairsRules();
    }

    public IReadOnlyList<RuleType> GetElectricalPinPairsRules()
    {
        return this.repository.GetElectricalPinPairsRules();
    }

    public IReadOnlyList<ScopeType> GetElectricalNetScopeTypes()
    {
        return this.repository.GetElectricalNetScopeTypes();
    }

    public IReadOnlyList<ScopeType> GetElectricalDiffPairsScopeTypes()
    {
        return this.repository.GetElectricalDiffPairsScopeTypes();
    }

    /// <summary>
    /// Sends a change message but makes no undo calls, so this default-rule addition is not
    /// bracketed in undoManager.
    /// </summary>
    public void AddDefaultElectricalNetsRule(IConstraintDocument document, IRuleData ruleData)
    {
        // Raised before delegating and lowered in finally. As a result, the change message below
        // goes out whether the inner call returns or throws.
        this.isNotificationSuspended = true;
        try
        {
            this.repository.AddDefaultElectricalNetsRule(document, ruleData);
        }
        finally
        {
            this.isNotificationSuspended = false;
            // The flag was just cleared, so this call reaches messenger.Send and publishes
            // DocumentDataChangedMessage(this, true).
            this.SetDocumentModified(true, nameof(this.AddDefaultElectricalNetsRule));
        }
    }

    public IElectricalNetsConstraintData CreateElectricalNetsConstraint(IConstraintDocument document, IScopeData scope)
    {
        this.isNotificationSuspended = true;
        try
        {
            // Only the document is bracketed, because the constraint is produced by the inner call
            // and has no prior state to record here.
            this.undoManager.OnBeginModify(document);
            var constraint = this.repository.CreateElectricalNetsConstraint(document, scope);
            this.undoManager.OnEndModify(document);
            // The return value is computed first, then the finally block runs. The message is
            // therefore sent before the caller receives the new constraint.
            return constraint;
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.CreateElectricalNetsConstraint));
        }
    }

    /// <summary>
    /// Unlike CreateElectricalNetsConstraint, this directive variant makes no undo calls. It only
    /// sends the change message.
    /// </summary>
    public IElectricalNetsConstraintData CreateDirectiveElectricalNetsConstraint(IConstraintDocument document, IScopeData scope)
    {
        this.isNotificationSuspended = true;
        try
        {
            return this.repository.CreateDirectiveElectricalNetsConstraint(document, scope);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.CreateDirectiveElectricalNetsConstraint));
        }
    }

    public void AddElectricalNetsRule(IConstraintDocument document, IElectricalNetsConstraintData constraint, IRuleData ruleData)
    {
        this.isNotificationSuspended = true;
        try
        {
            // The document is opened first, then the constraint. They are closed in the reverse
            // order so the two brackets nest.
            this.undoManager.OnBeginModify(document);
            this.undoManager.OnBeginModify(constraint);
            // If this call throws, the OnEndModify calls below are skipped. The finally block
            // still clears the flag and sends the message.
            this.repository.AddElectricalNetsRule(document, constraint, ruleData);
            this.undoManager.OnEndModify(constraint);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.AddElectricalNetsRule));
        }
    }

    /// <summary>
    /// Same nested document/constraint bracket as AddElectricalNetsRule, around removing all nets
    /// rules of the constraint.
    /// </summary>
    public void RemoveElectricalNetsRules(IConstraintDocument document, IElectricalNetsConstraintData constraint)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.undoManager.OnBeginModify(constraint);
            this.repository.RemoveElectricalNetsRules(document, constraint);
            this.undoManager.OnEndModify(constraint);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.RemoveElectricalNetsRules));
        }
    }

    /// <summary>
    /// Removes one rule, selected by ruleType, under the same nested bracket.
    /// </summary>
    public void RemoveElectricalNetsRule(IConstraintDocument document, IElectricalNetsConstraintData constraint,
        RuleType ruleType)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.undoManager.OnBeginModify(constraint);
            this.repository.RemoveElectricalNetsRule(document, constraint, ruleType);
            this.undoManager.OnEndModify(constraint);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.RemoveElectricalNetsRule));
        }
    }

    /// <summary>
    /// Cloning forwards without the flag, undo calls or a message.
    /// </summary>
    public IElectricalNetsConstraintSetData CloneElectricalNetsConstraintSet(
        IElectricalNetsConstraintSetData constraintSet)
    {
        return this.repository.CloneElectricalNetsConstraintSet(constraintSet);
    }

    /// <summary>
    /// The repositories argument is passed to the inner call unchanged. The document and constraint
    /// are bracketed in nested order.
    /// </summary>
    public void UpdateElectricalNetsConstraintSetFromData(IConstraintDocument document, IElectricalNetsConstraintData constraint,
        IRepository repositories)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.undoManager.OnBeginModify(constraint);
            this.repository.UpdateElectricalNetsConstraintSetFromData(document, constraint, repositories);
            this.undoManager.OnEndModify(constraint);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.UpdateElectricalNetsConstraintSetFromData));
        }
    }

    /// <summary>
    /// There is no document parameter, so only the constraint is bracketed. The change message is
    /// still sent.
    /// </summary>
    public void UpdateElectricalNetsConstraintFromData(IElectricalNetsConstraintData constraint,
        IElectricalNetsConstraintSetData constraintSet)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(constraint);
            this.repository.UpdateElectricalNetsConstraintFromData(constraint, constraintSet);
            this.undoManager.OnEndModify(constraint);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.UpdateElectricalNetsConstraintFromData));
        }
    }

    /// <summary>
    /// Both string conversions forward directly. The parser may return null, which goes back to the
    /// caller as is.
    /// </summary>
    public string GetElectricalNetsConstraintSetAsString(IElectricalNetsConstraintSetData constraintSet)
    {
        return this.repository.GetElectricalNetsConstraintSetAsString(constraintSet);
    }

    public IElectricalNetsConstraintSetData? GetElectricalNetsConstraintSetFromString(string text)
    {
        return this.repository.GetElectricalNetsConstraintSetFromString(text);
    }

    /// <summary>
    /// Building a constraint set from a name and rule map forwards without undo or a message.
    /// </summary>
    public IElectricalNetsConstraintSetData CreateElectricalNetsConstraintSet(string name,
        IReadOnlyDictionary<RuleType, IRuleData> electricalNetsRulesMap)
    {
        return this.repository.CreateElectricalNetsConstraintSet(name, electricalNetsRulesMap);
    }

    /// <summary>
    /// The bulk add sends one change message for the whole list, however many sets it holds, and
    /// makes no undo calls.
    /// </summary>
    public void AddElectricalNetsConstraintSets(IConstraintDocument document, IReadOnlyList<IElectricalNetsConstraintSetData> constraintSets)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.repository.AddElectricalNetsConstraintSets(document, constraintSets);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.AddElectricalNetsConstraintSets));
        }
    }

    /// <summary>
    /// A single set addition is bracketed on the document only, then reported by one message.
    /// </summary>
    public void AddElectricalNetsConstraintSet(IConstraintDocument document, IElectricalNetsConstraintSetData constraintSet)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.repository.AddElectricalNetsConstraintSet(document, constraintSet);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.AddElectricalNetsConstraintSet));
        }
    }

    /// <summary>
    /// Removal uses the same document-only bracket as AddElectricalNetsConstraintSet.
    /// </summary>
    public void RemoveElectricalNetsConstraintSet(IConstraintDocument document, IElectricalNetsConstraintSetData constraintSet)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.repository.RemoveElectricalNetsConstraintSet(document, constraintSet);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.RemoveElectricalNetsConstraintSet));
        }
    }

    /// <summary>
    /// Only the constraint is bracketed; the constraint set being assigned is not passed to
    /// undoManager.
    /// </summary>
    public void AssignConstraintSet(IElectricalNetsConstraintSetData constraintSet, IElectricalNetsConstraintData constraint)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(constraint);
            this.repository.AssignConstraintSet(constraintSet, constraint);
            this.undoManager.OnEndModify(constraint);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.AssignConstraintSet));
        }
    }

    /// <summary>
    /// Detach brackets the constraint alone and then sends the change message.
    /// </summary>
    public void DetachConstraintSet(IElectricalNetsConstraintData constraint)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(constraint);
            this.repository.DetachConstraintSet(constraint);
            this.undoManager.OnEndModify(constraint);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.DetachConstraintSet));
        }
    }

    /// <summary>
    /// The string and RuleType rule checks below forward directly, with no flag or message.
    /// </summary>
    public bool IsElectricalNetsRules(string text)
    {
        return this.repository.IsElectricalNetsRules(text);
    }

    public bool IsElectricalPinPairsRules(RuleType ruleDataRuleType)
    {
        return this.repository.IsElectricalPinPairsRules(ruleDataRuleType);
    }

    public bool IsElectricalPinPairsRules(string text)
    {
        return this.repository.IsElectricalPinPairsRules(text);
    }

    /// <summary>
    /// A null scope is passed through to the inner call unchanged. Only the document is bracketed.
    /// </summary>
    public IElectricalPinPairsConstraintData CreateElectricalPinPairsConstraint(IConstraintDocument document, IScopeData? scope)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            var constraint = this.repository.CreateElectricalPinPairsConstraint(document, scope);
            this.undoManager.OnEndModify(document);
            return constraint;
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.CreateElectricalPinPairsConstraint));
        }
    }

    /// <summary>
    /// ruleData may be null and is forwarded as is. The document and constraint are bracketed in
    /// nested order.
    /// </summary>
    public void AddElectricalPinPairsRule(IConstraintDocument document, IElectricalPinPairsConstraintData constraint, IRuleData? ruleData)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.undoManager.OnBeginModify(constraint);
            this.repository.AddElectricalPinPairsRule(document, constraint, ruleData);
            this.undoManager.OnEndModify(constraint);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.AddElectricalPinPairsRule));
        }
    }

    /// <summary>
    /// Same nested bracket, around removing the pin-pairs rule of the constraint.
    /// </summary>
    public void RemoveElectricalPinPairsRule(IConstraintDocument document, IElectricalPinPairsConstraintData constraint)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.undoManager.OnBeginModify(constraint);
            this.repository.RemoveElectricalPinPairsRule(document, constraint);
            this.undoManager.OnEndModify(constraint);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.RemoveElectricalPinPairsRule));
        }
    }

    /// <summary>
    /// Same shape as CreateElectricalPinPairsConstraint: document bracket, result returned, then
    /// the message from finally.
    /// </summary>
    public IElectricalPinPairsConstraintData AddElectricalPinPairsConstraint(IConstraintDocument document, IScopeData? scope)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            var constraint = this.repository.AddElectricalPinPairsConstraint(document, scope);
            this.undoManager.OnEndModify(document);
            return constraint;
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.AddElectricalPinPairsConstraint));
        }
    }

    /// <summary>
    /// The item to remove is identified by a scope, possibly null. Only the document is bracketed.
    /// </summary>
    public void RemoveElectricalPinPairsConstraint(IConstraintDocument document, IScopeData? removedItem)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.repository.RemoveElectricalPinPairsConstraint(document, removedItem);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.RemoveElectricalPinPairsConstraint));
        }
    }

    /// <summary>
    /// The diff-pairs members from here on use the same nested document-then-constraint bracket as
    /// the nets members.
    /// </summary>
    public void RemoveElectricalDiffPairsRules(IConstraintDocument document, IElectricalDiffPairsConstraintData constraint)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.undoManager.OnBeginModify(constraint);
            this.repository.RemoveElectricalDiffPairsRules(document, constraint);
            this.undoManager.OnEndModify(constraint);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.RemoveElectricalDiffPairsRules));
        }
    }

    /// <summary>
    /// Removes the single rule matching ruleType under the nested bracket.
    /// </summary>
    public void RemoveElectricalDiffPairsRule(IConstraintDocument document, IElectricalDiffPairsConstraintData constraint, RuleType ruleType)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.undoManager.OnBeginModify(constraint);
            this.repository.RemoveElectricalDiffPairsRule(document, constraint, ruleType);
            this.undoManager.OnEndModify(constraint);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.RemoveElectricalDiffPairsRule));
        }
    }

    /// <summary>
    /// Only the document is bracketed, since the constraint is created by the inner call.
    /// </summary>
    public IElectricalDiffPairsConstraintData CreateElectricalDiffPairsConstraint(IConstraintDocument document, IScopeData scope)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            var constraint = this.repository.CreateElectricalDiffPairsConstraint(document, scope);
            this.undoManager.OnEndModify(document);
            return constraint;
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.CreateElectricalDiffPairsConstraint));
        }
    }

    /// <summary>
    /// The directive variant makes no undo calls and only sends the change message.
    /// </summary>
    public IElectricalDiffPairsConstraintData CreateDirectiveElectricalDiffPairsConstraint(IConstraintDocument document, IScopeData scope)
    {
        this.isNotificationSuspended = true;
        try
        {
            return this.repository.CreateDirectiveElectricalDiffPairsConstraint(document, scope);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.CreateDirectiveElectricalDiffPairsConstraint));
        }
    }

    /// <summary>
    /// Overload picked by the parameter types. Both AssignConstraintSet overloads pass the same
    /// name to SetDocumentModified.
    /// </summary>
    public void AssignConstraintSet(IElectricalDiffPairsConstraintSetData constraintSet, IElectricalDiffPairsConstraintData constraint)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(constraint);
            this.repository.AssignConstraintSet(constraintSet, constraint);
            this.undoManager.OnEndModify(constraint);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.AssignConstraintSet));
        }
    }

    /// <summary>
    /// Brackets the constraint alone, as the nets DetachConstraintSet does.
    /// </summary>
    public void DetachConstraintSet(IElectricalDiffPairsConstraintData constraint)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(constraint);
            this.repository.DetachConstraintSet(constraint);
            this.undoManager.OnEndModify(constraint);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.DetachConstraintSet));
        }
    }

    /// <summary>
    /// Same nested bracket as AddElectricalNetsRule.
    /// </summary>
    public void AddElectricalDiffPairsRule(IConstraintDocument document, IElectricalDiffPairsConstraintData constraint,
        IRuleData ruleData)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.undoManager.OnBeginModify(constraint);
            this.repository.AddElectricalDiffPairsRule(document, constraint, ruleData);
            this.undoManager.OnEndModify(constraint);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.AddElectricalDiffPairsRule));
        }
    }

    /// <summary>
    /// Unlike CloneElectricalNetsConstraintSet, this clone runs inside the flag-and-notify wrapper.
    /// It sends a change message after returning, with no undo calls.
    /// </summary>
    public IElectricalDiffPairsConstraintSetData CloneElectricalDiffPairsConstraintSet(
        IElectricalDiffPairsConstraintSetData constraintSet)
    {
        this.isNotificationSuspended = true;
        try
        {
            return this.repository.CloneElectricalDiffPairsConstraintSet(constraintSet);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.CloneElectricalDiffPairsConstraintSet));
        }
    }

    /// <summary>
    /// The repositories argument is forwarded unchanged under the nested document/constraint
    /// bracket.
    /// </summary>
    public void UpdateElectricalDiffPairConstraintSetFromData(IConstraintDocument document, IElectricalDiffPairsConstraintData constraint,
        IRepository repositories)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.undoManager.OnBeginModify(constraint);
            this.repository.UpdateElectricalDiffPairConstraintSetFromData(document, constraint, repositories);
            this.undoManager.OnEndModify(constraint);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.UpdateElectricalDiffPairConstraintSetFromData));
        }
    }

    /// <summary>
    /// There is no document parameter, so only the constraint is bracketed.
    /// </summary>
    public void UpdateElectricalDiffPairConstraintFromData(IElectricalDiffPairsConstraintData constraint,
        IElectricalDiffPairsConstraintSetData constraintSet)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(constraint);
            this.repository.UpdateElectricalDiffPairConstraintFromData(constraint, constraintSet);
            this.undoManager.OnEndModify(constraint);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.UpdateElectricalDiffPairConstraintFromData));
        }
    }

    /// <summary>
    /// Like the nets default-rule addition: no undo calls, only the change message.
    /// </summary>
    public void AddDefaultElectricalDiffPairsRule(IConstraintDocument document, IRuleData ruleData)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.repository.AddDefaultElectricalDiffPairsRule(document, ruleData);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.AddDefaultElectricalDiffPairsRule));
        }
    }

    /// <summary>
    /// Unlike CreateElectricalNetsConstraintSet, this diff-pairs factory is wrapped and sends a
    /// change message once the set is built.
    /// </summary>
    public IElectricalDiffPairsConstraintSetData CreateElectricalDiffPairsConstraintSet(string name,
        IReadOnlyDictionary<RuleType, IRuleData> rules)
    {
        this.isNotificationSuspended = true;
        try
        {
            return this.repository.CreateElectricalDiffPairsConstraintSet(name, rules);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.CreateElectricalDiffPairsConstraintSet));
        }
    }

    /// <summary>
    /// Document-only bracket around adding one set, then one message.
    /// </summary>
    public void AddElectricalDiffPairsConstraintSet(IConstraintDocument document, IElectricalDiffPairsConstraintSetData constraintSet)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.repository.AddElectricalDiffPairsConstraintSet(document, constraintSet);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.AddElectricalDiffPairsConstraintSet));
        }
    }

    /// <summary>
    /// Wrapped in the same flag-and-notify pattern. Each call sends DocumentDataChangedMessage
    /// after the string is produced.
    /// </summary>
    public string GetElectricalDiffPairsConstraintSetAsString(IElectricalDiffPairsConstraintSetData constraintSet)
    {
        this.isNotificationSuspended = true;
        try
        {
            return this.repository.GetElectricalDiffPairsConstraintSetAsString(constraintSet);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.GetElectricalDiffPairsConstraintSetAsString));
        }
    } 
    
    /// <summary>
    /// Wrapped in the same pattern, so the message is sent after the check, whatever result it
    /// returns.
    /// </summary>
    public bool IsElectricalDiffPairsRules(string text)
    {
        this.isNotificationSuspended = true;
        try
        {
            return this.repository.IsElectricalDiffPairsRules(text);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.IsElectricalDiffPairsRules));
        }
    }

    /// <summary>
    /// Wrapped in the same pattern. A message is sent after parsing, including when the inner call
    /// throws.
    /// </summary>
    public IElectricalDiffPairsConstraintSetData GetElectricalDiffPairsConstraintSetFromString(string text)
    {
        this.isNotificationSuspended = true;
        try
        {
            return this.repository.GetElectricalDiffPairsConstraintSetFromString(text);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.GetElectricalDiffPairsConstraintSetFromString));
        }
    }

    /// <summary>
    /// Same document-only bracket as the nets set removal.
    /// </summary>
    public void RemoveElectricalDiffPairsConstraintSet(IConstraintDocument document, IElectricalDiffPairsConstraintSetData constraintSet)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.undoManager.OnBeginModify(document);
            this.repository.RemoveElectricalDiffPairsConstraintSet(document, constraintSet);
            this.undoManager.OnEndModify(document);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.RemoveElectricalDiffPairsConstraintSet));
        }
    }

    /// <summary>
    /// One message for the whole list and no undo calls, matching AddElectricalNetsConstraintSets.
    /// </summary>
    public void AddElectricalDiffPairsConstraintSets(IConstraintDocument document, IReadOnlyList<IElectricalDiffPairsConstraintSetData> constraintSets)
    {
        this.isNotificationSuspended = true;
        try
        {
            this.repository.AddElectricalDiffPairsConstraintSets(document, constraintSets);
        }
        finally
        {
            this.isNotificationSuspended = false;
            this.SetDocumentModified(true, nameof(this.AddElectricalDiffPairsConstraintSets));
        }
    }

    /// <summary>
    /// Forwards directly, with no flag or message.
    /// </summary>
    public bool IsRuleOptional(RuleType ruleType)
    {
        return this.repository.IsRuleOptional(ruleType);
    }

    /// <summary>
    /// Every caller in this class passes true for isModified and its own name via nameof. The
    /// message itself carries only the sender and isModified.
    /// </summary>
    private void SetDocumentModified(bool isModified = true, [CallerMemberName] string methodName = null)
    {

        // Returns without sending while a wrapped inner call is in progress.
        if (this.isNotificationSuspended)
        {
            return;
        }
        // The message carries this decorator as sender and the isModified value.
        this.messenger.Send(new DocumentDataChangedMessage(this, isModified));
    }

}
