namespace System.Runtime.CompilerServices
{
    // net48 lacks the marker type that init accessors (the item ids' records) need.
    internal static class IsExternalInit
    {
    }
}
