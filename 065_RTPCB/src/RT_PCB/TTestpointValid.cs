namespace RT_PCB
{
    /// <summary>
    /// eRequire is 0, so a zeroed value requires the test point.
    /// </summary>
    public enum TTestpointValid : byte
    {
        eRequire,
        eInvalid,
        eIgnore,
        eRequireAtLeafs,

        // Kinds that 038 reads and this enum lacked.
        eTestpointValid_Any,
        eTestpointValid_Top,
        eTestpointValid_Bottom,
        eTestpointValid_No
    }
}
