/*
 * Before a file-based placement, checks whether the component's library is installed in the
 * integrated library server and, if not, asks the user whether to install it. Libraries the user
 * refuses with "No to all" are kept in a case-insensitive GUID set for the life of this instance,
 * and the question is not asked again for them. PlaceComponent chains LibraryNeedsInstall and
 * ConfirmInstallLibrary.
 */
using System.Collections.Generic;
using Melnotro.Edp.Search.Common.Interfaces;
using RT_IntegratedLibrary;
using static RT_ClientServerInterface.TDialogResult;

namespace Melnotro.Edp.Search.Common.X2
{
    public class LocalComponentPlaceBehavior : IPlaceBehavior<LocalLibraryPlacementInfo>
    {
        private readonly HashSet<string> knownNotInstalledLibraries;
        private readonly IDialogService dialogService;

        public LocalComponentPlaceBehavior(IDialogService dialogService)
        {
            this.dialogService = dialogService;
            this.knownNotInstalledLibraries = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
        }

        public void PlaceComponent(string libraryGuid)
        {
            // The out metadata is set only when true is returned, so the confirmation step always
            // gets a value here.
            if (LibraryNeedsInstall(libraryGuid, out var libraryMetadata))
                ConfirmInstallLibrary(libraryMetadata);
        }

        private void ConfirmInstallLibrary(ILibraryMetadata libraryMetadata)
        {
            // Libraries refused with "No to all" return silently with no dialog.
            if (knownNotInstalledLibraries.Contains(libraryMetadata.GUID()))
                return;

            var label = $"The library '{libraryMetadata.Name()}' is not available.\r\nDo you want to install it now?";
            var result = dialogService.ConfirmYesNoEx(label);
            // A plain No does nothing and leaves the library unrecorded, so the question comes
            // back on the next placement.
            if (result == mrNoToAll)
            {
                knownNotInstalledLibraries.Add(libraryMetadata.GUID());
                return;
            }

            if (result == mrYes || result == mrYesToAll)
                LibarayDataReader.RegisterLibrary(libraryMetadata.FilePath());
        }

        private ILibraryDataReader LibarayDataReader => IntegratedLibrary.GlobalVars.IntegratedLibraryServer?.GetDataReader();

        private bool LibraryNeedsInstall(string libraryGuid, out ILibraryMetadata libraryMetadata)
        {
            libraryMetadata = null;

            var libraryServer = LibarayDataReader;
            // Without a library server, install is treated as not needed and no dialog appears.
            if (libraryServer == null)
                return false;

            var libraryCount = libraryServer.Count();
            // Scans the installed libraries by index and compares GUIDs ignoring case; any match
            // means the library is already installed.
            for (int i = 0; i < libraryCount; ++i)
            {
                if (System.String.Equals(libraryServer.Get(i).GUID(), libraryGuid, System.StringComparison.OrdinalIgnoreCase))
                    return false;
            }

            var metadata = libraryServer.GetMetadataByGUID(libraryGuid);
            // PCB 3D libraries never trigger the install question.
            if (metadata.Kind() == TLibraryType.ltPCB3DLibrary)
                return false;

            libraryMetadata = metadata;
            return true;
        }
    }
}
