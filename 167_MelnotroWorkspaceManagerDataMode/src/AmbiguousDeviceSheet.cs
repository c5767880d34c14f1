/*
 * Pairs a device sheet name with a chosen Connective, and gives it an empty string list and an
 * empty ConnectiveList for callers to fill; all four properties can be set only inside the class.
 */
#pragma warning disable CS0436

namespace Melnotro.WorkspaceManager.DataModel {
    internal class AmbiguousDeviceSheet
    {
        public string DeviceSheetName {get; private set;}
        public Connective ChosenDeviceSheet {get; private set;}
        public DXP.TStringList OtherDeviceSheets {get; private set;}
        public ConnectiveList SheetSymbols {get; private set;}

        public AmbiguousDeviceSheet(string aDeviceSheetName, Connective aChosenDeviceSheet)
        {
            DeviceSheetName = aDeviceSheetName;
            ChosenDeviceSheet = aChosenDeviceSheet;
            OtherDeviceSheets = new DXP.TStringList();
            SheetSymbols = new ConnectiveList();
        }
    }
}
