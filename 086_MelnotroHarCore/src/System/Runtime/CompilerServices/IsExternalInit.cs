namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Lets the compiler emit init-only setters (records) on net48, which lacks this type.
    /// </summary>
    internal static class IsExternalInit
    {
    }
}
