/*
 * Supplies the shared cross-probe plumbing, while subclasses provide the actual CrossProbe call.
 * The base creates one options object at construction and hands it out from GetCrossProbeOptions.
 * The setters change that object's flags, and GetCrossProbeExpression turns a scope into an
 * expression string through ScopeGroupExpressionParser.
 */
using ConstraintsManager.Contracts.DataModels.CrossProbe;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels.CrossProbe;
using ConstraintsManager.Module.Parsers;

namespace ConstraintsManager.Module.Repositories.Parts;

public abstract class BaseCrossProbeRepository : ICrossProbeRepository
{
    #region Fields

    private readonly ICrossProbeOptions _crossProbeOptions;

    #endregion

    #region Constructors

    protected BaseCrossProbeRepository()
    {
        _crossProbeOptions = new CrossProbeOptions();
    }

    #endregion

    #region Public methods

    public abstract bool CrossProbe(string expression, ICrossProbeOptions options);

    /// <summary>
    /// Returns the same instance on every call, so flags changed through the setters carry over to
    /// later cross-probes.
    /// </summary>
    public ICrossProbeOptions GetCrossProbeOptions() => _crossProbeOptions;

    public string GetCrossProbeExpression(IScopeData scope)
    {
        var scopeExpressionBuilder = new ScopeGroupExpressionParser();
        return scopeExpressionBuilder.BuildScopeExpression(scope);
    }

    /// <summary>
    /// Each setter casts to the concrete CrossProbeOptions, so passing any other ICrossProbeOptions
    /// implementation throws InvalidCastException.
    /// </summary>
    public void SetZoomSelectedCrossProbeOption(ICrossProbeOptions options, bool value) =>
        ((CrossProbeOptions) options).ZoomSelected = value;

    public void SetMaskCrossProbeOption(ICrossProbeOptions options, CrossProbeHighlightMode value) =>
        ((CrossProbeOptions) options).Mode = value;

    public void SetSelectPrimitivesCrossProbeOption(ICrossProbeOptions options, bool value) =>
        ((CrossProbeOptions) options).SelectPrimitives = value;

    #endregion
}
