using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a list of full components given as an argument.
    /// </summary>
    public static class IPCB_FullComponentListHelper
    {
        public static IPCB_FullComponent GetItem(IPCB_FullComponentList list, int index) => list.GetItem(index);
    }
}
