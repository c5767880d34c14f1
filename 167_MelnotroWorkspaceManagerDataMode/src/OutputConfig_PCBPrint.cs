/*
 * Keeps PCB print settings for an output configuration in two places. Print preferences live in
 * its own OutputPcbPrintPreferences object, which file export and import read and write.
 * Print-outs, print area and designator display mode are passed to the PCB print generator
 * returned by GetState_PCBPrintOutputGenerator. Every generator call is skipped when that method
 * returns null: setters then do nothing, AddPrintOut returns null and the designator getter
 * returns a default value.
 */
using RT_ClientServerInterface;
using RT_Workspace;
using Pcbtypes;
using RT_PCB;
using RT_PcbPrint;
using WS_Interfaces;
using DXP;
using Melnotro.WorkspaceManager.Core;
using TCoordPoint = Pcbtypes.TCoordPoint;

namespace Melnotro.WorkspaceManager.DataModel
{
    class OutputConfig_PCBPrint : OutputConfiguration
    {
        #region constructor
        public OutputConfig_PCBPrint(OutputGroup aOutputGroup, string aViewName, PredefinedOutput aPredefinedOutput, bool aProjectConfiguration)
                                    : base(aOutputGroup, aViewName, aPredefinedOutput, aProjectConfiguration)
        {
            // Created once here and never replaced in this class, so PcbPrintPreferences always
            // hands out this same object.
            fPcbPrintPreferences = new OutputPcbPrintPreferences();
        }

        protected override IAdapter DoCreateAdapter()
        {
            // Each call creates a new adapter that wraps this configuration.
            return new OutputConfig_PCBPrintAdapter(this);
        }

        #endregion

        #region DelphiMethods
        //---- DM_GetState_DesignatorDisplayMode META element ----

        public TDesignatorDisplayMode GetState_DesignatorDisplayMode()
        {
            // This default-constructed value is what callers get when no PCB print generator is
            // current.
            TDesignatorDisplayMode Result = new TDesignatorDisplayMode();

            IPcbPrint_OutputGenerator Generator = GetState_PCBPrintOutputGenerator();
            if (Generator != null)
            {
                Result = Generator.GetState_DesignatorDisplayMode();
            }

            return Result;
        }

        public override void Export_ToFile(IOptionsWriter iniFile, string sectionId, string suffix)
        {
            // Only the preferences are written, since the base implementation isn't called.
            fPcbPrintPreferences.Export_ToFile(iniFile, sectionId, suffix);
        }

        public override void Import_FromFile(IOptionsReader iniFile, string sectionId, string suffix)
        {
            // Reads back what Export_ToFile wrote, so round-tripping needs the same sectionId and
            // suffix on both sides.
            fPcbPrintPreferences.Import_FromFile(iniFile, sectionId, suffix);
        }

        //-------------------- Own methods ---------------------
        public IPcbPrintPreferences PcbPrintPreferences()
        {
            return fPcbPrintPreferences;
        }

        public IPCBPrint_PrintOut AddPrintOut(string aPrintOutName)
        {
            IPCBPrint_PrintOut Result = null;

            // Returns null instead of a print-out when no generator is current, so callers must
            // check the result.
            IPcbPrint_OutputGenerator SchPrintOutputGenerator = GetState_PCBPrintOutputGenerator();
            if (SchPrintOutputGenerator != null)
                Result = SchPrintOutputGenerator.AddPrintOut(aPrintOutName);

            return Result;
        }

        public void RemovePrintOut(ref IPCBPrint_PrintOut aPrintOut)
        {
            IPcbPrint_OutputGenerator Generator = GetState_PCBPrintOutputGenerator();
            // aPrintOut is passed by ref so the generator can change the caller's reference. With
            // no generator it is left as it was.
            if (Generator != null) Generator.RemovePrintout(ref aPrintOut);
        }

        public void SetState_PrintArea(TPCBPrintArea aValue)
        {
            IPcbPrint_OutputGenerator Generator = GetState_PCBPrintOutputGenerator();
            // The print area, its corners and the designator mode are not stored here, so values
            // set while no generator is current are lost.
            if (Generator != null) Generator.SetState_PrintArea(aValue);
        }

        public void SetState_PrintAreaLowerLeftCorner(TCoordPoint aValue)
        {
            IPcbPrint_OutputGenerator Generator = GetState_PCBPrintOutputGenerator();
            if (Generator != null) Generator.SetState_PrintAreaLowerLeftCorner(aValue);
        }
        public void SetState_PrintAreaUpperRightCorner(TCoordPoint aValue)
        {
            IPcbPrint_OutputGenerator Generator = GetState_PCBPrintOutputGenerator();
            if (Generator != null) Generator.SetState_PrintAreaUpperRightCorner(aValue);
        }
        public void SetState_DesignatorDisplayMode(TDesignatorDisplayMode aValue)
        {
            IPcbPrint_OutputGenerator Generator = GetState_PCBPrintOutputGenerator();
            if (Generator != null) Generator.SetState_DesignatorDisplayMode(aValue);
        }

        #endregion

        #region private fields
        private OutputPcbPrintPreferences fPcbPrintPreferences;
        #endregion
    }
}
