/*
 * Sends validation conclusions for one constraint document to the host messages panel. Between the
 * outermost BeginUpdate and its matching EndUpdate, Output only buffers conclusions. On the final
 * EndUpdate they are grouped by ValidationKind: four kinds become one summary message per group,
 * with the involved rules or conclusions as clickable sub-items, and all others are emitted one by
 * one. Every message and sub-item carries a cross-probe callback naming this document's ID and the
 * target constraint's or rule's identity.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Module.DxpIntegrations;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Validation.ValidationResults;
using DXP;
using RT_ClientServerInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Melnotro.ConstraintsManager.Module.DxpIntegrations;

public class ValidationOutputer : IValidationConclusionOutputer
{
    private readonly IConstraintDocument constraintDocument;
    private List<IValidationConclusion> conclusionsForOutput;
    private IDXPMessagesManager messagesManager;
    /// <summary>
    /// Nesting depth of BeginUpdate calls; buffering is active while it is above zero.
    /// </summary>
    private int updateCount;

    public ValidationOutputer(IConstraintDocument constraintDocument)
    {
        this.constraintDocument = constraintDocument;
    }

    private IDXPMessagesManager DxpMessagesManager
    {
        get
        {
            // Cached once found; while no workspace exists it stays null and is looked up again on
            // the next access, and every output path then does nothing.
            return messagesManager ??= DxpHelper.Workspace?.DM_MessagesManager();
        }
    }

    private string ServerName => "ConstraintsManager";

    private string DocumentIdParameterName => "DocumentId";

    private string DocumentFileName => constraintDocument.DocumentFileName;

    public void BeginUpdate()
    {
        // Only the outermost call opens the manager's update and starts a fresh buffer; nested
        // calls just deepen the count.
        if (updateCount == 0)
        {
            DxpMessagesManager?.BeginUpdate();
            OnBeginUpdate();
        }

        updateCount++;
    }

    public void EndUpdate()
    {
        // Each call must pair with an earlier BeginUpdate. When the count returns to 0, buffered
        // conclusions are flushed before the manager's EndUpdate, so they are added inside its
        // update batch.
        updateCount--;
        if (updateCount == 0)
        {
            OnEndUpdate();
            DxpMessagesManager?.EndUpdate();
        }
    }

    public void Clear()
    {
        DxpMessagesManager?.ClearMessagesForDocument(DocumentFileName);
    }

    public void ClearMessagesOfClass(ValidationKind validationKind)
    {
        // The class name comes from the enum member's DisplayAttribute Name. It is null when the
        // member has none, or when the value is not a single named member.
        var messageClass = GetDisplayAttributeName(validationKind);
        DxpMessagesManager?.ClearMessagesOfClass(messageClass);
    }

    private string GetDisplayAttributeName(object value)
    {
        Type type = value.GetType();
        // Non-enum values throw ArgumentException.
        if (!type.IsEnum)
        {
            throw new ArgumentException($"Type {type} is not an enum");
        }

        // GetField looks up the member by its ToString text. An undefined value such as
        // (ValidationKind)999 gives "999", which matches no field, so the result is null.
        FieldInfo member = type.GetField(value.ToString());
        if (member == null)
        {
            return null;
        }

        var att = member.GetCustomAttribute<DisplayAttribute>();

        return att?.Name;
    }

    private void Output(
        string messageClass, 
        string messageText, 
        int imageIndex, 
        string messageCallBackProcess,
        string messageCallBackParameters,
        IDXPMessageItemDetails details)
    {
        // Messages are filed under this server name and the document's file name, which is the key
        // Clear later uses to remove them.
        DxpMessagesManager?.AddMessage2(
            messageClass,
            messageText,
            ServerName,
            DocumentFileName,
            messageCallBackProcess,
            messageCallBackParameters,
            imageIndex,
            false,
            string.Empty,
            string.Empty,
            details);
    }

    private int GetImageIndex(IValidationConclusion conclusion)
    {
        // Picks the panel icon by conclusion kind; any kind not listed uses index 0.
        return conclusion.Kind switch
        {
            ConclusionKind.Error => 199,
            ConclusionKind.Warning => 200,
            ConclusionKind.Info => 201,
            _ => 0
        };
    }

    private string GetMessageClass(IValidationConclusion conclusion)
    {
        return conclusion.ValidationKind.GetDisplayValue();
    }

    private void GetCrossProbeCallBack(object obj, out string process, out string parameters)
    {
        // A constraint is tested before a rule, so an object that is both cross-probes as a
        // constraint.
        if (obj is IConstraintData constraint)
        {
            process = ServerName + ":CrossProbeToConstraint";

            ParameterList parameterList = new();
            parameterList.AddParameter(DocumentIdParameterName, constraintDocument.DocumentId);
            parameterList.AddParameter("Identity", constraint.Identity);
            parameters = parameterList.ToString();
            return;
        }

        if (obj is IRuleData rule)
        {
            process = ServerName + ":CrossProbeToRule";

            ParameterList parameterList = new();
            parameterList.AddParameter(DocumentIdParameterName, constraintDocument.DocumentId);
            parameterList.AddParameter("Identity", rule.Identity);
            parameters = parameterList.ToString();
            return;
        }

        // Any other object gets empty callback strings, so its message or sub-item has no
        // cross-probe target.
        process = string.Empty;
        parameters = string.Empty;
    }

    #region ConclusionsOutputGroups

    private void OnBeginUpdate()
    {
        // A non-null list is the signal that Output should buffer instead of writing.
        conclusionsForOutput = [];
    }

    private void OnEndUpdate()
    {
        var groups = conclusionsForOutput.GroupBy(c => c.ValidationKind).ToArray();

        // The list is nulled before emitting, so the Output calls made below go straight to the
        // manager instead of buffering again.
        conclusionsForOutput = null;

        // With no messages manager, the buffered conclusions are dropped. This check also lets the
        // grouped writers below call the manager without null checks.
        if (DxpMessagesManager == null) return;

        foreach (IGrouping<ValidationKind, IValidationConclusion> group in groups)
        {
            switch (group.Key)
            {
                case ValidationKind.SameObjectWithDifferentValues:
                    // Conclusions of the four special kinds must be of the cast type; otherwise
                    // enumeration throws InvalidCastException.
                    OutputSameObjectWithDifferentValuesConclusions(group.Cast<SameScopedObjectsConclusion>());
                    break;
                case ValidationKind.DuplicateRules:
                    OutputDuplicateRulesConclusions(group.Cast<SameScopedObjectsConclusion>());
                    break;
                case ValidationKind.OverlappingClassMember:
                    OutputOverlappingClassMemberConclusions(group.Cast<OverlappingClassMemberConclusion>());
                    break;
                case ValidationKind.DeadRule:
                    OutputDeadRulesConclusions(group.Cast<DeadScopeConclusion>());
                    break;
                default:
                    Output(group);
                    break;
            }
        }
    }

    private IDXPMessageItemDetails GetDetails(IValidationConclusion conclusion)
    {
        // Returns null, meaning no details, when there is no manager or no internal conclusions.
        // Otherwise each internal conclusion becomes one cross-probing sub-item.
        if (DxpMessagesManager == null || !conclusion.InternalConclusions.Any()) return null;

        IDXPMessageItemDetails details = DxpMessagesManager.CreateMesssageItemDetails();
        IDXPMessageSubItem root = details.GetRootItem();
        foreach (IValidationConclusion c in conclusion.InternalConclusions)
        {
            GetCrossProbeCallBack(c.Object, out var process, out var parameters);
            root.AddSubItem(c.Description, 0, process, parameters);
        }
        return details;
    }

    public void Output(IValidationConclusion conclusion)
    {
        if (conclusionsForOutput != null)
        {
            conclusionsForOutput.Add(conclusion);
            return;
        }
        GetCrossProbeCallBack(conclusion.Object, out var process, out var parameters);
        Output(GetMessageClass(conclusion), conclusion.Description, GetImageIndex(conclusion), process, parameters, GetDetails(conclusion));
    }

    private void Output(IEnumerable<IValidationConclusion> conclusions)
    {
        foreach (IValidationConclusion c in conclusions)
        {
            Output(c);
        }
    }

    private void OutputSameObjectWithDifferentValuesConclusions(IEnumerable<SameScopedObjectsConclusion> conclusions)
    {
        // The key joins rule type and scope text, so conclusions about the same rule type over the
        // same scopes become one message. For example, pairs (A,B) and (B,C) of Width rules with
        // equal scopes give one message listing A, B and C.
        foreach (IGrouping<string, SameScopedObjectsConclusion> conclusionGroup in conclusions.GroupBy(c => $"{((IRuleData)c.Object).RuleType}\n{c.Scopes}"))
        {
            OutputSameObjectWithDifferentValuesGroup(conclusionGroup);
        }
    }

    private void OutputSameObjectWithDifferentValuesGroup(IEnumerable<SameScopedObjectsConclusion> conclusionGroup)
    {
        // The set removes rules that appear in several pairs, so each is listed once.
        HashSet<IRuleData> rules = [];
        foreach (SameScopedObjectsConclusion c in conclusionGroup)
        {
            rules.Add((IRuleData)c.Object);
            rules.Add((IRuleData)c.Object2);
        }

        IDXPMessageItemDetails details = DxpMessagesManager.CreateMesssageItemDetails();
        IDXPMessageSubItem root = details.GetRootItem();

        foreach (IRuleData rule in rules)
        {
            GetCrossProbeCallBack(rule, out var process, out var parameters);
            root.AddSubItem(rule.ToString(), 0, process, parameters);
        }

        // The summary message cross-probes to the first conclusion's rule.
        SameScopedObjectsConclusion conclusion = conclusionGroup.First();

        var messageText = "A group of rules \"" + ((IRuleData)conclusion.Object).RuleType.GetDisplayValue() + "\" with the same scoupes but different values was found";

        GetCrossProbeCallBack(conclusion.Object, out string messageProcess, out string messageParameters);
        Output(GetMessageClass(conclusion), messageText, GetImageIndex(conclusion), messageProcess, messageParameters, details);
    }

    private void OutputDuplicateRulesConclusions(IEnumerable<SameScopedObjectsConclusion> conclusions)
    {
        // Same grouping key as above: rule type plus scope text.
        foreach (IGrouping<string, SameScopedObjectsConclusion> conclusionGroup in conclusions.GroupBy(c => $"{((IRuleData)c.Object).RuleType}\n{c.Scopes}"))
        {
            OutputDuplicateRulesGroup(conclusionGroup);
        }
    }

    private void OutputDuplicateRulesGroup(IEnumerable<SameScopedObjectsConclusion> conclusionGroup)
    {
        HashSet<IRuleData> rules = [];
        foreach (SameScopedObjectsConclusion c in conclusionGroup)
        {
            rules.Add((IRuleData)c.Object);
            rules.Add((IRuleData)c.Object2);
        }

        IDXPMessageItemDetails details = DxpMessagesManager.CreateMesssageItemDetails();
        IDXPMessageSubItem root = details.GetRootItem();

        foreach (IRuleData rule in rules)
        {
            GetCrossProbeCallBack(rule, out var process, out var parameters);
            root.AddSubItem(rule.ToString(), 0, process, parameters);
        }

        SameScopedObjectsConclusion conclusion = conclusionGroup.First();

        var messageText = "Duplicates of rules \"" + ((IRuleData)conclusion.Object).RuleType.GetDisplayValue() + "\" was found";

        GetCrossProbeCallBack(conclusion.Object, out string messageProcess, out string messageParameters);
        Output(GetMessageClass(conclusion), messageText, GetImageIndex(conclusion), messageProcess, messageParameters, details);
    }

    private IDXPMessageItemDetails GetOverlappingClassMemberDetails(ScopePair scopePair)
    {
        IDXPMessageItemDetails details = DxpMessagesManager.CreateMesssageItemDetails();
        IDXPMessageSubItem root = details.GetRootItem();
        foreach (OverlappingClassMemberConclusion conclusion in scopePair.Conclusions)
        {
            GetCrossProbeCallBack(conclusion.Object, out var process, out var parameters);
            root.AddSubItem(conclusion.Description, 0, process, parameters);
        }
        return details;
    }

    private void OutputOverlappingClassMember(ScopePair scopePair)
    {
        // The list's first conclusion picks the message class, icon and cross-probe target for the
        // whole pair.
        OverlappingClassMemberConclusion conclusion = scopePair.Conclusions.First();

        var overlappingClassMemberDetails = GetOverlappingClassMemberDetails(scopePair);

        var messageText = $"Scopes {scopePair.Scope1} and {scopePair.Scope2} have joint members and rules with different values";

        GetCrossProbeCallBack(conclusion.Object, out var process, out var parameters);
        Output(GetMessageClass(conclusion), messageText, GetImageIndex(conclusion), process, parameters, overlappingClassMemberDetails);
    }

    private void OutputOverlappingClassMemberConclusions(IEnumerable<OverlappingClassMemberConclusion> conclusions)
    {
        List<ScopePair> scopes = [];

        foreach (OverlappingClassMemberConclusion conclusion in conclusions)
        {
            // Linear search over the pairs found so far; conclusions on (X,Y) and (Y,X) land in
            // the same pair because IsFitted accepts either order.
            var scopePair = scopes.FirstOrDefault(p => p.IsFitted(conclusion));
            if (scopePair == null)
            {
                scopePair = new ScopePair(conclusion.Scope1, conclusion.Scope2);
                scopes.Add(scopePair);
            }

            scopePair.Conclusions.Add(conclusion);
        }

        foreach (ScopePair scopePair in scopes)
        {
            OutputOverlappingClassMember(scopePair);
        }
    }
    /// <summary>
    /// An unordered pair of scopes together with the overlapping-member conclusions collected for
    /// it.
    /// </summary>
    private class ScopePair
    {
        public ScopePair(BaseScopeData scope1, BaseScopeData scope2)
        {
            Scope1 = scope1;
            Scope2 = scope2;
        }

        public BaseScopeData Scope1 { get; }
        public BaseScopeData Scope2 { get; }
        public List<OverlappingClassMemberConclusion> Conclusions { get; } = [];

        private bool Fitted(BaseScopeData scope1, BaseScopeData scope2)
        {
            return scope1.Equals(scope2);
        }

        public bool IsFitted(OverlappingClassMemberConclusion conclusion)
        {
            // && binds tighter than ||, so this is an exact match or a swapped match, both tested
            // with BaseScopeData.Equals.
            return Fitted(Scope1, conclusion.Scope1) && Fitted(Scope2, conclusion.Scope2) ||
                Fitted(Scope1, conclusion.Scope2) && Fitted(Scope2, conclusion.Scope1);
        }
    }

    private void OutputDeadRulesConclusions(IEnumerable<DeadScopeConclusion> conclusions)
    {
        // Groups by scope name only, so a scope and a scope group with the same name share one
        // message. Any other scope type throws NotImplementedException once the grouping is
        // enumerated in the loop below.
        var groups = conclusions.GroupBy(c =>
        {
            return c.Scope switch
            {
                IScopeData scopeData => scopeData.Name,
                IScopeGroupData groupData => groupData.Name,
                _ => throw new NotImplementedException(c.Scope.GetType().ToString())
            };
        });

        foreach (var group in groups)
        {
            OutputDeadRulesConclusionsGroup(group, group.Key);
        }
    }

    private void OutputDeadRulesConclusionsGroup(IEnumerable<DeadScopeConclusion> conclusionGroup, string scopeName)
    {
        // One sub-item per conclusion in the scope's group; the message itself cross-probes to the
        // first conclusion's object.
        IDXPMessageItemDetails details = DxpMessagesManager.CreateMesssageItemDetails();
        IDXPMessageSubItem root = details.GetRootItem();

        foreach (DeadScopeConclusion conclusion in conclusionGroup)
        {
            GetCrossProbeCallBack(conclusion.Object, out var process, out var parameters);
            root.AddSubItem(conclusion.Description, 0, process, parameters);
        }

        DeadScopeConclusion first = conclusionGroup.First();

        var message = "Scope " + scopeName + " is not available on Pcb";
        GetCrossProbeCallBack(first.Object, out var messageProcess, out var messageParameters);
        Output(GetMessageClass(first), message, GetImageIndex(first), messageProcess, messageParameters, details);
    }
    #endregion
}
