/*
 * Base for primitives that pass through the layer stack. It holds one stack geometry, created with
 * the object, plus a solder mask expansion and a tenting flag for each side. Each value has a
 * property and a matching Get/Set pair for COM callers, and both read and write the same backing
 * state.
 */
using System.Runtime.InteropServices;
using Melnotro.Implementation.PcbObjectModel.Geometry;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Primitives
{
    /// <summary>
    /// A primitive through the stack (via, pad): a stack geometry, its solder mask expansions and
    /// tenting on each side.
    /// </summary>
    internal abstract class CMP_StackPrimitive : CMP_Primitive, ICMP_StackPrimitive
    {
        public CMP_StackGeometry Geometry { get; } = new CMP_StackGeometry();

        /// <summary>
        /// Stored exactly as given, with no range check, so a negative expansion is kept as is.
        /// </summary>
        public double SolderMaskExpansionTop { get; set; }

        public double SolderMaskExpansionBottom { get; set; }

        public bool IsTentedTop { get; set; }

        public bool IsTentedBottom { get; set; }

        /// <summary>
        /// The same instance GetGeometry returns, so edits through either one are seen by both.
        /// </summary>
        protected override ICMP_Geometry ShapeGeometry => Geometry;

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_StackGeometry GetGeometry() => Geometry;

        public double GetSolderMaskExpansionTop() => SolderMaskExpansionTop;

        public void SetSolderMaskExpansionTop(double argValue)
        {
            SolderMaskExpansionTop = argValue;
        }

        public double GetSolderMaskExpansionBottom() => SolderMaskExpansionBottom;

        public void SetSolderMaskExpansionBottom(double argValue)
        {
            SolderMaskExpansionBottom = argValue;
        }

        /// <summary>
        /// Booleans cross COM as a single byte (I1), both on this return and on the setter's
        /// argument, so both signatures must match the interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public bool GetIsTentedTop() => IsTentedTop;

        public void SetIsTentedTop([MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            IsTentedTop = argValue;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool GetIsTentedBottom() => IsTentedBottom;

        public void SetIsTentedBottom([MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            IsTentedBottom = argValue;
        }
    }
}
