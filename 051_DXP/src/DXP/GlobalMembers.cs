namespace DXP
{
    /// <summary>
    /// Imported with "using static" by list classes; holds no member they use.
    /// </summary>
    public static class GlobalMembers
    {
    }
}
