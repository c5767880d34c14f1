/*
 * Wraps another IRulesRepository and forwards every public call to it, adding undo bracketing and
 * a document-changed notification to the calls that change rule data. Most changing methods run
 * the same sequence: set isNotificationSuspended, call undoManager.OnBeginModify on the affected
 * object, forward to the wrapped repository, call undoManager.OnEndModify on the same object, then
 * in a finally block clear the flag and call SetDocumentModified. SetDocumentModified then sends
 * one DocumentDataChangedMessage through the messenger. Read-only queries, plain clones and a few
 * silent setters forward with neither side effect. The flag is one field shared by every method of
 * the instance, and SetDocumentModified sends nothing while it is true.
 */
using System.Collections.Generic;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Mask;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.DataModels.Rules.Testpoints;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Undo;
using Infrastructure.Messaging.Interfaces;
using RT_PCB;

namespace ConstraintsManager.Module.Repositories.DocumentModification;

/// <summary>
/// Decorator over IRulesRepository that changes no rule data itself. Every value returned here is
/// exactly what the wrapped repository returned, so results and validation come from the inner
/// implementation.
/// </summary>
class DocumentModificationDecoratorRulesRepository : IRulesRepository
{
    /// <summary>
    /// True from the start of a wrapped operation until its finally block, and SetDocumentModified
    /// returns early while it holds. Each wrapper sets it to true and later to false without saving
    /// the earlier value, so after any wrapper finishes the field is false.
    /// </summary>
    bool isNotificationSuspended;
    /// <summary>
    /// Used only by SetDocumentModified, which sends at most one DocumentDataChangedMessage per
    /// wrapped operation.
    /// </summary>
    private readonly IMessenger messenger;
    /// <summary>
    /// The decorated repository. Each public method calls the inner member of the same name with
    /// the same arguments, so changing a signature here means changing the interface for both
    /// classes.
    /// </summary>
    private readonly IRulesRepository repository;
    /// <summary>
    /// Receives a matched OnBeginModify and OnEndModify around each bracketed change, always with
    /// the same object for both calls: a rule, a sub-item's owning Rule, a rule collection, or the
    /// document.
    /// </summary>
    private readonly IUndoManager undoManager;

    /// <summary>
    /// Stores the three collaborators exactly as given. No argument is checked, so a null one
    /// surfaces later as a NullReferenceException on first use, not here.
    /// </summary>
    public DocumentModificationDecoratorRulesRepository(IRulesRepository repository, IMessenger messenger, IUndoManager undoManager)
    {
        this.messenger = messenger;
        this.repository = repository;
        this.undoManager = undoManager;
    }

    /// <summary>
    /// Read-only lookup. The flag is not set, the undo manager is not called and no message is
    /// sent.
    /// </summary>
    public RuleGroup GetRuleGroupByType(RuleType ruleType)
    {
        return repository.GetRuleGroupByType(ruleType);
    }

    /// <summary>
    /// Creates a rule through the wrapped repository without undo bracketing. The return inside try
    /// runs the inner call first, and the finally then clears the flag and sends the message before
    /// the caller gets the new rule. If the inner call throws, the finally still sends the message
    /// and the exception then propagates to the caller.
    /// </summary>
    public IRuleData CreateDefaultRule(RuleType ruleType, IConstraintDocument document)
    {
        // Raising the flag here keeps SetDocumentModified silent until the finally lowers it, so
        // the operation reports exactly once, at its end.
        isNotificationSuspended = true;
        try
        {
            return repository.CreateDefaultRule(ruleType, document);
        }
        finally
        {
            // The flag must be cleared before the call below. If it were still true,
            // SetDocumentModified would return early and no message would go out for this
            // operation.
            isNotificationSuspended = false;
            // Runs whether the inner call succeeded or threw, so a failed creation is still
            // reported as a document change.
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Inserts a given rule object into the document. Like CreateDefaultRule it does not call the
    /// undo manager and relies only on the flag and the closing notification.
    /// </summary>
    public void AddRule(IConstraintDocument document, IRuleData ruleData)
    {
        isNotificationSuspended = true;
        try
        {
            repository.AddRule(document, ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Model for the bracketed setters that follow. SetRuleName(rule, "A") runs: flag true,
    /// OnBeginModify(rule), inner SetRuleName(rule, "A"), OnEndModify(rule), then in finally flag
    /// false and one DocumentDataChangedMessage(this, true).
    /// </summary>
    public void SetRuleName(IRuleData ruleData, string value)
    {
        isNotificationSuspended = true;
        try
        {
            // Comes before the inner change, so in call order the undo manager hears about the
            // rule before it is altered and again afterwards.
            undoManager.OnBeginModify(ruleData);

            repository.SetRuleName(ruleData, value);

            // This call sits inside the try, not the finally, so it is reached only when the inner
            // setter returns normally. An exception skips it, while the finally still clears the
            // flag and sends the message.
            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Same bracketing as SetRuleName. The comment string is passed on unchanged, and an empty or
    /// null comment is not checked here; the inner repository decides how to handle it.
    /// </summary>
    public void SetRuleComment(IRuleData ruleData, string value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetRuleComment(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The priority is a ushort, so a negative value cannot reach the inner repository through this
    /// method. Any narrower range is left to the inner implementation.
    /// </summary>
    public void SetRulePriority(IRuleData ruleData, ushort value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetRulePriority(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// No setter in this class compares the old and new values. Passing the current enabled state
    /// still produces a begin/end pair and a changed message.
    /// </summary>
    public void SetEnableRule(IRuleData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetEnableRule(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Pass-through with no flag, undo call or message, so this decorator does not announce the
    /// clone. Compare CloneClearanceRule, which sends a message.
    /// </summary>
    public IRuleData CloneRule(IRuleData ruleData, bool overrideSourceBoard)
    {
        return repository.CloneRule(ruleData, overrideSourceBoard);
    }

    /// <summary>
    /// Unlike CreateDefaultRule, which also takes a document and sends a notification, this
    /// overload forwards the rule type alone and has no side effects here.
    /// </summary>
    public IRuleData CreateRule(RuleType ruleType)
    {
        return repository.CreateRule(ruleType);
    }

    /// <summary>
    /// Changes the rule's first scope expression inside one undo bracket. The string is not
    /// validated here; ValidateScopeExpression is a separate check a caller can run first.
    /// </summary>
    public void SetRuleScopeExpressionValue(IRuleData ruleData, string value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetRuleScopeExpressionValue(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Counterpart for the second scope expression. Each call makes its own bracket and message, so
    /// setting both expressions takes two of each.
    /// </summary>
    public void SetRuleScopeExpression2Value(IRuleData ruleData, string value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetRuleScopeExpression2Value(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Validation query only. Nothing changes and nothing is reported, whatever the result.
    /// </summary>
    public bool ValidateScopeExpression(string scopeExpression)
    {
        return repository.ValidateScopeExpression(scopeExpression);
    }

    /// <summary>
    /// Takes no value. The rule alone is bracketed around the inner reattach call, and a message
    /// follows as for any edit.
    /// </summary>
    public void ReattachRule(IRuleData ruleData)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.ReattachRule(ruleData);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The AssemblyTestPoint setters below all take IAssemblyTestpointData and bracket that rule
    /// object. Each LengthValue is passed on as received, with units and ranges left to the inner
    /// repository.
    /// </summary>
    public void AssemblyTestPointSetMinSize(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetMinSize(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred size. No ordering between min, preferred and max is enforced in this class; each
    /// value is forwarded on its own.
    /// </summary>
    public void AssemblyTestPointSetPreferredSize(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetPreferredSize(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Max size. A value smaller than the current min is forwarded as is, because this layer reads
    /// neither value.
    /// </summary>
    public void AssemblyTestPointSetMaxSize(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetMaxSize(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// First of three hole setters. Editing min, max and preferred hole takes three separate
    /// begin/end pairs and three messages.
    /// </summary>
    public void AssemblyTestPointSetMinHole(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetMinHole(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The undo manager receives the whole testpoint rule object, not the single hole field being
    /// changed.
    /// </summary>
    public void AssemblyTestPointSetMaxHole(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetMaxHole(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred hole. As with every bracketed setter here, the message is sent even if the inner
    /// call fails.
    /// </summary>
    public void AssemblyTestPointSetPreferredHole(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetPreferredHole(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Grid origin X and Y are separate calls. Moving the origin on both axes takes two brackets
    /// and two DocumentDataChangedMessage sends.
    /// </summary>
    public void AssemblyTestPointSetGridOriginX(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetGridOriginX(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Y component of the grid origin, independent of the X setter above. Each sees the rule in
    /// whatever state the other left it.
    /// </summary>
    public void AssemblyTestPointSetGridOriginY(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetGridOriginY(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Grid size as a LengthValue. A zero or negative value is not rejected at this layer.
    /// </summary>
    public void AssemblyTestPointSetGridSize(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetGridSize(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Grid tolerance, forwarded unchanged inside a begin/end pair on the testpoint rule.
    /// </summary>
    public void AssemblyTestPointSetGridTolerance(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetGridTolerance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean switch. Only the inner UseGrid member is invoked; the stored grid origin, size and
    /// tolerance are passed nowhere by this call.
    /// </summary>
    public void AssemblyTestPointSetUseGrid(IAssemblyTestpointData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetUseGrid(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean flag forwarded inside the usual bracket. True and false take the identical path
    /// here.
    /// </summary>
    public void AssemblyTestPointSetUnderComponent(IAssemblyTestpointData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetUnderComponent(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The top and bottom side flags have independent setters, so this decorator allows both to be
    /// set false.
    /// </summary>
    public void AssemblyTestPointSetUseTopSide(IAssemblyTestpointData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetUseTopSide(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Bottom side counterpart of the setter above, with one message per call.
    /// </summary>
    public void AssemblyTestPointSetUseBottomSide(IAssemblyTestpointData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetUseBottomSide(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minimum spacing between testpoints, passed straight through after OnBeginModify.
    /// </summary>
    public void AssemblyTestPointSetMinInterSpacing(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetMinInterSpacing(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Clearance value forwarded as given. OnEndModify runs only if the inner call returns
    /// normally.
    /// </summary>
    public void AssemblyTestPointSetComponentBodyClearance(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetComponentBodyClearance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Board edge clearance. Like the other length setters it forwards a LengthValue without
    /// inspecting it.
    /// </summary>
    public void AssemblyTestPointSetBoardEdgeClearance(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetBoardEdgeClearance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Distance to pad hole. The rule object, not the distance, is what the undo manager receives.
    /// </summary>
    public void AssemblyTestPointSetDistanceToPadHole(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetDistanceToPadHole(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Last of the assembly testpoint length setters. It follows the same flag, bracket and notify
    /// sequence as the ones above.
    /// </summary>
    public void AssemblyTestPointSetDistanceToViaHole(IAssemblyTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AssemblyTestPointSetDistanceToViaHole(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Works on IAssemblyTestPointUsageData, a different rule interface from the testpoint setters
    /// above, and that object is what gets bracketed. The TestpointValidKind value is forwarded
    /// unchanged.
    /// </summary>
    public void SetAssemblyTestPointUsageKind(IAssemblyTestPointUsageData ruleData, TestpointValidKind value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetAssemblyTestPointUsageKind(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// AllowMultiple flag for the assembly usage rule. The fabrication counterpart further down
    /// calls an inner member named SetFabricationTestPointUsageAllowMultiply.
    /// </summary>
    public void SetAssemblyTestPointUsageAllowMultiple(IAssemblyTestPointUsageData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetAssemblyTestPointUsageAllowMultiple(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The FabricationTestPoint setters match the assembly ones member for member but take
    /// IFabricationTestpointData and call the Fabrication-prefixed inner members. A change to one
    /// family's wrapper does not affect the other.
    /// </summary>
    public void FabricationTestPointSetMinSize(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetMinSize(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred size for the fabrication testpoint, forwarded within a bracket on that rule.
    /// </summary>
    public void FabricationTestPointSetPreferredSize(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetPreferredSize(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Max size. There is no cross-check against the min or preferred size at this layer.
    /// </summary>
    public void FabricationTestPointSetMaxSize(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetMaxSize(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Min hole. Each hole setter is its own undoable unit from this decorator's point of view.
    /// </summary>
    public void FabricationTestPointSetMinHole(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetMinHole(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Max hole, with the flag raised for the duration of the inner call and lowered in finally.
    /// </summary>
    public void FabricationTestPointSetMaxHole(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetMaxHole(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred hole. An inner exception still leads to one message from the finally.
    /// </summary>
    public void FabricationTestPointSetPreferredHole(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetPreferredHole(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Grid origin X, set independently of the Y setter below.
    /// </summary>
    public void FabricationTestPointSetGridOriginX(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetGridOriginX(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Grid origin Y. A complete origin move needs this call and the X call, giving two messages.
    /// </summary>
    public void FabricationTestPointSetGridOriginY(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetGridOriginY(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Grid size. A zero size passes through unchecked here.
    /// </summary>
    public void FabricationTestPointSetGridSize(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetGridSize(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Grid tolerance, forwarded as received.
    /// </summary>
    public void FabricationTestPointSetGridTolerance(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetGridTolerance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Grid enable flag. The grid values themselves are not touched by this call.
    /// </summary>
    public void FabricationTestPointSetUseGrid(IFabricationTestpointData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetUseGrid(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Under-component flag. Both boolean values follow the same bracketed path.
    /// </summary>
    public void FabricationTestPointSetUnderComponent(IFabricationTestpointData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetUnderComponent(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Top side flag, independent of the bottom side setter.
    /// </summary>
    public void FabricationTestPointSetUseTopSide(IFabricationTestpointData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetUseTopSide(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Bottom side flag. Setting it has no effect on the top side flag through this class.
    /// </summary>
    public void FabricationTestPointSetUseBottomSide(IFabricationTestpointData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetUseBottomSide(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minimum spacing between fabrication testpoints.
    /// </summary>
    public void FabricationTestPointSetMinInterSpacing(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetMinInterSpacing(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Component body clearance. The undo bracket wraps the whole IFabricationTestpointData object.
    /// </summary>
    public void FabricationTestPointSetComponentBodyClearance(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetComponentBodyClearance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Board edge clearance, forwarded unchanged between OnBeginModify and OnEndModify.
    /// </summary>
    public void FabricationTestPointSetBoardEdgeClearance(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetBoardEdgeClearance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Distance to pad hole. As with every setter here, an unchanged value still produces a
    /// message.
    /// </summary>
    public void FabricationTestPointSetDistanceToPadHole(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetDistanceToPadHole(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Distance to via hole, the last of the fabrication testpoint length setters.
    /// </summary>
    public void FabricationTestPointSetDistanceToViaHole(IFabricationTestpointData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FabricationTestPointSetDistanceToViaHole(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Usage kind for fabrication testpoints. It brackets IFabricationTestPointUsageData, separate
    /// from the testpoint rule objects above.
    /// </summary>
    public void SetFabricationTestPointUsageKind(IFabricationTestPointUsageData ruleData, TestpointValidKind value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetFabricationTestPointUsageKind(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean for the fabrication usage rule. It forwards to the inner member with exactly this
    /// name.
    /// </summary>
    public void SetFabricationTestPointUsageAllowMultiply(IFabricationTestPointUsageData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetFabricationTestPointUsageAllowMultiply(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// SMD entry setters take ISMDEntryData. This one and the two below each forward a single bool
    /// within their own bracket.
    /// </summary>
    public void SetSMDEntryAnyAngel(ISMDEntryData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSMDEntryAnyAngel(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Corner entry flag. It is independent of the any-angle and side flags, since each has its own
    /// call.
    /// </summary>
    public void SetSMDEntryCorner(ISMDEntryData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSMDEntryCorner(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Side entry flag. Setting all three entry flags costs three begin/end pairs and three
    /// messages.
    /// </summary>
    public void SetSMDEntrySide(ISMDEntryData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSMDEntrySide(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Takes a RelativePercentValue rather than a length. It is forwarded untouched inside a
    /// bracket on ISMDNeckDownData.
    /// </summary>
    public void SetSMDNeckDownNeckDown(ISMDNeckDownData ruleData, RelativePercentValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSMDNeckDownNeckDown(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Distance on ISMDToCornerData, forwarded as a LengthValue with no check here.
    /// </summary>
    public void SetSMDToCornerDistance(ISMDToCornerData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSMDToCornerDistance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Distance on ISMDToPlaneData. It brackets that rule, which is a different interface from the
    /// corner rule above.
    /// </summary>
    public void SetSMDToPlaneDistance(ISMDToPlaneData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSMDToPlaneDistance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Passes the TimeNanosecondValue straight through. The falling and rising maxima live on
    /// different rule interfaces, each bracketed on its own object.
    /// </summary>
    public void SetFlightTimeFallingMaximum(IFlightTimeFallingData ruleData, TimeNanosecondValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetFlightTimeFallingMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Rising counterpart. Its bracket is on an IFlightTimeRisingData, so it never shares a bracket
    /// with the falling setter.
    /// </summary>
    public void SetFlightTimeRisingMaximum(IFlightTimeRisingData ruleData, TimeNanosecondValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetFlightTimeRisingMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minimum impedance as an ElectricResistanceValue. Min and max are set by separate calls, and
    /// neither checks the other here.
    /// </summary>
    public void SetMaxMinImpedanceMinimum(IMaxMinImpedanceData ruleData, ElectricResistanceValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetMaxMinImpedanceMinimum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum impedance. It is accepted even below the current minimum, because nothing compares
    /// the two at this layer.
    /// </summary>
    public void SetMaxMinImpedanceMaximum(IMaxMinImpedanceData ruleData, ElectricResistanceValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetMaxMinImpedanceMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// ElectricVoltageValue forwarded inside a bracket on the IOvershootFallingData rule.
    /// </summary>
    public void SetOvershootFallingMaximum(IOvershootFallingData ruleData, ElectricVoltageValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetOvershootFallingMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Rising overshoot maximum, bracketed on IOvershootRisingData and independent of the falling
    /// setter.
    /// </summary>
    public void SetOvershootRisingMaximum(IOvershootRisingData ruleData, ElectricVoltageValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetOvershootRisingMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum base value voltage on ISignalBaseValueData, forwarded unchanged.
    /// </summary>
    public void SetSignalBaseValueMaximum(ISignalBaseValueData ruleData, ElectricVoltageValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSignalBaseValueMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// StimulusKind enum value. The four other stimulus setters below share the same
    /// ISignalStimulusData, so a full stimulus edit takes five brackets and five messages.
    /// </summary>
    public void SetSignalStimulusKind(ISignalStimulusData ruleData, StimulusKind value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSignalStimulusKind(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// SignalLevelKind start level. Every enum value takes the identical forwarding path.
    /// </summary>
    public void SetSignalStimulusStartLevel(ISignalStimulusData ruleData, SignalLevelKind value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSignalStimulusStartLevel(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Start and stop times are set independently. A stop time earlier than the start is not caught
    /// at this layer.
    /// </summary>
    public void SetSignalStimulusStartTime(ISignalStimulusData ruleData, TimeNanosecondValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSignalStimulusStartTime(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Stop time, forwarded as a TimeNanosecondValue inside the stimulus rule bracket.
    /// </summary>
    public void SetSignalStimulusStopTime(ISignalStimulusData ruleData, TimeNanosecondValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSignalStimulusStopTime(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Period time. A zero or negative period is not filtered here.
    /// </summary>
    public void SetSignalStimulusPeriodTime(ISignalStimulusData ruleData, TimeNanosecondValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSignalStimulusPeriodTime(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minimum top value voltage on ISignalTopValueData.
    /// </summary>
    public void SetSignalTopValueMinimum(ISignalTopValueData ruleData, ElectricVoltageValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSignalTopValueMinimum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Falling slope maximum as a TimeNanosecondValue, bracketed on ISlopeFallingData.
    /// </summary>
    public void SetSlopeFallingMaximum(ISlopeFallingData ruleData, TimeNanosecondValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSlopeFallingMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Rising slope maximum, a separate rule interface from the falling one above.
    /// </summary>
    public void SetSlopeRisingMaximum(ISlopeRisingData ruleData, TimeNanosecondValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSlopeRisingMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Supply net voltage, forwarded on ISupplyNetsData with the usual bracket and message.
    /// </summary>
    public void SetSupplyNetsVoltage(ISupplyNetsData ruleData, ElectricVoltageValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetSupplyNetsVoltage(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Undershoot falling maximum, an ElectricVoltageValue passed through unchanged.
    /// </summary>
    public void SetUndershootFallingMaximum(IUndershootFallingData ruleData, ElectricVoltageValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetUndershootFallingMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Undershoot rising maximum, bracketed on its own IUndershootRisingData object.
    /// </summary>
    public void SetUndershootRisingMaximum(IUndershootRisingData ruleData, ElectricVoltageValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetUndershootRisingMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// LengthValue forwarded inside a bracket on IPlaneClearanceData.
    /// </summary>
    public void SetPlaneClearanceClearance(IPlaneClearanceData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetPlaneClearanceClearance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Component clearance setters all bracket the same IComponentClearanceData. This one forwards
    /// a LengthValue.
    /// </summary>
    public void SetComponentClearanceVertical(IComponentClearanceData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetComponentClearanceVertical(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Horizontal clearance, set separately from the vertical one above.
    /// </summary>
    public void SetComponentClearanceHorizontal(IComponentClearanceData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetComponentClearanceHorizontal(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean display option for the clearance rule, forwarded inside the bracket.
    /// </summary>
    public void SetComponentClearanceShowActual(IComponentClearanceData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetComponentClearanceShowActual(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean option, forwarded unchanged. The setters in this group neither read nor depend on
    /// each other here.
    /// </summary>
    public void SetComponentClearanceDontCheckWithout3DBody(IComponentClearanceData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetComponentClearanceDontCheckWithout3DBody(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Check-by-boundary flag, one more independent boolean on the same rule object.
    /// </summary>
    public void SetComponentClearanceCheckByBoundary(IComponentClearanceData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetComponentClearanceCheckByBoundary(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// VerticalClearanceMode enum. The vertical distance set by SetComponentClearanceVertical is
    /// not altered by this call at this layer.
    /// </summary>
    public void SetComponentClearanceVerticalMode(IComponentClearanceData ruleData, VerticalClearanceMode value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetComponentClearanceVerticalMode(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// ComponentOrientationKind value forwarded within a bracket on IComponentOrientationsData.
    /// </summary>
    public void SetComponentOrientation(IComponentOrientationsData ruleData, ComponentOrientationKind value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetComponentOrientation(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Height setters take IHeightData. Min, preferred and max are three independent calls with no
    /// ordering check here.
    /// </summary>
    public void SetHeightMinimum(IHeightData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetHeightMinimum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred height, forwarded as a LengthValue.
    /// </summary>
    public void SetHeightPreferred(IHeightData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetHeightPreferred(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum height. A value below the minimum is still forwarded.
    /// </summary>
    public void SetHeightMaximum(IHeightData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetHeightMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Top layer permission flag, independent of the bottom layer setter below.
    /// </summary>
    public void SetPermittedLayersUseTopLayer(IPermittedLayersData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetPermittedLayersUseTopLayer(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Bottom layer permission flag. This decorator lets both flags be false at once.
    /// </summary>
    public void SetPermittedLayersUseBottomLayer(IPermittedLayersData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetPermittedLayersUseBottomLayer(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Room setters all bracket the same IRoomDefinitionData. This flag and the component lock
    /// below are separate calls.
    /// </summary>
    public void SetRoomDefinitionRoomLocked(IRoomDefinitionData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetRoomDefinitionRoomLocked(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Component lock flag for the room, forwarded unchanged.
    /// </summary>
    public void SetRoomDefinitionComponentLocked(IRoomDefinitionData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetRoomDefinitionComponentLocked(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Room coordinates X1, X2, Y1 and Y2 are four separate calls. Redefining a rectangle produces
    /// four brackets and four messages, and the rule holds partly updated coordinates between them.
    /// </summary>
    public void SetRoomDefinitionX1(IRoomDefinitionData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetRoomDefinitionX1(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// X2 coordinate. No check that it differs from or exceeds X1 happens here.
    /// </summary>
    public void SetRoomDefinitionX2(IRoomDefinitionData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetRoomDefinitionX2(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Y1 coordinate, forwarded as a LengthValue.
    /// </summary>
    public void SetRoomDefinitionY1(IRoomDefinitionData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetRoomDefinitionY1(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Y2 coordinate, the last of the four corner setters.
    /// </summary>
    public void SetRoomDefinitionY2(IRoomDefinitionData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetRoomDefinitionY2(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// RoomPlacementType enum value, forwarded within the room bracket.
    /// </summary>
    public void SetRoomDefinitionPlacement(IRoomDefinitionData ruleData, RoomPlacementType value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetRoomDefinitionPlacement(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// ConfinementStyle enum value, forwarded unchanged.
    /// </summary>
    public void SetRoomDefinitionStyle(IRoomDefinitionData ruleData, ConfinementStyle value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetRoomDefinitionStyle(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Takes an IPCB_Rule and an IRepository and is not bracketed for undo. Only the flag and the
    /// finally message wrap the inner call.
    /// </summary>
    public void SetRoomFromPcbRule(IRoomDefinitionData ruleData, IPCB_Rule constraint, IRepository repo)
    {
        isNotificationSuspended = true;
        try
        {
            repository.SetRoomFromPcbRule(ruleData, constraint, repo);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Return path setters bracket IReturnPathData. This one forwards a gap length.
    /// </summary>
    public void SetReturnPathGap(IReturnPathData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetReturnPathGap(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean exclusion flag for the return path rule.
    /// </summary>
    public void SetReturnPathExcludePadOrViasVoids(IReturnPathData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetReturnPathExcludePadOrViasVoids(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Passes an IImpedanceProfileData reference. The undo manager receives the return path rule,
    /// not the profile object.
    /// </summary>
    public void SetReturnPathImpedance(IReturnPathData ruleData, IImpedanceProfileData value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetReturnPathImpedance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The enable flag and the distance below are separate setters, so switching the flag off does
    /// not clear the stored distance through this class.
    /// </summary>
    public void SetReturnPathMaxStitchViaDistanceEnabled(IReturnPathData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetReturnPathMaxStitchViaDistanceEnabled(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum stitch via distance, forwarded even while the enable flag is off.
    /// </summary>
    public void SetReturnPathMaxStitchViaDistance(IReturnPathData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetReturnPathMaxStitchViaDistance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Reference net name as a string. An empty or null name is not checked here.
    /// </summary>
    public void SetReturnPathReferenceNetName(IReturnPathData ruleData, string value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetReturnPathReferenceNetName(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// TReferenceNetKind value. It is set independently of the reference net name above.
    /// </summary>
    public void SetReturnPathReferenceNetKind(IReturnPathData ruleData, TReferenceNetKind value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetReturnPathReferenceNetKind(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }


    /// <summary>
    /// Pass-through. Unlike CreateDefaultRule, which also receives a document, this sends no
    /// message and does no undo bracketing.
    /// </summary>
    public IRuleData CloneDefaultCreepageRule(IConstraintDocument document)
    {
        return repository.CloneDefaultCreepageRule(document);
    }

    /// <summary>
    /// Creepage distance, bracketed on ICreepageData.
    /// </summary>
    public void SetCreepageDistance(ICreepageData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetCreepageDistance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean for internal layers on the creepage rule, forwarded unchanged.
    /// </summary>
    public void SetCreepageIgnoreInternalLayers(ICreepageData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetCreepageIgnoreInternalLayers(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Polygon pour flag, the third independent creepage setter.
    /// </summary>
    public void SetCreepageApplyToPolygonPour(ICreepageData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetCreepageApplyToPolygonPour(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }


    /// <summary>
    /// Same silent pass-through pattern as CloneDefaultCreepageRule: no flag, no undo and no
    /// message.
    /// </summary>
    public IRuleData CloneDefaultZAxisClearanceRule(IConstraintDocument document)
    {
        return repository.CloneDefaultZAxisClearanceRule(document);
    }

    /// <summary>
    /// Z-axis clearance distance, bracketed on IZAxisClearanceData.
    /// </summary>
    public void SetZAxisClearanceDistance(IZAxisClearanceData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetZAxisClearanceDistance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Back drilling setters bracket IBackDrillingData. Stub length is forwarded as a LengthValue.
    /// </summary>
    public void SetBackDrillingStubLength(IBackDrillingData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetBackDrillingStubLength(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Oversize length, forwarded unchanged.
    /// </summary>
    public void SetBackDrillingOverSize(IBackDrillingData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetBackDrillingOverSize(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Plus and minus tolerances are separate calls, with no symmetry enforced here.
    /// </summary>
    public void SetBackDrillingTolerancePlus(IBackDrillingData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetBackDrillingTolerancePlus(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minus tolerance. The sign convention of the value is left to the inner repository.
    /// </summary>
    public void SetBackDrillingToleranceMinus(IBackDrillingData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetBackDrillingToleranceMinus(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Top layer flag for back drilling, independent of the bottom flag.
    /// </summary>
    public void SetBackDrillingUseTopLayer(IBackDrillingData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetBackDrillingUseTopLayer(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Bottom layer flag. Both flags may be set false through this decorator.
    /// </summary>
    public void SetBackDrillingUseBottomLayer(IBackDrillingData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetBackDrillingUseBottomLayer(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Length setters bracket ILengthData. Minimum and maximum lengths are independent calls.
    /// </summary>
    public void SetLengthMinimum(ILengthData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetLengthMinimum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum length. There is no comparison with the minimum at this layer.
    /// </summary>
    public void SetLengthMaximum(ILengthData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetLengthMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum delay as a TimePicosecondValue, a finer unit than the nanosecond setters used
    /// elsewhere.
    /// </summary>
    public void SetLengthMaximumDelay(ILengthData ruleData, TimePicosecondValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetLengthMaximumDelay(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minimum delay, forwarded as a TimePicosecondValue.
    /// </summary>
    public void SetLengthMinimumDelay(ILengthData ruleData, TimePicosecondValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetLengthMinimumDelay(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Switching to delay units forwards only the flag. No stored length or delay value is
    /// converted at this layer.
    /// </summary>
    public void SetLengthUseDelayUnits(ILengthData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetLengthUseDelayUnits(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Matched lengths setters bracket IMatchedLengthsData. This one forwards a length tolerance.
    /// </summary>
    public void SetMatchedLengthsTolerance(IMatchedLengthsData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetMatchedLengthsTolerance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Delay tolerance counterpart in TimePicosecondValue.
    /// </summary>
    public void SetMatchedLengthsDelay(IMatchedLengthsData ruleData, TimePicosecondValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetMatchedLengthsDelay(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean for diff pair length matching, forwarded unchanged.
    /// </summary>
    public void SetMatchedLengthsWithinDiffPairLength(IMatchedLengthsData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetMatchedLengthsWithinDiffPairLength(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Delay-units flag for matched lengths. The tolerance values above are not converted here.
    /// </summary>
    public void SetMatchedLengthsUseDelayUnits(IMatchedLengthsData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetMatchedLengthsUseDelayUnits(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Source/target string, forwarded without parsing or validation.
    /// </summary>
    public void SetMatchedLengthsSourceTarget(IMatchedLengthsData ruleData, string value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetMatchedLengthsSourceTarget(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Phase matching enable flag. The phase tolerances below are set independently.
    /// </summary>
    public void SetMatchedLengthsPhaseMatching(IMatchedLengthsData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetMatchedLengthsPhaseMatching(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Phase tolerance as a length, stored through the inner repository regardless of the phase
    /// matching flag.
    /// </summary>
    public void SetMatchedLengthsPhaseTolerance(IMatchedLengthsData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetMatchedLengthsPhaseTolerance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Phase delay tolerance as a TimePicosecondValue.
    /// </summary>
    public void SetMatchedLengthsPhaseDelayTolerance(IMatchedLengthsData ruleData, TimePicosecondValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetMatchedLengthsPhaseDelayTolerance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Phase distance, the last matched lengths setter, with the same bracket and message.
    /// </summary>
    public void SetMatchedLengthsPhaseDistance(IMatchedLengthsData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetMatchedLengthsPhaseDistance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The via count is an int, so a negative count can reach the inner repository; nothing checks
    /// it here.
    /// </summary>
    public void SetMaximumViaCountViaCount(IMaximumViaCountData ruleData, int value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetMaximumViaCountViaCount(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Parallel segment setters bracket IParallelSegmentData. The gap is forwarded as a
    /// LengthValue.
    /// </summary>
    public void SetParallelSegmentGap(IParallelSegmentData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetParallelSegmentGap(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Limit length, set independently of the gap.
    /// </summary>
    public void SetParallelSegmentLimit(IParallelSegmentData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetParallelSegmentLimit(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// LayerCheckingType enum value forwarded inside the parallel segment bracket.
    /// </summary>
    public void SetParallelSegmentCheckingType(IParallelSegmentData ruleData, LayerCheckingType value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetParallelSegmentCheckingType(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Stub length on IStubLengthData, forwarded unchanged.
    /// </summary>
    public void SetStubLengthLength(IStubLengthData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetStubLengthLength(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Single boolean on IViasUnderSMDData. True and false take the same path.
    /// </summary>
    public void SetViasUnderSMDAllow(IViasUnderSMDData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetViasUnderSMDAllow(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Unpoured polygon flag. This one and the next are independent booleans on the same rule.
    /// </summary>
    public void SetUnpouredPolygonAllowShelved(IUnpouredPolygonData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetUnpouredPolygonAllowShelved(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Second unpoured polygon flag, with its own bracket and message.
    /// </summary>
    public void SetUnpouredPolygonAllowModified(IUnpouredPolygonData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SetUnpouredPolygonAllowModified(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Rule-level advanced switch for polygon connect style. The by-type setters below are not
    /// touched by it here.
    /// </summary>
    public void PolygonConnectStyleSetAdvanced(IPolygonConnectStyleData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PolygonConnectStyleSetAdvanced(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The by-type setters pass the rule and an IPolygonConnectStyleByTypeData entry, but only
    /// ruleData goes to the undo manager. By-layer setters elsewhere bracket item.Rule instead.
    /// </summary>
    public void PolygonConnectStyleTypeSetAirGap(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PolygonConnectStyleTypeSetAirGap(ruleData, connectTypeData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Conductor width for one connect type entry, bracketed on the owning ruleData passed
    /// separately.
    /// </summary>
    public void PolygonConnectStyleTypeSetConductorWidth(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PolygonConnectStyleTypeSetConductorWidth(ruleData, connectTypeData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean that accompanies the min distance setter below. Each is forwarded independently.
    /// </summary>
    public void PolygonConnectStyleTypeSetIsMinDistanceDefined(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PolygonConnectStyleTypeSetIsMinDistanceDefined(ruleData, connectTypeData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minimum distance for one connect type, stored through the inner repository whatever the
    /// defined flag says.
    /// </summary>
    public void PolygonConnectStyleTypeSetMinDistance(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PolygonConnectStyleTypeSetMinDistance(ruleData, connectTypeData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// PlaneConnectStyle enum for one connect type entry. The power plane group below uses the same
    /// enum type.
    /// </summary>
    public void PolygonConnectStyleTypeSetConnectStyle(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, PlaneConnectStyle value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PolygonConnectStyleTypeSetConnectStyle(ruleData, connectTypeData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// PlaneRotation value for one entry, forwarded unchanged.
    /// </summary>
    public void PolygonConnectStyleTypeSetRotation(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, PlaneRotation value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PolygonConnectStyleTypeSetRotation(ruleData, connectTypeData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// ConductorsCountType value for one entry. connectTypeData reaches the inner repository but
    /// not the undo manager.
    /// </summary>
    public void PolygonConnectStyleTypeSetConductorsCount(IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, ConductorsCountType value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PolygonConnectStyleTypeSetConductorsCount(ruleData, connectTypeData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Power plane connect style has both rule-level setters, up to ConductorsCount, and by-type
    /// setters that also take an IPowerPlaneConnectStyleByTypeData.
    /// </summary>
    public void PowerPlaneConnectStyleSetAdvanced(IPowerPlaneConnectStyleData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PowerPlaneConnectStyleSetAdvanced(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Rule-level air gap. The by-type air gap setter further down targets a single entry instead.
    /// </summary>
    public void PowerPlaneConnectStyleSetAirGap(IPowerPlaneConnectStyleData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PowerPlaneConnectStyleSetAirGap(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Rule-level expansion length, forwarded unchanged.
    /// </summary>
    public void PowerPlaneConnectStyleSetExpansion(IPowerPlaneConnectStyleData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PowerPlaneConnectStyleSetExpansion(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Rule-level conductor width on IPowerPlaneConnectStyleData.
    /// </summary>
    public void PowerPlaneConnectStyleSetConductorWidth(IPowerPlaneConnectStyleData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PowerPlaneConnectStyleSetConductorWidth(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Rule-level PlaneConnectStyle enum value.
    /// </summary>
    public void PowerPlaneConnectStyleSetConnectStyle(IPowerPlaneConnectStyleData ruleData, PlaneConnectStyle value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PowerPlaneConnectStyleSetConnectStyle(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Rule-level ConductorsCountType, the last setter without an entry argument.
    /// </summary>
    public void PowerPlaneConnectStyleSetConductorsCount(IPowerPlaneConnectStyleData ruleData, ConductorsCountType value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PowerPlaneConnectStyleSetConductorsCount(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// By-type air gap. Only ruleData is bracketed, although the change is aimed at
    /// connectTypeData.
    /// </summary>
    public void PowerPlaneConnectStyleTypeSetAirGap(IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PowerPlaneConnectStyleTypeSetAirGap(ruleData, connectTypeData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// By-type expansion, forwarded with both the rule and the entry.
    /// </summary>
    public void PowerPlaneConnectStyleTypeSetExpansion(IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PowerPlaneConnectStyleTypeSetExpansion(ruleData, connectTypeData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// By-type conductor width, following the same undo target rule as the other entry setters
    /// here.
    /// </summary>
    public void PowerPlaneConnectStyleTypeSetConductorWidth(IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PowerPlaneConnectStyleTypeSetConductorWidth(ruleData, connectTypeData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// By-type connect style enum for one entry.
    /// </summary>
    public void PowerPlaneConnectStyleTypeSetConnectStyle(IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, PlaneConnectStyle value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PowerPlaneConnectStyleTypeSetConnectStyle(ruleData, connectTypeData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// By-type conductor count, the last power plane setter.
    /// </summary>
    public void PowerPlaneConnectStyleTypeSetConductorsCount(IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, ConductorsCountType value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PowerPlaneConnectStyleTypeSetConductorsCount(ruleData, connectTypeData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Solder mask setters bracket ISolderMaskExpansionData. The top expansion is forwarded as a
    /// LengthValue.
    /// </summary>
    public void SolderMaskExpansionSetTop(ISolderMaskExpansionData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SolderMaskExpansionSetTop(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Bottom expansion, set by its own call.
    /// </summary>
    public void SolderMaskExpansionSetBottom(ISolderMaskExpansionData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SolderMaskExpansionSetBottom(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean for measuring from the hole edge, forwarded unchanged.
    /// </summary>
    public void SolderMaskExpansionSetFromHoleEdge(ISolderMaskExpansionData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SolderMaskExpansionSetFromHoleEdge(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// The linking flag is only forwarded. Whether a later top change also moves the bottom is
    /// decided inside the inner repository, not here.
    /// </summary>
    public void SolderMaskExpansionSetTopAndBottomLinked(ISolderMaskExpansionData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SolderMaskExpansionSetTopAndBottomLinked(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Top tenting flag, independent of the bottom tenting setter.
    /// </summary>
    public void SolderMaskExpansionSetTentingTop(ISolderMaskExpansionData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SolderMaskExpansionSetTentingTop(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Bottom tenting flag, with its own bracket and message.
    /// </summary>
    public void SolderMaskExpansionSetTentingBottom(ISolderMaskExpansionData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SolderMaskExpansionSetTentingBottom(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }



    /// <summary>
    /// Paste mask setters bracket IPasteMaskExpansionData. The absolute expansion is a LengthValue.
    /// </summary>
    public void PasteMaskExpansionSetExpansion(IPasteMaskExpansionData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PasteMaskExpansionSetExpansion(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean paste usage switch, forwarded unchanged.
    /// </summary>
    public void PasteMaskExpansionSetUsePaste(IPasteMaskExpansionData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PasteMaskExpansionSetUsePaste(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Chooses between the percent form and the length form by flag only. Neither stored value is
    /// altered here.
    /// </summary>
    public void PasteMaskExpansionSetUsePercents(IPasteMaskExpansionData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PasteMaskExpansionSetUsePercents(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Percent expansion as a RelativePercentValue, stored whatever the use-percents flag says.
    /// </summary>
    public void PasteMaskExpansionSetPercents(IPasteMaskExpansionData ruleData, RelativePercentValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PasteMaskExpansionSetPercents(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Top paste flag, independent of the bottom paste flag.
    /// </summary>
    public void PasteMaskExpansionSetUseTopPaste(IPasteMaskExpansionData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PasteMaskExpansionSetUseTopPaste(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Bottom paste flag, the last paste mask setter.
    /// </summary>
    public void PasteMaskExpansionSetUseBottomPaste(IPasteMaskExpansionData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PasteMaskExpansionSetUseBottomPaste(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minimum angle as an AngleDegreeValue, bracketed on IAcuteAngleData with no range check here.
    /// </summary>
    public void AcuteAngleSetMinimumAngle(IAcuteAngleData ruleData, AngleDegreeValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AcuteAngleSetMinimumAngle(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Tracks-only flag for the acute angle rule.
    /// </summary>
    public void AcuteAngleSetCheckTracksOnly(IAcuteAngleData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AcuteAngleSetCheckTracksOnly(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Ring thickness forwarded on IMinimumAnnularRingData.
    /// </summary>
    public void AnnularRingSetThickness(IMinimumAnnularRingData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.AnnularRingSetThickness(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Hole size setters bracket IHoleSizeData. The absolute minimum is a LengthValue.
    /// </summary>
    public void HoleSizeSetMinimum(IHoleSizeData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.HoleSizeSetMinimum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Absolute maximum. It is not compared with the minimum here.
    /// </summary>
    public void HoleSizeSetMaximum(IHoleSizeData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.HoleSizeSetMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Percent minimum as a RelativePercentValue, stored alongside the absolute values.
    /// </summary>
    public void HoleSizeSetMinimumPercents(IHoleSizeData ruleData, RelativePercentValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.HoleSizeSetMinimumPercents(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Percent maximum, forwarded unchanged.
    /// </summary>
    public void HoleSizeSetMaximumPercents(IHoleSizeData ruleData, RelativePercentValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.HoleSizeSetMaximumPercents(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// HoleSizeMeasurementMethod enum. The stored sizes are not recomputed at this layer.
    /// </summary>
    public void HoleSizeSetMeasurementMethod(IHoleSizeData ruleData, HoleSizeMeasurementMethod value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.HoleSizeSetMeasurementMethod(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean on IHoleToHoleClearanceData, independent of the clearance value below.
    /// </summary>
    public void HoleToHoleClearanceSetAllowStackedMicroVia(IHoleToHoleClearanceData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.HoleToHoleClearanceSetAllowStackedMicroVia(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Hole to hole clearance length.
    /// </summary>
    public void HoleToHoleClearanceSetClearance(IHoleToHoleClearanceData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.HoleToHoleClearanceSetClearance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean enforcement flag on ILayerPairsData.
    /// </summary>
    public void LayerPairsSetEnforceLayerPairSettings(ILayerPairsData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.LayerPairsSetEnforceLayerPairSettings(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Sliver length on IMinimumSolderMaskSliverData.
    /// </summary>
    public void MinimumSolderMaskSliverSetSliver(IMinimumSolderMaskSliverData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.MinimumSolderMaskSliverSetSliver(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Tolerance length on INetAntennaeData.
    /// </summary>
    public void NetAntennaeSetTolerance(INetAntennaeData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.NetAntennaeSetTolerance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Silk to silk clearance length.
    /// </summary>
    public void SilkToSilkClearanceSetClearance(ISilkToSilkClearanceData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SilkToSilkClearanceSetClearance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Clearance length on ISilkToSolderMaskClearanceData. The mode is set by the next method.
    /// </summary>
    public void SilkToSolderMaskClearanceSetClearance(ISilkToSolderMaskClearanceData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SilkToSolderMaskClearanceSetClearance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// ClearanceCheckingMode enum, set independently of the clearance length.
    /// </summary>
    public void SilkToSolderMaskClearanceSetMode(ISilkToSolderMaskClearanceData ruleData, ClearanceCheckingMode value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.SilkToSolderMaskClearanceSetMode(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Rule-level minimum on IBoardOutlineClearanceData. Single entries are changed by the next
    /// method.
    /// </summary>
    public void BoardOutlineClearanceSetMinimum(IBoardOutlineClearanceData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.BoardOutlineClearanceSetMinimum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Changes one entry of a board outline clearance. The entry's owning rule, read from
    /// clearanceByTypeData.Rule, is what gets bracketed, so undo works at rule level.
    /// </summary>
    public void BoardOutlineClearanceItemSetItem(IClearanceByTypeData clearanceByTypeData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            // Rule is read here and again for OnEndModify. Both reads must return the same rule
            // for the begin and end calls to match.
            undoManager.OnBeginModify(clearanceByTypeData.Rule);

            repository.BoardOutlineClearanceItemSetItem(clearanceByTypeData, value);

            undoManager.OnEndModify(clearanceByTypeData.Rule);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean on IUnRoutedNetData, forwarded unchanged.
    /// </summary>
    public void UnRoutedNetSetChkForIncomplete(IUnRoutedNetData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.UnRoutedNetSetChkForIncomplete(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Boolean on IShortCircuitData, forwarded within the usual bracket.
    /// </summary>
    public void ShortCircuitSetAllowShortCircuit(IShortCircuitData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.ShortCircuitSetAllowShortCircuit(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Read-only lookup keyed by rule, layer and a from/to pair of ObjectClearanceType, with no
    /// side effects.
    /// </summary>
    public LengthValue PhysicalClearanceItemGetValue(IPhysicalClearanceData ruleData, ILayerData layerData, ObjectClearanceType fromType, ObjectClearanceType toType)
    {
        return repository.PhysicalClearanceItemGetValue(ruleData, layerData, fromType, toType);
    }

    /// <summary>
    /// Setter counterpart of the lookup above. The whole physical clearance rule is bracketed, not
    /// just the one from/to pair, and one message follows.
    /// </summary>
    public void PhysicalClearanceItemSetValue(IPhysicalClearanceData ruleData, ILayerData layerData, ObjectClearanceType fromType, ObjectClearanceType toType, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PhysicalClearanceItemSetValue(ruleData, layerData, fromType, toType, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minimum for one layer of the rule. The parameter is named lengthValue here but is forwarded
    /// like value elsewhere.
    /// </summary>
    public void PhysicalClearanceSetMinimum(IPhysicalClearanceData ruleData, ILayerData layerData, LengthValue lengthValue)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PhysicalClearanceSetMinimum(ruleData, layerData, lengthValue);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Adds a layer scope. The two overloads differ only in whether an IClearanceData is passed
    /// along, and both bracket ruleData.
    /// </summary>
    public void PhysicalClearanceAddLayerScope(IPhysicalClearanceData ruleData, ILayerData layerData)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PhysicalClearanceAddLayerScope(ruleData, layerData);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Overload that also passes an IClearanceData. clearanceData is not given to the undo manager,
    /// only ruleData.
    /// </summary>
    public void PhysicalClearanceAddLayerScope(IPhysicalClearanceData ruleData, ILayerData layerData, IClearanceData clearanceData)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PhysicalClearanceAddLayerScope(ruleData, layerData, clearanceData);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Removing a layer scope is bracketed like an edit of the owning rule.
    /// </summary>
    public void PhysicalClearanceRemoveLayerScope(IPhysicalClearanceData ruleData, ILayerData layerData)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PhysicalClearanceRemoveLayerScope(ruleData, layerData);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Per-layer comment string, forwarded unchanged with the layer as key.
    /// </summary>
    public void PhysicalClearanceSetComment(IPhysicalClearanceData ruleData, ILayerData layerData, string comment)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.PhysicalClearanceSetComment(ruleData, layerData, comment);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Unlike CloneRule, this clone sends a notification. The flag wraps the inner call, and the
    /// finally sends the message after the return value is computed. There is no undo bracketing.
    /// </summary>
    public IRuleData CloneClearanceRule(IRuleData ruleData, bool overrideSourceBoard)
    {
        isNotificationSuspended = true;
        try
        {
            return repository.CloneClearanceRule(ruleData, overrideSourceBoard);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Single-rule form. isSimpleRule is forwarded and not read here. The IEnumerable overload
    /// further down brackets a whole collection instead.
    /// </summary>
    public void ClearanceSetMinimum(IClearanceData ruleData, LengthValue lengthValue, bool isSimpleRule)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.ClearanceSetMinimum(ruleData, lengthValue, isSimpleRule);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Single-rule comment setter. See the collection overload after the pad-to-pad methods.
    /// </summary>
    public void ClearanceSetComment(IClearanceData ruleData, string comment)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.ClearanceSetComment(ruleData, comment);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Works on a document, scope and layer rather than one rule and is not bracketed for undo.
    /// Only the flag and the closing notification apply.
    /// </summary>
    public void UpdateInheritedClearanceRules(IConstraintDocument document, IScopeData scope, ILayerData layer, ObjectClearanceType fromType,
        ObjectClearanceType toType, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            repository.UpdateInheritedClearanceRules(document, scope, layer, fromType, toType, value);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Changes a clearance rule without calling the undo manager, unlike ClearanceItemSetValue. The
    /// document-changed message is still sent.
    /// </summary>
    public void ClearanceItemSetCopperItem(IClearanceData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            repository.ClearanceItemSetCopperItem(ruleData, value);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Classification query on an ObjectClearanceType, forwarded with no side effects.
    /// </summary>
    public bool IsCopperClearanceType(ObjectClearanceType type)
    {
        return repository.IsCopperClearanceType(type);
    }

    /// <summary>
    /// Companion to IsCopperClearanceType, also side-effect free here.
    /// </summary>
    public bool IsTrackClearanceType(ObjectClearanceType type)
    {
        return repository.IsTrackClearanceType(type);
    }

    /// <summary>
    /// Reads one from/to value of a clearance rule. No flag, undo call or message.
    /// </summary>
    public LengthValue ClearanceItemGetValue(IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType)
    {
        return repository.ClearanceItemGetValue(ruleData, fromType, toType);
    }

    /// <summary>
    /// isAdvanced is forwarded untouched. The rule is bracketed and a message is sent whether or
    /// not the stored value actually changes.
    /// </summary>
    public void ClearanceItemSetValue(IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType, LengthValue value,
        bool isAdvanced)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.ClearanceItemSetValue(ruleData, fromType, toType, value, isAdvanced);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Reads the overridden state for a from/to pair, forwarded without side effects.
    /// </summary>
    public bool ClearanceItemGetOverridden(IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType)
    {
        return repository.ClearanceItemGetOverridden(ruleData, fromType, toType);
    }

    /// <summary>
    /// Undoable, notifying way to set the overridden state. The next method is the silent variant.
    /// </summary>
    public void ClearanceItemSetOverridden(IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType, bool value,
        bool isAdvanced)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.ClearanceItemSetOverridden(ruleData, fromType, toType, value, isAdvanced);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Silent variant: it forwards directly without the flag, without undo bracketing and without a
    /// message, so this class reports no document change for it.
    /// </summary>
    public void ClearanceItemSetOverriddenWithoutModification(IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType,
        bool value, bool isAdvanced)
    {
        repository.ClearanceItemSetOverriddenWithoutModification(ruleData, fromType, toType, value, isAdvanced);
    }

    /// <summary>
    /// Advanced mode switch on a clearance rule, bracketed on ruleData.
    /// </summary>
    public void ClearanceSetAdvancedMode(IClearanceData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.ClearanceSetAdvancedMode(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// NetScope value forwarded. Every enum value takes the same path here.
    /// </summary>
    public void ClearanceSetNetScope(IClearanceData ruleData, NetScope value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.ClearanceSetNetScope(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Per-rule overload, bracketed on ruleData. The document-wide overload below takes an
    /// IRepository and does not call the undo manager.
    /// </summary>
    public void ClearanceSetIgnorePadToPadClearance(IClearanceData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.ClearanceSetIgnorePadToPadClearance(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Document-wide overload with no undo bracketing; the flag and closing message still apply.
    /// The IRepository argument named repositories is distinct from the wrapped repository field.
    /// </summary>
    public void ClearanceSetIgnorePadToPadClearance(IConstraintDocument document, bool value, IRepository repositories)
    {
        isNotificationSuspended = true;
        try
        {
            repository.ClearanceSetIgnorePadToPadClearance(document, value, repositories);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Reads a changed marker held by the inner repository. This decorator keeps no copy of it.
    /// </summary>
    public bool ClearanceGetIgnorePadToPadIsChanged()
    {
        return repository.ClearanceGetIgnorePadToPadIsChanged();
    }

    /// <summary>
    /// Resets that marker through the inner repository. It is not treated as a document change, so
    /// no message is sent.
    /// </summary>
    public void ClearanceResetIgnorePadToPadIsChanged()
    {
        repository.ClearanceResetIgnorePadToPadIsChanged();
    }

    /// <summary>
    /// Document-level read of the pad-to-pad setting, with no side effects.
    /// </summary>
    public bool ClearanceGetIgnorePadToPadClearance(IConstraintDocument document)
    {
        return repository.ClearanceGetIgnorePadToPadClearance(document);
    }

    /// <summary>
    /// Collection overload. The enumerable itself goes to OnBeginModify and OnEndModify, so all
    /// rules share one bracket and one message. An empty sequence still produces a bracket and a
    /// message.
    /// </summary>
    public void ClearanceSetMinimum(IEnumerable<IClearanceData> rules, LengthValue lengthValue, bool isSimpleRule)
    {
        isNotificationSuspended = true;
        try
        {
            // If rules is a deferred LINQ query, each consumer that enumerates it re-runs the
            // query. Passing a materialized list keeps begin, change and end working on one set.
            undoManager.OnBeginModify(rules);

            repository.ClearanceSetMinimum(rules, lengthValue, isSimpleRule);

            undoManager.OnEndModify(rules);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Batch comment setter with the same collection bracketing as ClearanceSetMinimum above.
    /// </summary>
    public void ClearanceSetComment(IEnumerable<IClearanceData> rules, string comment)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(rules);

            repository.ClearanceSetComment(rules, comment);

            undoManager.OnEndModify(rules);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Brackets the document object itself, not a rule, around the inner call. The bool value is
    /// forwarded untouched.
    /// </summary>
    public void AddOrRemoveDefaultKeepOutRule(IConstraintDocument document, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(document);

            repository.AddOrRemoveDefaultKeepOutRule(document, value);

            undoManager.OnEndModify(document);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Query counterpart of the method above, with no flag, undo call or message.
    /// </summary>
    public bool IsDefaultKeepOutRuleApplied(IConstraintDocument document)
    {
        return repository.IsDefaultKeepOutRuleApplied(document);
    }

    /// <summary>
    /// Fanout setters bracket IFanoutControlData. This one forwards a FanoutStyle value.
    /// </summary>
    public void FanoutControlSetStyle(IFanoutControlData ruleData, FanoutStyle value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FanoutControlSetStyle(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// FanoutDirectionStyle value, set independently of the style.
    /// </summary>
    public void FanoutControlSetDirection(IFanoutControlData ruleData, FanoutDirectionStyle value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FanoutControlSetDirection(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// BGAFanoutDirection value, forwarded unchanged.
    /// </summary>
    public void FanoutControlSetBgaDirection(IFanoutControlData ruleData, BGAFanoutDirection value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FanoutControlSetBgaDirection(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// BGAFanoutViaMode value, the last fanout setter.
    /// </summary>
    public void FanoutControlSetBgaFanoutViaMode(IFanoutControlData ruleData, BGAFanoutViaMode value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.FanoutControlSetBgaFanoutViaMode(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Rule-level diff pair setters bracket IDiffPairsRoutingData. The width and gap bounds are six
    /// independent calls.
    /// </summary>
    public void DiffPairsSetMinimumWidth(IDiffPairsRoutingData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsSetMinimumWidth(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred width. Nothing here places it between min and max.
    /// </summary>
    public void DiffPairsSetPreferredWidth(IDiffPairsRoutingData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsSetPreferredWidth(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum width, forwarded as received.
    /// </summary>
    public void DiffPairsSetMaximumWidth(IDiffPairsRoutingData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsSetMaximumWidth(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minimum gap, the first of three gap setters.
    /// </summary>
    public void DiffPairsSetMinimumGap(IDiffPairsRoutingData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsSetMinimumGap(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred gap, forwarded unchanged.
    /// </summary>
    public void DiffPairsSetPreferredGap(IDiffPairsRoutingData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsSetPreferredGap(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum gap. It is not compared with the minimum at this layer.
    /// </summary>
    public void DiffPairsSetMaximumGap(IDiffPairsRoutingData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsSetMaximumGap(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum uncoupled length for the diff pair rule.
    /// </summary>
    public void DiffPairsSetMaximumUncoupledLength(IDiffPairsRoutingData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsSetMaximumUncoupledLength(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Passes an impedance profile object by reference. The undo manager receives the diff pair
    /// rule, not the profile.
    /// </summary>
    public void DiffPairsSetImpedanceProfile(IDiffPairsRoutingData ruleData, IImpedanceProfileData impedance)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsSetImpedanceProfile(ruleData, impedance);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Layer stack choice for the rule. The OnStack setters below take a layer stack on each call
    /// instead.
    /// </summary>
    public void DiffPairsSetLayerStack(IDiffPairsRoutingData ruleData, ILayerStackData layerStack)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsSetLayerStack(ruleData, layerStack);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// By-layer setters take a per-layer item and bracket its owning Rule, read through
    /// diffPairsByLayer.Rule before and after the change.
    /// </summary>
    public void SetDiffPairByLayerMinimumWidth(IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(diffPairsByLayer.Rule);

            repository.SetDiffPairByLayerMinimumWidth(diffPairsByLayer, value);

            undoManager.OnEndModify(diffPairsByLayer.Rule);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred width for one layer item, bracketed on its Rule.
    /// </summary>
    public void SetDiffPairByLayerPreferredWidth(IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(diffPairsByLayer.Rule);

            repository.SetDiffPairByLayerPreferredWidth(diffPairsByLayer, value);

            undoManager.OnEndModify(diffPairsByLayer.Rule);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum width for one layer item.
    /// </summary>
    public void SetDiffPairByLayerMaximumWidth(IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(diffPairsByLayer.Rule);

            repository.SetDiffPairByLayerMaximumWidth(diffPairsByLayer, value);

            undoManager.OnEndModify(diffPairsByLayer.Rule);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minimum gap for one layer item, read from the same Rule twice for begin and end.
    /// </summary>
    public void SetDiffPairByLayerMinimumGap(IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(diffPairsByLayer.Rule);

            repository.SetDiffPairByLayerMinimumGap(diffPairsByLayer, value);

            undoManager.OnEndModify(diffPairsByLayer.Rule);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred gap for one layer item.
    /// </summary>
    public void SetDiffPairByLayerPreferredGap(IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(diffPairsByLayer.Rule);

            repository.SetDiffPairByLayerPreferredGap(diffPairsByLayer, value);

            undoManager.OnEndModify(diffPairsByLayer.Rule);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum gap for one layer item, the last by-layer diff pair setter.
    /// </summary>
    public void SetDiffPairByLayerMaximumGap(IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(diffPairsByLayer.Rule);

            repository.SetDiffPairByLayerMaximumGap(diffPairsByLayer, value);

            undoManager.OnEndModify(diffPairsByLayer.Rule);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// OnStack setters take both the rule and a layer stack. Only ruleData goes to the undo
    /// manager.
    /// </summary>
    public void DiffPairsOnStackSetMinimumWidth(IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsOnStackSetMinimumWidth(ruleData, layerStack, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred width for the given stack, bracketed on the rule.
    /// </summary>
    public void DiffPairsOnStackSetPreferredWidth(IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsOnStackSetPreferredWidth(ruleData, layerStack, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum width for the given stack.
    /// </summary>
    public void DiffPairsOnStackSetMaximumWidth(IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsOnStackSetMaximumWidth(ruleData, layerStack, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minimum gap for the given stack.
    /// </summary>
    public void DiffPairsOnStackSetMinimumGap(IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsOnStackSetMinimumGap(ruleData, layerStack, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred gap for the given stack.
    /// </summary>
    public void DiffPairsOnStackSetPreferredGap(IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsOnStackSetPreferredGap(ruleData, layerStack, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Last OnStack setter. It forwards to the inner member of the identical name with the same
    /// three arguments.
    /// </summary>
    public void DiffPairsOnStackSetSetMaximumGap(IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.DiffPairsOnStackSetSetMaximumGap(ruleData, layerStack, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Routing corner setbacks are two independent length calls on IRoutingCornersData.
    /// </summary>
    public void RoutingCornersSetMinSetBack(IRoutingCornersData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.RoutingCornersSetMinSetBack(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum setback. It is not checked against the minimum here.
    /// </summary>
    public void RoutingCornersSetMaxSetBack(IRoutingCornersData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.RoutingCornersSetMaxSetBack(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// RoutingCornerType enum value, forwarded unchanged.
    /// </summary>
    public void RoutingCornersSetCornerType(IRoutingCornersData ruleData, RoutingCornerType value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.RoutingCornersSetCornerType(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Per-layer routing item. The bracket goes on layerData.Rule, the rule that owns the item.
    /// </summary>
    public void RoutingLayersSetRoutingByLayerItem(IRoutingByLayerData layerData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(layerData.Rule);

            repository.RoutingLayersSetRoutingByLayerItem(layerData, value);

            undoManager.OnEndModify(layerData.Rule);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Takes an int, unlike the ushort in SetRulePriority, so a negative value passes through to
    /// the inner repository.
    /// </summary>
    public void RoutingPrioritySetPriority(IRoutingPriorityData ruleData, int value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.RoutingPrioritySetPriority(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// RoutingTopologyType value, bracketed on IRoutingTopologyData.
    /// </summary>
    public void RoutingTopologySetTopology(IRoutingTopologyData ruleData, RoutingTopologyType value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.RoutingTopologySetTopology(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Via setters bracket IRoutingViasData. The RoutingViaType is forwarded unchanged.
    /// </summary>
    public void RoutingViasSetViaType(IRoutingViasData ruleData, RoutingViaType value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.RoutingViasSetViaType(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Via diameter minimum. Min, max and preferred are separate calls.
    /// </summary>
    public void RoutingViasSetViaDiameterMin(IRoutingViasData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.RoutingViasSetViaDiameterMin(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Via diameter maximum, forwarded as received.
    /// </summary>
    public void RoutingViasSetViaDiameterMax(IRoutingViasData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.RoutingViasSetViaDiameterMax(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred via diameter, with no range check here.
    /// </summary>
    public void RoutingViasSetViaDiameterPreferred(IRoutingViasData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.RoutingViasSetViaDiameterPreferred(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minimum via hole size, set independently of the diameter values.
    /// </summary>
    public void RoutingViasSetViaHoleSizeMin(IRoutingViasData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.RoutingViasSetViaHoleSizeMin(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum via hole size.
    /// </summary>
    public void RoutingViasSetViaHoleSizeMax(IRoutingViasData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.RoutingViasSetViaHoleSizeMax(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred via hole size, the last via value setter.
    /// </summary>
    public void RoutingViasSetViaHoleSizePreferred(IRoutingViasData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.RoutingViasSetViaHoleSizePreferred(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Template item toggle. template.Rule is the object bracketed for undo.
    /// </summary>
    public void RoutingViasSetsTemplateItemEnabled(IRoutingViasTemplateData template, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(template.Rule);

            repository.RoutingViasSetsTemplateItemEnabled(template, value);

            undoManager.OnEndModify(template.Rule);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Width setters bracket IWidthData. The minimum is forwarded as a LengthValue.
    /// </summary>
    public void WidthSetMinimum(IWidthData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.WidthSetMinimum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Preferred width, forwarded unchanged.
    /// </summary>
    public void WidthSetPreferred(IWidthData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.WidthSetPreferred(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Unlike the other Width setters, this one does not call the undo manager. The flag and the
    /// closing message still wrap the inner call.
    /// </summary>
    public void WidthSetConnected(IWidthData ruleData, bool value)
    {
        isNotificationSuspended = true;
        try
        {
            repository.WidthSetConnected(ruleData, value);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum width, bracketed like the minimum and preferred setters.
    /// </summary>
    public void WidthSetMaximum(IWidthData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.WidthSetMaximum(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Impedance profile reference for the width rule. Undo receives ruleData, not the profile.
    /// </summary>
    public void WidthSetImpedanceProfile(IWidthData ruleData, IImpedanceProfileData profileData)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.WidthSetImpedanceProfile(ruleData, profileData);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Layer stack choice for the width rule. The OnStack setters below pass a stack on each call.
    /// </summary>
    public void WidthSetLayerStack(IWidthData ruleData, ILayerStackData layerStack)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.WidthSetLayerStack(ruleData, layerStack);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// By-layer width minimum, bracketed on widthByLayerData.Rule.
    /// </summary>
    public void SetWidthByLayerMinimum(IWidthByLayerData widthByLayerData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(widthByLayerData.Rule);

            repository.SetWidthByLayerMinimum(widthByLayerData, value);

            undoManager.OnEndModify(widthByLayerData.Rule);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// By-layer preferred width, using the same owning-Rule bracketing.
    /// </summary>
    public void SetWidthByLayerPreferred(IWidthByLayerData widthByLayerData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(widthByLayerData.Rule);

            repository.SetWidthByLayerPreferred(widthByLayerData, value);

            undoManager.OnEndModify(widthByLayerData.Rule);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// By-layer maximum width for one layer item.
    /// </summary>
    public void SetWidthByLayerMaximum(IWidthByLayerData widthByLayerData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(widthByLayerData.Rule);

            repository.SetWidthByLayerMaximum(widthByLayerData, value);

            undoManager.OnEndModify(widthByLayerData.Rule);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Width minimum for a given stack. Only ruleData is bracketed.
    /// </summary>
    public void WidthOnStackSetMinimum(IWidthData ruleData, ILayerStackData layerStack, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.WidthOnStackSetMinimum(ruleData, layerStack, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Width preferred for a given stack.
    /// </summary>
    public void WidthOnStackSetPreferred(IWidthData ruleData, ILayerStackData layerStack, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.WidthOnStackSetPreferred(ruleData, layerStack, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Width maximum for a given stack.
    /// </summary>
    public void WidthOnStackSetMaximum(IWidthData ruleData, ILayerStackData layerStack, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.WidthOnStackSetMaximum(ruleData, layerStack, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Wirebond setters bracket IWirebondData. The bond finger space is a LengthValue.
    /// </summary>
    public void WirebondSetBondFingerSpace(IWirebondData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.WirebondSetBondFingerSpace(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Bond finger margin, forwarded unchanged.
    /// </summary>
    public void WirebondSetBondFingerMargin(IWirebondData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.WirebondSetBondFingerMargin(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Wire to wire spacing length.
    /// </summary>
    public void WirebondSetWireToWire(IWirebondData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.WirebondSetWireToWire(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Minimum wire length. Min and max are set independently.
    /// </summary>
    public void WirebondSetMinWireLength(IWirebondData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.WirebondSetMinWireLength(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Maximum wire length. It is not compared with the minimum at this layer.
    /// </summary>
    public void WirebondSetMaxWireLength(IWirebondData ruleData, LengthValue value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.WirebondSetMaxWireLength(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Takes a LengthValue?, so null reaches the inner repository unchanged; this layer neither
    /// substitutes a default nor rejects it.
    /// </summary>
    public void RoutingNeckDownSetLength(IRoutingNeckDownData ruleData, LengthValue? value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(ruleData);

            repository.RoutingNeckDownSetLength(ruleData, value);

            undoManager.OnEndModify(ruleData);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Nullable per-layer minimum, bracketed on routingNeckDownByLayer.Rule.
    /// </summary>
    public void SetRoutingNeckDownByLayerMinimum(IRoutingNeckDownByLayerData routingNeckDownByLayer, LengthValue? value)
    {
        isNotificationSuspended = true;
        try
        {
            undoManager.OnBeginModify(routingNeckDownByLayer.Rule);

            repository.SetRoutingNeckDownByLayerMinimum(routingNeckDownByLayer, value);

            undoManager.OnEndModify(routingNeckDownByLayer.Rule);
        }
        finally
        {
            isNotificationSuspended = false;
            SetDocumentModified();
        }
    }

    /// <summary>
    /// Sends DocumentDataChangedMessage(this, isModified) unless the flag is set. Every caller in
    /// this class uses the defaults, so the message always carries true with the decorator as
    /// sender. Each wrapper lowers the flag just before calling here, so the guard only stops calls
    /// made while a wrapped operation is still running.
    /// </summary>
    private void SetDocumentModified(bool isModified = true, [System.Runtime.CompilerServices.CallerMemberName] string? methodName = null)
    {
        // Early exit while a wrapped operation is running. Nothing is queued, so a skipped
        // notification is dropped, not delayed.
        if (isNotificationSuspended)
        {
            return;
        }

        // The sender is the decorator, not the wrapped repository, so a receiver that inspects the
        // sender sees this instance.
        messenger.Send(new DocumentDataChangedMessage(this, isModified));
    }
}
