using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a body's 3D model given as an argument.
    /// </summary>
    public static class IPCB_ModelHelper
    {
        public static T3DModelType GetState_ModelType(IPCB_Model model) => model.GetState_ModelType();

        public static CoordPoint GetOrigin(IPCB_Model model) => model.GetOrigin();
    }
}
