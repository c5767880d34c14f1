namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    /// <summary>
    /// Which reference layer of an edited transmission line the correction keeps.
    /// </summary>
    public enum TransmissionLineCorrectorPreference
    {
        NoPreference,
        KeepTopRef,
        KeepBottomRef,
        ResetLayerRef,
    }
}
