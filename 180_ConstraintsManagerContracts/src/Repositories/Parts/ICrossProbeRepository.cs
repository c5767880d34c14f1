/*
 * Cross-probing operations. Three setters write the zoom, highlight-mask and primitive-selection
 * settings into an ICrossProbeOptions, and a getter returns the current options. CrossProbe runs a
 * text expression with those options and reports a bool, and GetCrossProbeExpression builds such
 * an expression from a scope.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.CrossProbe;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Attributes;

namespace ConstraintsManager.Contracts.Repositories.Parts;

public interface ICrossProbeRepository
{
    /// <summary>
    /// These three setters are the only members here without [IgnoreTrackModification]; each takes
    /// the options object and one value.
    /// </summary>
    void SetZoomSelectedCrossProbeOption(ICrossProbeOptions options, bool value);
    void SetMaskCrossProbeOption(ICrossProbeOptions options, CrossProbeHighlightMode value);
    void SetSelectPrimitivesCrossProbeOption(ICrossProbeOptions options, bool value);

    [IgnoreTrackModification]
    ICrossProbeOptions GetCrossProbeOptions();

    [IgnoreTrackModification]
    bool CrossProbe(
        string expression,
        ICrossProbeOptions options);
    
    [IgnoreTrackModification]
    string GetCrossProbeExpression(IScopeData scope);
    
}
