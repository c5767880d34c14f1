/*
 * Holds one routing vias template entry belonging to a rule, with every property write routed
 * through the base Set helper. Only IsEnabled takes part in change tracking, and the base class
 * gets its state either from this entry alone or from a source entry. IsIsEnabledChanged reads
 * that tracked state, and Copy clones the entry under another rule.
 */
namespace Melnotro.ConstraintsManager.Implementation.Rules.Routing;

using System.Collections.Generic;

using Melnotro.ConstraintsManager.Implementation.State;

public class RoutingViasTemplateData : RuleChildData
{
    private string name;

    private string description;

    private string library;

    private bool isEnabled;

    private string templateId;

    public RoutingViasTemplateData(BaseRuleData ruleData)
        : base(ruleData)
    {
    }

    public RoutingViasTemplateData(BaseRuleData ruleData, RuleChildData source)
        : base(ruleData, source)
    {
    }

    public string TemplateId
    {
        get => this.templateId;
        set => this.Set(ref this.templateId, value, nameof(this.TemplateId));
    }

    public string Name
    {
        get => this.name;
        set => this.Set(ref this.name, value, nameof(this.Name));
    }

    public string Description
    {
        get => this.description;
        set => this.Set(ref this.description, value, nameof(this.Description));
    }

    public string Library
    {
        get => this.library;
        set => this.Set(ref this.library, value, nameof(this.Library));
    }

    public bool IsEnabled
    {
        get => this.isEnabled;
        set => this.Set(ref this.isEnabled, value, nameof(this.IsEnabled));
    }

    /// <summary>
    /// The key must match the name registered in GetPropertiesState.
    /// </summary>
    public bool IsIsEnabledChanged => this.ModelStates[nameof(this.IsEnabled)].IsChanged;

    public RoutingViasTemplateData Copy(BaseRuleData rule)
    {
        // Backing fields are assigned directly, so the copy's values are filled in without calling
        // Set; passing this as source makes the copy's IsEnabled state compare against this entry.
        return new(rule, this)
        {
            templateId = this.TemplateId,
            name = this.Name,
            description = this.Description,
            library = this.Library,
            isEnabled = this.IsEnabled
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        return new List<PropertyState>
        {
            new(nameof(this.IsEnabled), new StateObject<bool>(this.isEnabled, () => this.IsEnabled))
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(RuleChildData source)
    {
        // Throws InvalidCastException when source is any other RuleChildData type.
        var typedSource = (RoutingViasTemplateData)source;

        return new List<PropertyState>
        {
            new(nameof(this.IsEnabled), new StateObject<bool>(() => typedSource.IsEnabled, () => this.IsEnabled))
        };
    }
}
