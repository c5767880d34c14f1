namespace Melnotro.Importers.Allegro.RulesTranslator.RuleTypes;

// Data holder for per-layer line width design rules.
internal record WidthRulePerLayer(Basic.TV7_Layer Layer, int MinWidth, int MaxWidth, int PreferredWidth);
