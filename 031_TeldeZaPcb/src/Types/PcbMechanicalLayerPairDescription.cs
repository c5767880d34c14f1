/*
 * Holds a pair of mechanical layers with their names and pair kind, and converts it to the
 * platform's pair structure.
 */
namespace TeldeZa.Pcb.Types
{
    /// <summary><inheritdoc/></summary>
    internal class PcbMechanicalLayerPairDescription
    //--------------------------------------------------------------------------------------------
    {
        public Basic.TV7_Layer Layer1 { get; set; }
        public Basic.TV7_Layer Layer2 { get; set; }
        public string Layer1Name { get; set; }
        public string Layer2Name { get; set; }
        public RT_PCB.TMechanicalLayerPairKind PairKind { get; set; }

        /// <summary>
        /// Joins the names with a hyphen, so "Mech1" and "Mech2" give "Mech1-Mech2".
        /// </summary>
        public string GetName() => Layer1Name + "-" + Layer2Name;

        /// <summary>
        /// Only the two layers are copied; PairKind and the names are not carried over.
        /// </summary>
        public RT_PCB.TMechanicalLayerPair AsTMechanicalLayerPair()
        {
            return new RT_PCB.TMechanicalLayerPair
            {
                Layer1 = Layer1,
                Layer2 = Layer2,
            };
        }
    }
}
