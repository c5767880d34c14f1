using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Primitives
{
    /// <summary>
    /// A via of the board.
    /// </summary>
    internal class CMP_Via : CMP_StackPrimitive, ICMP_Via
    {
        public override string ObjectKind { get; } = "Via";
    }
}
