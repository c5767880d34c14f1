/*
 * Holds a pair number and two imported nets and turns them into a differential pair for the target
 * board. Set OneNet and OtherNet before calling Translate.
 */
namespace Melnotro.Importers.Expedition
{
    public static class MEDiffPair
    {
        public class TMEDiffPair
        {
            int fNumber;
            MENet.TMENet fOneNet;
            MENet.TMENet fOtherNet;
            public TMEDiffPair()
            {
                fNumber = 0;
                fOneNet = null;
                fOtherNet = null;
            }

            public RT_PCB.IPCB_DifferentialPair Translate()
            {
                RT_PCB.IPCB_DifferentialPair Result = null;
                // Returns null and builds nothing unless both nets are set. Otherwise the first
                // net becomes the positive side and the second the negative side, named from the
                // pair number: 3 gives "Diff Pair Number 3", and an unset number gives 0.
                if ((fOneNet == null) || (fOtherNet == null))
                {
                    return Result;
                }
                RT_PCB.IPCB_DifferentialPair ADDP = PcbTranslateUtils.BuildADDifferentialPair();
                ADDP.SetState_Name("Diff Pair Number " + fNumber.ToString());
                ADDP.SetState_PositiveNet(fOneNet.ADNet);
                ADDP.SetState_NegativeNet(fOtherNet.ADNet);

                Result = ADDP;
                return Result;
            }

            public int DiffPairNumber { set => fNumber = value; }
            public MENet.TMENet OneNet { get => fOneNet; set => fOneNet = value; }
            public MENet.TMENet OtherNet { get => fOtherNet; set => fOtherNet = value; }
        }
    }
}
