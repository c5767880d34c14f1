using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a component given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_ComponentHelper
    {
        public static IPCB_Text GetState_Name(IPCB_Component component) => component.GetState_Name();

        public static IPCB_Text GetState_Comment(IPCB_Component component) => component.GetState_Comment();
    }
}
