namespace ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;

/// <summary>
/// Which layers parallel segments are checked on.
/// </summary>
public enum LayerCheckingType
{
    Same,
    Adjacent,
    SkipLayerCheck,
    SkipNonSignalLayersCheck
}
