using System;

namespace Melnotro.Pcb.DataModel
{
    /// <summary>
    /// Marks a wrapper type or member with the kinds of board document whose runtime supports it.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class SupportedByRuntimeAttribute : Attribute
    {
        public SupportedByRuntimeAttribute(params BoardType[] boardTypes)
        {
            BoardTypes = boardTypes;
        }

        public BoardType[] BoardTypes { get; }
    }
}
