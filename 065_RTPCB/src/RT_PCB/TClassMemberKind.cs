/*
 * Defines a byte enum of class member kinds with several alias names, plus range constants. The
 * distinct values run from 0 to 22.
 */
namespace RT_PCB
{
    public enum TClassMemberKind : byte
    {
        eClassMemberKind_Net = 0,
        eClassMemberKind_Component = 1,
        eClassMemberKind_FromTo = 2,
        eClassMemberKind_Pad = 3,
        eClassMemberKind_Layer = 4,
        eClassMemberKind_DesignChannel = 5,
        eClassMemberKind_DifferentialPair = 6,
        eClassMemberKind_Polygon = 7,
        eClassMemberKind_SplitPlane = 8,
        eClassMemberKind_ObjectClass = 9,
        eClassMemberKind_Signal = 10,
        eClassMemberKind_xNet = 11,
        eClassMemberKind_xNetClass = 12,
        /// <summary>
        /// The implicit members continue from 12, so BoardOutlines is 13 and the rest count up to
        /// eClassMemberKind_XSignal at 20.
        /// </summary>
        eClassMemberKind_BoardOutlines,
        eClassMemberKind_Structure,
        eClassMember_ComponentClass,
        eClassMember_CoordMeasurements,
        eClassMember_PadClass,
        eClassMember_PinPair,
        eClassMember_RuleTargets,
        eClassMemberKind_XSignal,
        /// <summary>
        /// These eClassMember_ names are aliases that reuse the values of the eClassMemberKind_
        /// names they are assigned from, for example eClassMember_Pad is 3.
        /// </summary>
        eClassMember_Component = eClassMemberKind_Component,
        eClassMember_DiffPair = eClassMemberKind_DifferentialPair,
        eClassMember_FromTo = eClassMemberKind_FromTo,
        eClassMember_Layer = eClassMemberKind_Layer,
        eClassMember_Net = eClassMemberKind_Net,
        eClassMember_Pad = eClassMemberKind_Pad,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eClassMemberKind_XNet = eClassMemberKind_xNet,
        /// <summary>
        /// This resolves to eClassMember_PinPair, which is 18.
        /// </summary>
        eClassMemberKind_PinPair = eClassMember_PinPair,
        /// <summary>
        /// 21 and 22 come after XSignal's 20, so these two are new kinds and not aliases.
        /// </summary>
        eClassMemberKind_NetClass = 21,
        eClassMember_Primitive = 22
    }

    public static class TClassMemberKindConsts
    {
        public const TClassMemberKind First = TClassMemberKind.eClassMemberKind_Net;
        /// <summary>
        /// Last is 22, the highest distinct value.
        /// </summary>
        public const TClassMemberKind Last = TClassMemberKind.eClassMember_Primitive;
    }
}
