using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a primitive's second interface given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_Primitive2Helper
    {
        public static IPCB_SharedUnion GetState_SharedUnion(IPCB_Primitive2 primitive) => primitive.GetState_SharedUnion();

        public static void SetState_PasteMaskExpansionMode(IPCB_Primitive2 primitive, TMaskExpansionMode argValue) => primitive.SetState_PasteMaskExpansionMode(argValue);

        public static void SetState_SolderMaskExpansionMode(IPCB_Primitive2 primitive, TMaskExpansionMode argValue) => primitive.SetState_SolderMaskExpansionMode(argValue);
    }
}
