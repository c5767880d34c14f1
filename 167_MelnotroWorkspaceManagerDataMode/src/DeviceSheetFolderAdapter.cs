/*
 * Exposes a DeviceSheetFolder's folder path, raw path and sub-folder flag through both interfaces.
 * DM_FolderPath and RawFolderPath read two separate properties of the wrapped folder.
 */
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DeviceSheetFolderAdapter : ConnectiveAdapter, IDeviceSheetFolder, IWSM_DeviceSheetFolder
    {
        public DeviceSheetFolderAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }

        private DeviceSheetFolder AdaptedObject => GetAdaptedObject<DeviceSheetFolder>();

        public string DM_FolderPath() => AdaptedObject.FolderPath;
        public bool DM_IncludeSubFolders() => AdaptedObject.IncludeSubFolders;
        public string RawFolderPath() => AdaptedObject.RawFolderPath;
    }
}
