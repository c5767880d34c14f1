namespace PDNAnalyzer.Contracts.DataModel.Enums
{
    /// <summary>
    /// Kind of net a network is extended with; only a power and a ground choice exist.
    /// </summary>
    public enum ExtendNetType
    {
        Power,
        Ground,
        // A net extended by hand (another version's kind).
        Manual
    }
}
