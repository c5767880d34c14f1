namespace Rt_SystemDesign
{
    /// <summary>
    /// Default values Male 0 and Female 1 come from declaration order.
    /// </summary>
    public enum EntryType
    {
        Male,
        Female,
        // Part 086's entry of a harness definition whose entry is not known, after the last.
        Undefined
    }
}
