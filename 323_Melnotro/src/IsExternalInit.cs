namespace System.Runtime.CompilerServices
{
    // The init accessors of the options page's version rows (net48 lacks the type).
    internal static class IsExternalInit
    {
    }
}
