/*
 * Extends LogicalClassAdapter for a DifferentialPair, exposing its positive and negative nets
 * converted to INet through ObjectSupports. All other class behaviour comes from the base adapter.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DifferentialPairAdapter : LogicalClassAdapter, IDifferentialPair
    {
        public DifferentialPairAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }

        private DifferentialPair AdaptedObject => GetAdaptedObject<DifferentialPair>();

        public INet DM_NegativeNet() { BasicUtils.ObjectSupports(AdaptedObject.NegativeNet, out INet lResult); return lResult; }
        public INet DM_PositiveNet() { BasicUtils.ObjectSupports(AdaptedObject.PositiveNet, out INet lResult); return lResult; }
    }
}
