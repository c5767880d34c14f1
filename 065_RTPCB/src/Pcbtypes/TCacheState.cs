namespace Pcbtypes
{
    /// <summary>
    /// Interop copy of RT_PCB.TCacheState. Zero means invalid, so a default-initialised state reads
    /// as invalid.
    /// </summary>
    public enum TCacheState : byte
    {
        eCacheInvalid = 0,
        eCacheValid = 1,
        eCacheManual = 2,
        eCacheValid_Manual = eCacheManual,
        eCacheValid_No = eCacheInvalid,
        eCacheValid_Yes = eCacheValid,
        scsInvalid = eCacheInvalid,
        scsManual = eCacheManual,
        scsValid = eCacheValid,
    }
}
