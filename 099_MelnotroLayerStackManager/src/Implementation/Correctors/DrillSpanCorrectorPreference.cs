namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    /// <summary>
    /// Which part of an edited drill span the correction keeps.
    /// </summary>
    public enum DrillSpanCorrectorPreference
    {
        NoPreference,
        KeepType,
        KeepLayers,
        KeepStartLayer,
        KeepStopLayer,
    }
}
