/*
 * Static helpers for the EDMS layer: they obtain server, AFS and connectivity objects, answer
 * whether the client is connected to a server, a given vault or a workspace, build
 * revision-derived strings, and detect documents opened for file-less editing. Server and AFS
 * managers come from a native library loaded once; its handle is kept in a static field shared by
 * both lookups. A manager set through DxpServerManager takes precedence over the native lookup for
 * everything built on GetDxpServerManager. File-less editing is recognised by parsing a revision
 * info file that sits in the document's folder and matching its recorded document path.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Rt_EDMS;
using RT_ClientServerInterface;
using Path = System.IO.Path;

namespace DXP
{
    public static class Edms
    {
        /// <summary>
        /// Names of the entries looked up in the parameter list parsed from the revision info file;
        /// the file-less check requires six of them plus the full document path.
        /// </summary>
        public static class Consts
        {
            public const string cParamName_VaultGUID       = "VaultGUID";
            public const string cParamName_ItemGUID        = "ItemGUID";
            public const string cParamName_FolderGUID      = "FolderGUID";
            public const string cParamName_RevisionGUID    = "RevisionGUID";
            public const string cParamName_VaultHRID       = "VaultHRID";
            public const string cParamName_ContentTypeGUID = "ContentTypeGUID";
            public const string cParamName_RevisionHRID    = "RevisionHRID";
            public const string cParamName_FullDocPath     = "FullDocumentPath";
            public const string cParamName_SimpleMode      = "SimpleUploadMode";
            public const string cParamName_HideMode        = "HideMode";
            public const string cParamName_FileExt         = "FileExt";
            public const string cParamName_DocType         = "DocType";
            public const string cParamName_DocExt          = "DocExt";
            public const string cParamName_Clone           = "CloneAction";
            public const string cParamName_ReleaseVaultName = "ReleaseVaultName";
        }

        /// <summary>
        /// Result of a successful file-less check: the vault and revision GUIDs read from the
        /// revision info file, and whether it is a clone (false when that entry is absent).
        /// </summary>
        public class FilelessEditingRevisionInfo
        {
            public bool   IsClone      { set; get; }
            public string RevisionGUID { set; get; }
            public string VaultGUID    { set; get; }
        }

        //    EXTERNAL FUNCTIONS
        //===========================

        /// <summary>
        /// The server manager handed in by whoever hosts the plug-in (as GlobalVars.Client is);
        /// while it is unset it is asked from EDMSInterface.dll.
        /// </summary>
        public static IEDMS_DXPServerManager DxpServerManager { get; set; }

        // Get the IEDMS_DXPServerManager from the EDMSInterface.DLL that is loaded in the process.
        public static IEDMS_DXPServerManager GetDxpServerManager()
        {
            // A host-supplied manager wins. A manager found through the native library is not
            // stored back into the property, so each call repeats the entry-point call; only the
            // library handle is reused.
            IEDMS_DXPServerManager manager = DxpServerManager;
            if (manager != null)
                return manager;

            // The library is loaded at most once per process while loading succeeds; a failed load
            // leaves the handle zero, so the next call tries again.
            if (edmsInterfaceLibraryHandle == IntPtr.Zero)
                edmsInterfaceLibraryHandle = WindowsAPI.LoadLibrary(Utils.MelnotroSystemPath + "EDMSInterface.dll");
            if (edmsInterfaceLibraryHandle != IntPtr.Zero)
            {
                // The export is bound as an InterfaceEntry delegate. On IE_OK it returns a COM
                // interface pointer, which is wrapped as a managed object; any other result code
                // leaves the manager null.
                object entryPoint = WindowsAPI.GetFunctionAddress(edmsInterfaceLibraryHandle, "API_GetEDMS_DXPServerManager", typeof(InterfaceEntry));
                if (
                  ((InterfaceEntry)entryPoint).Invoke(out IntPtr objPtr) == (int)WindowsAPI.TInterfaceErrors.IE_OK)
                {
                    var managerObj = System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(objPtr);
                    // The "as" cast yields null if the object does not implement the interface, so
                    // callers must handle null as well as a missing library.
                    manager = managerObj as IEDMS_DXPServerManager;
                }
            }

            return manager;
        }

        public static IEDMS_AFSManager GetAfsManager()
        {
            // Same loading path as the server manager, but there is no host-set override for the
            // AFS manager.
            IEDMS_AFSManager manager = null;

            if (edmsInterfaceLibraryHandle == IntPtr.Zero)
                edmsInterfaceLibraryHandle = WindowsAPI.LoadLibrary(Utils.MelnotroSystemPath + "EDMSInterface.dll");
            if (edmsInterfaceLibraryHandle != IntPtr.Zero)
            {
                object entryPoint = WindowsAPI.GetFunctionAddress(edmsInterfaceLibraryHandle, "API_GetEDMS_AFSManager", typeof(InterfaceEntry));
                if (
                  ((InterfaceEntry)entryPoint).Invoke(out IntPtr objPtr) == (int)WindowsAPI.TInterfaceErrors.IE_OK)
                {
                    var managerObj = System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(objPtr);
                    manager = managerObj as IEDMS_AFSManager;
                }
            }

            return manager;
        }

        public static IEDMS_ConnectivityMonitor GetConnectivityMonitor()
        {
            var dxpServerManager = GetDxpServerManager();
            // Null when no server manager can be obtained.
            return dxpServerManager?.GetConnectivityMonitor();
        }

        public static bool IsDocumentFileLessEditing(string fileName)
        {
            // The full check reads and parses the revision info file, unlike the fast variant.
            return GetDocumentFileLessEditingInfo(fileName) != null;
        }

        public static bool IsDocumentFileLessEditingFast(string fileName)
        {
            // Only tests that the info file exists in the document's folder. It does not check
            // that the file names this document, so any document in that folder passes.
            if (String.IsNullOrEmpty(fileName))
                return false;

            // This is rather used in the File Dialogs, where we can't access the revision into because of vault blowout
            return File.Exists(Path.Combine(RtUtils.GetDirectoryName(fileName), cFileLessEditingRevisionInfoFileName));
        }

        /// <summary>
        /// Maps the requested kind to part of the item or revision identity. The result is an empty
        /// string when the needed object is null, when the revision has too few levels or
        /// separators, or when the kind is not handled.
        /// </summary>
        public static string EvaluateEDM_SpecialString(
          IULB_Item item, IULB_ItemRevision revision, TEDM_SpecialString stringType)
        {
            string result = String.Empty;
            switch (stringType)
            {
                case TEDM_SpecialString.sspItemID:
                if (item != null)
                    result = item.GetHRID();
                break;
                case TEDM_SpecialString.sspRevisionID:
                if (revision != null)
                    result = revision.GetRevisionId();
                break;
                case TEDM_SpecialString.sspRevisionHRID:
                if (revision != null)
                    result = revision.GetHRID();
                break;
                case TEDM_SpecialString.sspRevisionIDLevel_1:
                if ((revision != null) && (revision.GetRevisionIdLevelCount() > 0))
                    result = revision.GetRevisionIdLevel(0);
                break;
                case TEDM_SpecialString.sspRevisionIDLevel_2:
                if ((revision != null) && (revision.GetRevisionIdLevelCount() > 1))
                    result = revision.GetRevisionIdLevel(1);
                break;
                case TEDM_SpecialString.sspRevisionIDLevel_3:
                if ((revision != null) && (revision.GetRevisionIdLevelCount() > 2))
                    result = revision.GetRevisionIdLevel(2);
                break;
                case TEDM_SpecialString.sspRevisionID_Reverse_1:
                if (revision != null)
                { // Revision format is  6.3.24.14002
                  // Reverse_1 joins level 1, separator 0 and level 0, so 6.3.24.14002 gives
                  // "24.14002". Each piece is prepended only if it exists, so a one-level id
                  // yields just that level.
                  if (revision.GetRevisionIdLevelCount() > 0)
                      result = revision.GetRevisionIdLevel(0); // 14002
                    if (revision.GetRevisionIdSeparatorCount() > 0)
                        result = revision.GetRevisionIdSeparator(0) + result; // 14002.
                    if (revision.GetRevisionIdLevelCount() > 1)
                        result = revision.GetRevisionIdLevel(1) + result; // 24.14002.
                  }
                break;
                case TEDM_SpecialString.sspRevisionID_Reverse_2:
                if (revision != null)
                { // Revision format is  6.3.24.14002
                  // Reverse_2 joins level 2, separator 1 and level 1, giving "3.24" for
                  // 6.3.24.14002.
                  if (revision.GetRevisionIdLevelCount() > 1)
                      result = revision.GetRevisionIdLevel(1); // 24
                    if (revision.GetRevisionIdSeparatorCount() > 1)
                        result = revision.GetRevisionIdSeparator(1) + result; // 24.
                    if (revision.GetRevisionIdLevelCount() > 2)
                        result = revision.GetRevisionIdLevel(2) + result; // 3.24.
                  }
                break;
            }

            return result;
        }

        public static IEDMS_CommentsServicePreferences GetCurrentCommentsServicePreferences()
        {
            var dxpServerManager = GetDxpServerManager();
            if (dxpServerManager == null)
                return null;

            // When there is no default comments service, a custom one is fetched or created with
            // empty arguments. Null is returned only if both attempts give null.
            var commentsService = dxpServerManager.GetCommentsService() ?? dxpServerManager.GetOrCreateCustomCommentsService(string.Empty, string.Empty);
            if (commentsService == null)
                return null;

            return commentsService.Preferences();
        }

        // ==========================================================================
        // ===========  INNER IMPLEMENTATION  =======================================
        // ==========================================================================

        private static bool IsVaultFileLessEditing(string fileName, string infoFile, out FilelessEditingRevisionInfo info)
        {
            // The info file holds a fixed-size header, then one text line of parameters. The
            // header bytes are skipped and the rest is read from the same stream position. Errors
            // from opening the file propagate to the caller.
            string revisionInfo = String.Empty;
            using (FileStream fs = File.OpenRead(infoFile))
            {
                byte[] b = new byte[cFileLessEditingRevisionInfoHeaderSize];
                fs.Read(b, 0, cFileLessEditingRevisionInfoHeaderSize);

                using StreamReader r = new StreamReader(fs);
                revisionInfo = r.ReadLine();
            }

            ParameterList infoPrms = new ParameterList(revisionInfo);
            Parameter fullName = infoPrms.FindParameter(Consts.cParamName_FullDocPath);
            String     revFile = (fullName != null) ? fullName.Value : null;

            // The document counts as file-less only if the recorded full path equals the file name
            // (ignoring case) and all six identity entries are present. Any missing entry makes
            // info null.
            bool isFilelessRev = (fullName != null)
              && String.Equals(fileName, revFile, StringComparison.OrdinalIgnoreCase)
              && (infoPrms.FindParameter(Consts.cParamName_VaultGUID) != null)
              && (infoPrms.FindParameter(Consts.cParamName_VaultHRID) != null)
              && (infoPrms.FindParameter(Consts.cParamName_ItemGUID) != null)
              && (infoPrms.FindParameter(Consts.cParamName_ContentTypeGUID) != null)
              && (infoPrms.FindParameter(Consts.cParamName_RevisionGUID) != null)
              && (infoPrms.FindParameter(Consts.cParamName_RevisionHRID) != null);

            info = isFilelessRev
              ? new FilelessEditingRevisionInfo
              {
                  VaultGUID = infoPrms.FindParameter(Consts.cParamName_VaultGUID).Value,
                  RevisionGUID = infoPrms.FindParameter(Consts.cParamName_RevisionGUID).Value,
                  IsClone = infoPrms.GetParameterValueDef(Consts.cParamName_Clone, false)
              }
              : null;

            return isFilelessRev;
        }

        public static bool IsConnectedToServer()
        {
            var dxpServerManager = GetDxpServerManager();
            if (dxpServerManager == null)
                return false;

            return dxpServerManager.IsConnected();
        }

        public static bool IsConnectedToTargetServer(string serverGuid)
        {
            var dxpServerManager = GetDxpServerManager();
            // Needs a live connection and an enterprise vault; the vault GUID is compared with
            // serverGuid ignoring case.
            if (dxpServerManager == null || 
                !dxpServerManager.IsConnected())
            {
                return false;
            }

            var vault = dxpServerManager.GetEnterpriseVault();
            if (vault == null)
            {
                return false;
            }

            var currentVaultGuid = vault.GetVaultGUID();
            return currentVaultGuid.Equals(serverGuid, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsConnectedToWorkspace()
        {
            // Unlike the server checks, this one does not call IsConnected. It only asks the AFS
            // manager whether the current enterprise vault is a workspace, and returns false if
            // any of the three objects is missing.
            var dxpServerManager = GetDxpServerManager();
            if (dxpServerManager == null)
            {
                return false;
            }

            var vault = dxpServerManager.GetEnterpriseVault();
            if (vault == null)
            {
                return false;
            }

            var afsManager = GetAfsManager();
            if (afsManager == null)
            {
                return false;
            }

            return afsManager.IsWorkspace(vault);
        }

        /// <returns>true if this document is an EDMS file-less-editing file</returns>
        public static bool GetDocumentFileLessEditingGUIDs(string fileName, out string vaultGUID,
          out string revisionGUID)
        {
            // Both out values are null when the document is not file-less editing.
            FilelessEditingRevisionInfo info = GetDocumentFileLessEditingInfo(fileName);

            vaultGUID    = info?.VaultGUID;
            revisionGUID = info?.RevisionGUID;

            return info != null;
        }

        /// <summary>
        /// Both the document and its folder's revision info file must exist before the info file is
        /// opened and parsed.
        /// </summary>
        public static FilelessEditingRevisionInfo GetDocumentFileLessEditingInfo(string fileName)
        {
                // Revision info file
                string infoFile = Path.Combine(RtUtils.GetDirectoryName(fileName), cFileLessEditingRevisionInfoFileName);

                // Check documents files!
                if (File.Exists(fileName) && File.Exists(infoFile) && IsVaultFileLessEditing(fileName, infoFile, out var info))
                    return info;

                return null;
        }

        public static string GetServerTypeUIName()
        {
            // The label depends only on the workspace check, so it reads as on-premises when no
            // manager or vault is available.
            return IsConnectedToWorkspace() ? cServerTypeUIName_Workspace : cServerTypeUIName_OnPrem;
        }

        public static void LoginToWorkspace(string workspaceId)
        {
            // The parameter list holds a single WorkspaceGUID entry. Its string form is sent to
            // the client as the message body, with the string's character count as the length.
            ParameterList prms = new ParameterList();
            prms.AddParameter("WorkspaceGUID", workspaceId);
            string parameters = prms.ToString();

            (GlobalVars.Client as IProcessLauncher).SendMessage(new StringBuilder("EDMSInterface:LoginWorkspace"), new StringBuilder(parameters), parameters.Length, null);
        }

        /// <summary>
        /// Native module handle for the EDMS interface library; zero until a load succeeds, then
        /// shared by both manager lookups.
        /// </summary>
        private static nint edmsInterfaceLibraryHandle;

        /// <summary>
        /// The info file is looked up in the same directory as the document. The header size is the
        /// number of bytes skipped before the parameter line.
        /// </summary>
        private const string cFileLessEditingRevisionInfoFileName = "Revision.Info";
        private const int cFileLessEditingRevisionInfoHeaderSize = 4;
        private const string cServerTypeUIName_Workspace = "Melnotro 365";
        private const string cServerTypeUIName_OnPrem = "Server";
    }
}
