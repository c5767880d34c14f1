using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a text given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_TextHelper
    {
        public static void SetState_TextKind(IPCB_Text text, TTextKind argValue) => text.SetState_TextKind(argValue);
    }
}
