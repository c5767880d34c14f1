/*
 * Records an ambiguous device-sheet resolution: the sheet name, the sheet that was chosen, and the
 * names of the other candidates. Every sheet symbol involved becomes a related object, so the
 * message lists each one and cross-probes to the first. The text names only the owner document's
 * file name.
 */
using DXP;
using static DXP.Types;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_AmbiguousDeviceSheet : Violation
    {
        public Violation_AmbiguousDeviceSheet(Connective aDocument, AmbiguousDeviceSheet aAmbiguousDeviceSheet) : base(aDocument, TErrorKind.eAmbiguousDeviceSheet)
        {
            // The violation fills its own list with the candidate names, one string at a time.
            OtherDeviceSheets = new TStringList();
            DeviceSheetName = aAmbiguousDeviceSheet.DeviceSheetName;
            ChosenDeviceSheet = aAmbiguousDeviceSheet.ChosenDeviceSheet;
            for (int i = 0, loopTo = aAmbiguousDeviceSheet.OtherDeviceSheets.Count; i < loopTo; i++)
            {
                OtherDeviceSheets.Add(aAmbiguousDeviceSheet.OtherDeviceSheets.Strings[i]);
            }

            for (int i = 0, loopTo1 = aAmbiguousDeviceSheet.SheetSymbols.Count; i < loopTo1; i++)
            {
                AddRelatedObject((Connective)aAmbiguousDeviceSheet.SheetSymbols[i]);
            }
        }

        public string DeviceSheetName { get; private set; }

        public Connective ChosenDeviceSheet { get; private set; }

        public TStringList OtherDeviceSheets { get; private set; }

        public override string GetState_ErrorDetails()
        {
            // Casts OwnerDocument to SourceDocument, so the owner must be a source document.
            string lDetailString = "Ambiguous Device Sheet Resolution for " + ((SourceDocument)OwnerDocument).FileName;
            return lDetailString;
        }
    }
}
