using System.Runtime.InteropServices;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Primitives
{
    /// <summary>
    /// A pad of the board or of a component: a stack primitive with a name and plating.
    /// </summary>
    internal class CMP_Pad : CMP_StackPrimitive, ICMP_Pad
    {
        public override string ObjectKind { get; } = "Pad";

        public string Name { get; set; }

        public bool IsPlated { get; set; }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetName() => Name;

        public void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            Name = argValue;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool GetIsPlated() => IsPlated;

        public void SetIsPlated([MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            IsPlated = argValue;
        }
    }
}
