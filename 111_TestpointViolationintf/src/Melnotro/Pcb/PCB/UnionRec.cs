/*
 * Stores an ID, a name and two dead-copper flags; only DeadCopperPresent decides whether the
 * record is valid for saving.
 */
namespace Melnotro.Pcb.PCB
{

    public struct UnionRec
    {
        public int ID;
        public string Name;
        public bool DeadCopperPresent;
        public bool DeadCopper;

        /// <summary>
        /// Both flags start false, so a newly built record is not valid for saving until
        /// DeadCopperPresent is set.
        /// </summary>
        public UnionRec(int aID, string aName)
        {
            ID = aID;
            Name = aName;
            DeadCopperPresent = false;
            DeadCopper = false;
        }

        /// <summary>
        /// The DeadCopper flag is ignored here: with DeadCopperPresent true and DeadCopper false,
        /// the result is still true.
        /// </summary>
        public bool FeturesValidForSave()
        {
            if (DeadCopperPresent)
                return true;

            return false;
        }
    }

}
