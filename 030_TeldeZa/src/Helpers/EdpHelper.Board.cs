using System.Linq;

namespace TeldeZa.Helpers
{
    /// <summary>
    /// The board's cutout regions, its board regions and its "all nets" class.
    /// </summary>
    public static partial class EdpHelper
    {
        public static IEnumerable<RT_PCB.IPCB_Region> GetBoardCutoutRegions(RT_PCB.IPCB_Board pcbBoard)
        {
            return pcbBoard.GetBoardObjects(null, prim => (prim as RT_PCB.IPCB_Region)?.GetState_Kind() == RT_PCB.TRegionKind.eRegionKind_BoardCutout,
                RT_PCB.TObjectId.eRegionObject).Cast<RT_PCB.IPCB_Region>().ToList();
        }

        public static IEnumerable<RT_PCB.IPCB_BoardRegion> GetBoardRegions(RT_PCB.IPCB_Board pcbBoard)
        {
            var manager = (pcbBoard as RT_PCB.IPCB_BoardEx)?.GetState_BoardRegionManager();
            if (manager == null)
                return null;
            return Enumerable.Range(0, manager.GetProperty_BoardRegionCount()).Select(manager.GetProperty_BoardRegion).ToList();
        }

        /// <summary>
        /// The net class that holds every net: the super class of net members, or null.
        /// </summary>
        private static RT_PCB.IPCB_ObjectClass GetAllNetClass(RT_PCB.IPCB_Board pcbBoard)
        {
            return pcbBoard.GetBoardObjects(null, null, RT_PCB.TObjectId.eClassObject).OfType<RT_PCB.IPCB_ObjectClass>()
                .FirstOrDefault(c => c.GetState_SuperClass() && c.GetState_MemberKind() == RT_PCB.TClassMemberKind.eClassMemberKind_Net);
        }
    }
}
