namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    /// <summary>
    /// Which part of an edited via span the correction keeps.
    /// </summary>
    public enum ViaSpanCorrectorPreference
    {
        NoPreference,
        KeepType,
        KeepLayers,
        KeepStartLayer,
        KeepStopLayer,
    }
}
