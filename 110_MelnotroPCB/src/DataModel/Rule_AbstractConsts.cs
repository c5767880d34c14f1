

namespace Melnotro.Pcb.DataModel
{
    public static class Rule_AbstractConsts
    {
        public static readonly bool cDefault_IsTentingTop = false;    //TRUE is recommended for boards with soldermask pour
        public static readonly bool cDefault_IsTentingBottom = false; //TRUE is recommended for boards with soldermask pour
        /// <summary>
        /// The value is in internal coordinate units; the non-zero branch is the 4 mil default, so
        /// one mil is 10000 units here.
        /// </summary>
        public static readonly int cDefault_SolderMaskExpansion = ProductFeatures.PCB.SolderMaskZeroExpansion ? 0 : 40000;  //defaultowe 4mil
    }
}
