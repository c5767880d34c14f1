/*
 * Pairs two primitives, either of which may be null, with the difference found between them. The
 * object kind is fixed once, when the pair is built.
 */
namespace TeldeZa.Pcb.Types
{
    /// <summary><inheritdoc/></summary>
    internal struct PrimMatching
    //--------------------------------------------------------------------------------------------
    {
        public RT_PCB.IPCB_Primitive Primitive1 { get; set; }
        public RT_PCB.IPCB_Primitive Primitive2 { get; set; }
        public Contracts.Differences.ObjectDifference Diff { get; set; }

        /// <summary>
        /// Get-only and set once in the constructor, so later changes to Primitive1 or Primitive2
        /// do not update it.
        /// </summary>
        public RT_PCB.TViewableObjectID ObjectId { get; }

        public PrimMatching(RT_PCB.IPCB_Primitive primitive1, RT_PCB.IPCB_Primitive primitive2, Contracts.Differences.ObjectDifference diff)
        {
            this.Primitive1 = primitive1;
            this.Primitive2 = primitive2;
            this.Diff = diff;
            // The kind comes from the first non-null primitive, so at least one primitive must be
            // non-null or this line throws.
            this.ObjectId = (primitive1 ?? primitive2).GetState_ViewableObjectID();
        }

        public override string ToString()
        {
            // A null Diff prints "No changes"; otherwise the change kind and display text are
            // printed.
            return Diff is null
                ? "No changes"
                : $"{Diff.ChangesKind} {Diff.DisplayText}";
        }
    }
}
