/*
 * Exposes a PCB print output configuration through the workspace print-outputer interfaces. Each
 * call is forwarded unchanged to the adapted OutputConfig_PCBPrint object, which is read through
 * GetAdaptedObject on every access rather than stored. Generation, variants, page options and the
 * rest of the outputer behaviour are inherited from OutputConfigurationAdapter, so both layers act
 * on the same adapted object through different type arguments. Printouts form an indexed list:
 * GetState_PrintOutCount gives its size, GetState_PrintOut reads an entry by index, and
 * AddPrintOut and RemovePrintout change it.
 */
using System.Runtime.CompilerServices;

using System.Resources;



namespace Melnotro.WorkspaceManager.DataModel
{

    internal class OutputConfig_PCBPrintAdapter : OutputConfigurationAdapter, RT_PcbPrint.IPcbPrint_Outputer, RT_Workspace.IOutputer, RT_Workspace.IDMObject
    {
        public OutputConfig_PCBPrintAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }


        private OutputConfig_PCBPrint AdaptedObject
        {
            get { return GetAdaptedObject<OutputConfig_PCBPrint>(); }
        }

        public RT_PcbPrint.IPCBPrint_PrintOut AddPrintOut(string argPrintOutName)
        {
            return AdaptedObject.AddPrintOut(argPrintOutName);
        }

        public RT_PCB.TDesignatorDisplayMode GetState_DesignatorDisplayMode()
        {
            return AdaptedObject.GetState_DesignatorDisplayMode();
        }

        public RT_PcbPrint.TPCBPrintArea GetState_PrintArea()
        {
            return AdaptedObject.GetState_PrintArea();
        }

        /// <summary>
        /// The print area is held as two corner points, read and set by separate calls; each setter
        /// below changes only its own corner and leaves the other as it was.
        /// </summary>
        public Pcbtypes.TCoordPoint GetState_PrintAreaLowerLeftCorner()
        {
            return AdaptedObject.GetState_PrintAreaLowerLeftCorner();
        }

        public Pcbtypes.TCoordPoint GetState_PrintAreaUpperRightCorner()
        {
            return AdaptedObject.GetState_PrintAreaUpperRightCorner();
        }

        public RT_PcbPrint.IPCBPrint_PrintOut GetState_PrintOut(int argIndex)
        {
            return AdaptedObject.GetState_PrintOut(argIndex);
        }

        public int GetState_PrintOutCount()
        {
            return AdaptedObject.GetState_PrintOutCount();
        }

        public RT_PcbPrint.IPcbPrintPreferences PcbPrintPreferences()
        {
            return AdaptedObject.PcbPrintPreferences();
        }

        /// <summary>
        /// argPrintOut is passed by ref straight through, so any change RemovePrintOut makes to the
        /// reference reaches the caller.
        /// </summary>
        public void RemovePrintout(ref RT_PcbPrint.IPCBPrint_PrintOut argPrintOut)
        {
            AdaptedObject.RemovePrintOut(ref argPrintOut);
        }

        public void SetState_DesignatorDisplayMode(RT_PCB.TDesignatorDisplayMode argValue)
        {
            AdaptedObject.SetState_DesignatorDisplayMode(argValue);
        }

        public void SetState_PrintArea(RT_PcbPrint.TPCBPrintArea argValue)
        {
            AdaptedObject.SetState_PrintArea(argValue);
        }

        public void SetState_PrintAreaLowerLeftCorner(Pcbtypes.TCoordPoint argValue)
        {
            AdaptedObject.SetState_PrintAreaLowerLeftCorner(argValue);
        }

        public void SetState_PrintAreaUpperRightCorner(Pcbtypes.TCoordPoint argValue)
        {
            AdaptedObject.SetState_PrintAreaUpperRightCorner(argValue);
        }
    }
}
