namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The field the constructor in SystemClasses_Backport.cs stores the module's ref safety rules
    /// version in.
    /// </summary>
    internal sealed partial class RefSafetyRulesAttribute
    {
        public readonly int Version;
    }
}
