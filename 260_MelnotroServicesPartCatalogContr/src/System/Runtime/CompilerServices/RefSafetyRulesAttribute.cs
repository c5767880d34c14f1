/*
 * Marks a module with the version of the language's ref safety rules that its code follows.
 */
namespace System.Runtime.CompilerServices
{
    using System;
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        /// <summary>
        /// Set once in the constructor and readonly afterwards.
        /// </summary>
        public readonly int Version;

        public RefSafetyRulesAttribute(int o)
        {
            this.Version = o;
        }
    }
}
