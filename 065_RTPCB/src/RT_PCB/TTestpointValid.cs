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
    }
}
