namespace Melnotro.Importers.Allegro.RulesTranslator
{
    /// <summary>
    /// A constraint set of the Allegro design (physical, spacing ...) that the rules translator
    /// looks up by its kind and name.
    /// </summary>
    public interface IAllegroRuleSet
    {
    }
}
