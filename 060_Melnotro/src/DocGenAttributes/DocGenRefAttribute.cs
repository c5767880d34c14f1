using System;

namespace DocGenAttributes
{
    /// <summary>
    /// Marks a type for the reference documentation; All takes in all of its public members.
    /// Only this part's classes carry it, and nothing reads it at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property, Inherited = false)]
    public sealed class DocGenRefAttribute : Attribute
    {
        public bool All { get; set; }
    }
}
