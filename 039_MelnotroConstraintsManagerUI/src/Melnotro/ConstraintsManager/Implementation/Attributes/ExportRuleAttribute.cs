/*
 * Class-level attribute that holds a rule's name, description, rule class type and the scope group
 * types it applies to, and exposes them through read-only properties.
 */
using System;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.Implementation.Attributes;

[AttributeUsage(AttributeTargets.Class)]
public class ExportRuleAttribute : Attribute
{
    private string name;
    private string description;
    private RuleClassType ruleClassType;
    private ScopeGroupType[] ruleGroupTypes;

    public string Name => name;

    public string Description => description;

    public RuleClassType RuleClassType => ruleClassType;

    public ScopeGroupType[] RuleGroupTypes => ruleGroupTypes;

    /// <summary>
    /// The name is reused as the description, so Description equals Name. Calling it with no scope
    /// group arguments gives an empty array.
    /// </summary>
    public ExportRuleAttribute(string name, RuleClassType ruleClassType, params ScopeGroupType[] ruleTypes)
        : this(name, name, ruleClassType, ruleTypes)
    {
    }

    public ExportRuleAttribute(string name, string description, RuleClassType ruleClassType, params ScopeGroupType[] ruleGroupTypes)
    {
        this.name = name;
        this.ruleClassType = ruleClassType;
        this.description = description;
        this.ruleGroupTypes = ruleGroupTypes;
    }
}
