using System.Collections.Generic;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers
{
    /// <summary>
    /// The rules a board holds, walked with a board iterator over rule objects; the iterator is
    /// destroyed when the walk ends.
    /// </summary>
    public static class PcbRules
    {
        public static IEnumerable<IPCB_Rule> GetRules(IPCB_Board board)
        {
            if (board == null)
            {
                yield break;
            }

            var iterator = board.BoardIterator_Create();
            try
            {
                iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(TObjectId.eRuleObject));
                iterator.AddFilter_Method(TIterationMethod.eProcessAll);
                for (var primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    if (primitive is IPCB_Rule rule)
                    {
                        yield return rule;
                    }
                }
            }
            finally
            {
                board.BoardIterator_Destroy(ref iterator);
            }
        }

        /// <summary>The rule's local unique id on the board, which rule data keep as ObjectUniqueId.</summary>
        public static uint? GetUniqueId(IPCB_Rule rule) => (rule as IPCB_Primitive3)?.GetLocalUniqueID();
    }
}
