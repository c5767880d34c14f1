namespace rt_basic
{
    /// <summary>
    /// The host's helpers over the basic types (locations ...). The file that imports it statically
    /// (the schematic's junction conversion) calls none of them.
    /// </summary>
    public static class rt_basicManipulations
    {
    }
}
