namespace Rt_SystemDesign
{
    /// <summary>
    /// Default values Male 0 and Female 1 come from declaration order.
    /// </summary>
    public enum EntryType
    {
        Male,
        Female
    }
}
