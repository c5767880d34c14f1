using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a component body given as an argument.
    /// </summary>
    public static class IPCB_ComponentBodyHelper
    {
        /// <summary>The body's model read from a model file (embedded in the body or linked).</summary>
        public static IPCB_Model ModelFactory_FromFilename(IPCB_ComponentBody body, string fileName, bool embed)
            => body.Internal_ModelFactory_FromFilename(fileName, embed);

        public static IPCB_Model GetModel(IPCB_ComponentBody body) => body.GetModel();

        public static TBoardSide GetBodyProjection(IPCB_ComponentBody body) => body.GetBodyProjection();

        public static void SetBodyProjection(IPCB_ComponentBody body, TBoardSide argValue) => body.SetBodyProjection(argValue);
    }
}
