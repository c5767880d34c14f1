namespace Melnotro.Importers.Allegro.RulesTranslator;

/// <summary>
///     An entity that has been added to a rule set
/// </summary>
public class TAllegroRuleSetMember
{
    /// <summary>
    /// Name is the rule set the entity joined, not the name of the entity itself.
    /// </summary>
    public TAllegroRuleSetMember(string aName, string aKind)
    {
        Name = aName;
        Kind = aKind;
    }

    /// <summary>
    ///     The name of the rule set this entity has been added to
    /// </summary>
    public string Name { get; }

    /// <summary>
    ///     The 'kind' of entity this is - e.g. CLASS or NET
    /// </summary>
    public string Kind { get; }
}
