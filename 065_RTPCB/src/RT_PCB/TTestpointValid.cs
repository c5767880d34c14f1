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
        eTestpointValid_No,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eTestPointValid_No = eTestpointValid_No,
        eTestPointValid_Yes = 8,
        eTestPointValid_Preferred = 9,
        eTestPointValid_Both = 10
    }
}
