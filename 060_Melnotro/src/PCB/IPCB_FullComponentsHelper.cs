using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a board's full components given as an argument.
    /// </summary>
    public static class IPCB_FullComponentsHelper
    {
        public static IPCB_FullComponentList GetComponentsForAllVariants(IPCB_FullComponents components) => components.GetComponentsForAllVariants();
    }
}
