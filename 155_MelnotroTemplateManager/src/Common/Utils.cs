/*
 * Maps template kinds to content-type GUIDs, vault document kinds, file-extension lists and
 * file-dialog filter strings, and turns failed vault results into exceptions. Each mapping is its
 * own switch or if-chain over the same kinds and GUIDs, so a new kind has to be added to every
 * table it belongs in. If it is missing, that lookup throws an "Unsupported ..." exception, or
 * returns null or an empty string for the upload-by-filename and filter builders. Vault access
 * starts from the logged-in server manager, and GetLoggedinVault is null when there is no session
 * ID. GetOrCreateTemplateFolder walks a fixed folder path from GetTemplateFolderStructure, first
 * only looking levels up and then creating missing ones. When the user has an organization GUID,
 * it shares each newly created folder with that organization. Link parsing, revision checks,
 * character-pair reordering and conversion to ADWideStrings are standalone helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using EDP;
using Rt_EDMS;
using RT_Workspace;

namespace Melnotro.TemplateManager.Common
{
    public static partial class Utils
    {
        /// <summary>
        /// Allow-permission value that GetOrCreateFolder sets on the organization ACL entry of each
        /// folder it creates; it is passed unchanged to SetAllowPermissions.
        /// </summary>
        public const int PermissionReadWrite = 15;

        /// <summary>
        /// Ordinal, case-insensitive equality used by every GUID and sub-kind comparison in this
        /// class. Two nulls compare equal and null against any string is false, so a null GUID
        /// falls through every if-chain to the final throw.
        /// </summary>
        public static bool IsSameText(string value1, string value2)
        {
            return string.Equals(value1, value2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A failed call becomes an exception whose text is the description (or a generic server
        /// message when the description is null or empty), a colon and the server message; success
        /// returns silently. Example: success false, message "denied", description "Failed to
        /// create new folder." gives "Failed to create new folder.: denied".
        /// </summary>
        public static void HandleVaultResult(bool success, string message, string description)
        {
            if (!success)
            {
                throw new Exception((string.IsNullOrEmpty(description) ? "A problem has occurred talking to your server": description) + ": " + message);
            }
        }

        public static void HandleVaultResult(IEDM_Result result, string description)
        {
            // For a null result this call throws, so the dereference on the next line is never
            // reached with null.
            if (result == null) { HandleVaultResult(false, "No response received.", description); }

            HandleVaultResult(result.GetSuccess(), result.GetMessage(), description);
        }

        /// <summary>
        /// Unwraps the async result to its output and checks that with the IEDM_Result overload, so
        /// a null async result or a null output both end in a "No response received." exception.
        /// </summary>
        public static void HandleVaultResult(IEDM_AsyncResult result, string description)
        {
            if (result == null) { HandleVaultResult(false, "No response received.", description); }

            HandleVaultResult(result.GetOutput(), description);
        }

        /// <summary>
        /// The inner result is checked first so that its first error message, which is the more
        /// specific text, is what the exception shows. Only if that passes, or there is no inner
        /// result, is the whole async result handed to a HandleVaultResult overload.
        /// </summary>
        public static void HandleFirstEditResult(IEDM_AsyncBasicResult result, string description)
        {
            // Handle failed result
            if (result != null && result.GetResult() != null)
            {
                HandleVaultResult(result.GetResult().GetSuccess(), result.GetResult().GetFirstErrorMessage(), description);
            }

            HandleVaultResult(result, description);
        }

        /// <summary>
        /// Same two-step check as the IEDM_AsyncBasicResult version, but the exception text comes
        /// from the inner result's plain message.
        /// </summary>
        public static void HandleFirstEditResult(IEDM_AsyncSimpleResult result, string description)
        {
            // Handle failed result
            if (result != null && result.GetResult() != null)
            {
                HandleVaultResult(result.GetResult().GetSuccess(), result.GetResult().GetMessage(), description);
            }

            HandleVaultResult(result, description);
        }

        /// <summary>
        /// GUID table for the ten kinds that have their own content type.
        /// GetTemplateKindByContentTypeGuid and GetTemplateNameByContentTypeGuid hold the reverse
        /// mappings and must list the same GUIDs. Any other kind, e.g. tkSymbol or tkPCB, reaches
        /// the throw after the switch.
        /// </summary>
        public static string GetContentTypeGuidByTemplateKind(TTemplateKind value)
        {
            switch (value)
            {
                case TTemplateKind.tkBOM:
                    return "0502BBD3-F70C-4433-9350-5399DA61301F";
                case TTemplateKind.tkSchematic:
                    return "864DA83E-1A67-4025-B131-2693EB12AAC6";
                case TTemplateKind.tkDraftsmanSheet:
                    return "BE8AD047-6E27-492B-A6D4-89F83F75E362";
                case TTemplateKind.tkDraftsmanDocument:
                    return "AF3131C3-D4E7-446B-9AB4-E602454698AC";
                case TTemplateKind.tkProject:
                    return "FC1A77C8-015E-41BE-8C61-DDB93FE93299";
                case TTemplateKind.tkLayerStack:
                    return "CF332978-0B52-4C68-96D3-C08953FA6EEE";
                case TTemplateKind.tkFootprint:
                    return "CB09A478-E317-11DF-B822-12313F0024A2";
                case TTemplateKind.tkOutputJob:
                    return "DBFEA7B9-79E6-49F3-9107-9C259A6B26DE";
                case TTemplateKind.tkHarnessWiring:
                    return "33763347-FD5F-4FB1-9020-5DE59F2B6441";
                case TTemplateKind.tkHarnessLayout:
                    return "DC69385D-F6CD-45A3-B0D5-2907A7CC5F5A";
            }

            throw new Exception("Unsupported template kind");
        }

        /// <summary>
        /// Inverse of GetContentTypeGuidByTemplateKind, compared case-insensitively, so a
        /// lower-case GUID string still resolves; unknown, empty or null values throw.
        /// </summary>
        public static TTemplateKind GetTemplateKindByContentTypeGuid(string value)
        {
            if (IsSameText(value, "0502BBD3-F70C-4433-9350-5399DA61301F"))
            {
                return TTemplateKind.tkBOM;
            }
            if (IsSameText(value, "864DA83E-1A67-4025-B131-2693EB12AAC6"))
            {
                return TTemplateKind.tkSchematic;
            }
            if (IsSameText(value, "BE8AD047-6E27-492B-A6D4-89F83F75E362"))
            {
                return TTemplateKind.tkDraftsmanSheet;
            }
            if (IsSameText(value, "AF3131C3-D4E7-446B-9AB4-E602454698AC"))
            {
                return TTemplateKind.tkDraftsmanDocument;
            }
            if (IsSameText(value, "FC1A77C8-015E-41BE-8C61-DDB93FE93299"))
            {
                return TTemplateKind.tkProject;
            }
            if (IsSameText(value, "CF332978-0B52-4C68-96D3-C08953FA6EEE"))
            {
                return TTemplateKind.tkLayerStack;
            }
            if (IsSameText(value, "CB09A478-E317-11DF-B822-12313F0024A2"))
            {
                return TTemplateKind.tkFootprint;
            }
            if (IsSameText(value, "DBFEA7B9-79E6-49F3-9107-9C259A6B26DE"))
            {
                return TTemplateKind.tkOutputJob;
            }
            if (IsSameText(value, "33763347-FD5F-4FB1-9020-5DE59F2B6441"))
            {
                return TTemplateKind.tkHarnessWiring;
            }
            if (IsSameText(value, "DC69385D-F6CD-45A3-B0D5-2907A7CC5F5A"))
            {
                return TTemplateKind.tkHarnessLayout;
            }

            throw new Exception("Unsupported content type");
        }

        /// <summary>
        /// Display name for the same ten GUIDs, in the same order as the kind lookup above; any
        /// other value throws.
        /// </summary>
        public static string GetTemplateNameByContentTypeGuid(string value)
        {
            if (IsSameText(value, "0502BBD3-F70C-4433-9350-5399DA61301F"))
            {
                return "BOM";
            }
            if (IsSameText(value, "864DA83E-1A67-4025-B131-2693EB12AAC6"))
            {
                return "Schematic";
            }
            if (IsSameText(value, "BE8AD047-6E27-492B-A6D4-89F83F75E362"))
            {
                return "Draftsman Sheet";
            }
            if (IsSameText(value, "AF3131C3-D4E7-446B-9AB4-E602454698AC"))
            {
                return "Draftsman Document";
            }
            if (IsSameText(value, "FC1A77C8-015E-41BE-8C61-DDB93FE93299"))
            {
                return "Project";
            }
            if (IsSameText(value, "CF332978-0B52-4C68-96D3-C08953FA6EEE"))
            {
                return "Layerstack";
            }
            if (IsSameText(value, "CB09A478-E317-11DF-B822-12313F0024A2"))
            {
                return "Footprint";
            }
            if (IsSameText(value, "DBFEA7B9-79E6-49F3-9107-9C259A6B26DE"))
            {
                return "Output Job";
            }
            if (IsSameText(value, "33763347-FD5F-4FB1-9020-5DE59F2B6441"))
            {
                return "Harness Wiring";
            }
            if (IsSameText(value, "DC69385D-F6CD-45A3-B0D5-2907A7CC5F5A"))
            {
                return "Harness Layout";
            }

            throw new Exception("Unsupported content type");
        }

        /// <summary>
        /// Vault document kind used when uploading a template. tkBOM, tkProject and tkLayerStack
        /// share one binary-file kind. Kinds that have a GUID but no case here, such as
        /// tkOutputJob, throw.
        /// </summary>
        public static string GetDocumentKindByTemplateKindToUpload(TTemplateKind value)
        {
            switch (value)
            {
                case TTemplateKind.tkBOM:
                case TTemplateKind.tkProject:
                case TTemplateKind.tkLayerStack:
                    return "MelnotroBinaryFileDocument";
                case TTemplateKind.tkSchematic:
                    return "SCH";
                case TTemplateKind.tkHarnessWiring:
                    return "HarnessWiringDiagram";
                case TTemplateKind.tkHarnessLayout:
                    return "HarnessLayoutDrawing";
                case TTemplateKind.tkDraftsmanSheet:
                    return "DraftsmanSheetTemplate";
                case TTemplateKind.tkDraftsmanDocument:
                    return "DraftsmanDocumentTemplate";
                case TTemplateKind.tkFootprint:
                    return "PCBLIB";

            }

            throw new Exception("Unsupported template kind");
        }

        /// <summary>
        /// Document kind used when setting a default template. It covers more kinds than the upload
        /// mapping and differs for tkDraftsmanDocument, which maps to "PcbDrawing" here. tkBOM,
        /// tkDraftsmanSheet and tkLayerStack have no case and throw.
        /// </summary>
        public static string GetDocumentKindByTemplateKindToSetDefault(TTemplateKind value, string subKind)
        {
            switch (value)
            {
                case TTemplateKind.tkSchematic:
                    return "SCH";
                case TTemplateKind.tkHarnessWiring:
                    return "HarnessWiringDiagram";
                case TTemplateKind.tkHarnessLayout:
                    return "HarnessLayoutDrawing";
                case TTemplateKind.tkDraftsmanDocument:
                    return "PcbDrawing";
                case TTemplateKind.tkProject:
                    // A missing sub-kind defaults to the PCB project kind. The result is always
                    // the canonical spelling, so "pcbproject" returns "PCBPROJECT"; any sub-kind
                    // other than the two accepted ones throws.
                    if(string.IsNullOrEmpty(subKind) || IsSameText(subKind, "PCBPROJECT"))
                    {
                        return "PCBPROJECT";
                    }
                    if (IsSameText(subKind, "SystemDesign"))
                    {
                        return "SystemDesign";
                    }
                    else
                    {
                        throw new Exception("Unsupported template sub kind");
                    }
                case TTemplateKind.tkFootprint:
                    return "PCBLIB";
                case TTemplateKind.tkSymbol:
                    return "SCHLIB";
                case TTemplateKind.tkPCB:
                    return "PCB";
                case TTemplateKind.tkActiveBOM:
                    return "BOM";
                case TTemplateKind.tkOutputJob:
                    return "OUTPUTJOB";
                case TTemplateKind.tkMultiBoardSchematic:
                    return "SdDoc";
                case TTemplateKind.tkMultiBoardAssembly:
                    return "MultiBoardAssembly";
                case TTemplateKind.tkCAMTastic:
                    return "CAMTASTIC";
                case TTemplateKind.tkDatabaseLib:
                    return "DATABASELIB";
                case TTemplateKind.tkDatabaseLink:
                    return "DATABASELINK";
                case TTemplateKind.tkPcb3DLib:
                    return "PCB3DLIB";
                case TTemplateKind.tkScriptDSUnit:
                    return "EDITSCRIPTDSUNIT";
                case TTemplateKind.tkScriptDSForm:
                    return "EDITSCRIPTDSFORM";
                case TTemplateKind.tkScriptVBSUnit:
                    return "EDITSCRIPTVBSUNIT";
                case TTemplateKind.tkScriptVBSForm:
                    return "EDITSCRIPTVBSFORM";
                case TTemplateKind.tkScriptJSUnit:
                    return "EDITSCRIPTJSUNIT";
                case TTemplateKind.tkScriptJSForm:
                    return "EDITSCRIPTJSFORM";
                case TTemplateKind.tkScriptTclUnit:
                    return "EDITSCRIPTTCL";
                case TTemplateKind.tkScriptBasUnit:
                    return "EDITSCRIPTBAS";
            }

            throw new Exception("Unsupported template kind");
        }

        /// <summary>
        /// Returns the Consts list of project document kinds for the given kind. Kinds without a
        /// case (tkBOM, tkDraftsmanSheet, tkProject, tkLayerStack) throw.
        /// </summary>
        public static string[] GetSupportedProjectDocumentKindsByTemplateKind(TTemplateKind value)
        {
            switch (value)
            {
                case TTemplateKind.tkSchematic:
                    return Consts.DefaultTemplateProjectDocumentsSchematic;
                case TTemplateKind.tkHarnessWiring:
                case TTemplateKind.tkHarnessLayout:
                    return Consts.DefaultTemplateProjectDocumentsHarness;
                case TTemplateKind.tkDraftsmanDocument:
                    return Consts.DefaultTemplateProjectDocumentsDraftsmanDocument;
                case TTemplateKind.tkFootprint:
                    return Consts.DefaultTemplateProjectDocumentsFootprint;
                case TTemplateKind.tkSymbol:
                    return Consts.DefaultTemplateProjectDocumentsSymbol;
                case TTemplateKind.tkPCB:
                    return Consts.DefaultTemplateProjectDocumentsPCB;
                case TTemplateKind.tkActiveBOM:
                    return Consts.DefaultTemplateProjectDocumentsActiveBOM;
                case TTemplateKind.tkOutputJob:
                    return Consts.DefaultTemplateProjectDocumentsOutputJob;
                case TTemplateKind.tkMultiBoardSchematic:
                    // Without the system-level design feature the multi-board kinds get an empty
                    // array, so callers see no document kinds rather than an exception.
                    if (!GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign())
                    {
                        return new string[] {};
                    }

                    return Consts.DefaultTemplateProjectDocumentsMultiBoardSchematic;
                case TTemplateKind.tkMultiBoardAssembly:
                    if (!GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign())
                    {
                        return new string[] { };
                    }

                    return Consts.DefaultTemplateProjectDocumentsMultiBoardAssembly;
                case TTemplateKind.tkCAMTastic:
                    return Consts.DefaultTemplateProjectDocumentsCAMTastic;
                case TTemplateKind.tkDatabaseLib:
                    return Consts.DefaultTemplateProjectDocumentsDatabaseLib;
                case TTemplateKind.tkDatabaseLink:
                    return Consts.DefaultTemplateProjectDocumentsDatabaseLink;
                case TTemplateKind.tkPcb3DLib:
                    return Consts.DefaultTemplateProjectDocumentsPcb3DLib;
                case TTemplateKind.tkScriptDSUnit:
                    return Consts.DefaultTemplateProjectDocumentsScriptDSUnit;
                case TTemplateKind.tkScriptDSForm:
                    return Consts.DefaultTemplateProjectDocumentsScriptDSForm;
                case TTemplateKind.tkScriptVBSUnit:
                    return Consts.DefaultTemplateProjectDocumentsScriptVBSUnit;
                case TTemplateKind.tkScriptVBSForm:
                    return Consts.DefaultTemplateProjectDocumentsScriptVBSForm;
                case TTemplateKind.tkScriptJSUnit:
                    return Consts.DefaultTemplateProjectDocumentsScriptJSUnit;
                case TTemplateKind.tkScriptJSForm:
                    return Consts.DefaultTemplateProjectDocumentsScriptJSForm;
                case TTemplateKind.tkScriptTclUnit:
                    return Consts.DefaultTemplateProjectDocumentsScriptTclUnit;
                case TTemplateKind.tkScriptBasUnit:
                    return Consts.DefaultTemplateProjectDocumentsScriptBasUnit;

            }

            throw new Exception("Unsupported template kind");
        }

        /// <summary>
        /// Path.GetExtension yields the dotted extension, e.g. "Sheet.ABC" gives ".ABC", and the
        /// comparison ignores case. A name with no extension yields an empty string, which matches
        /// only if the list holds an empty entry. Kinds unknown to GetTemplateFileExtensions throw
        /// rather than return false.
        /// </summary>
        public static bool IsSupportedTemplateFile(string fileName, TTemplateKind kind, bool isDefaultMode)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            var ext = Path.GetExtension(fileName);
            return GetTemplateFileExtensions(kind, isDefaultMode).Contains(ext, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// isDefaultMode selects separate default-template lists only for schematic, harness
        /// wiring, harness layout and Draftsman document; every other kind returns the same list in
        /// both modes.
        /// </summary>
        public static string[] GetTemplateFileExtensions(TTemplateKind kind, bool isDefaultMode)
        {
            switch (kind)
            {
                case TTemplateKind.tkBOM:
                    return Consts.FileTemplateExtensionsBOM;
                case TTemplateKind.tkSchematic:
                    return isDefaultMode ? Consts.FileTemplateExtensionsSchematicDefault : Consts.FileTemplateExtensionsSchematic;
                case TTemplateKind.tkHarnessWiring:
                    return isDefaultMode ? Consts.FileTemplateExtensionsHarnessWiringDefault : Consts.FileTemplateExtensionsHarnessWiring;
                case TTemplateKind.tkHarnessLayout:
                    return isDefaultMode ? Consts.FileTemplateExtensionsHarnessLayoutDefault : Consts.FileTemplateExtensionsHarnessLayout;
                case TTemplateKind.tkDraftsmanSheet:
                    return Consts.FileTemplateExtensionsDraftsmanSheet;
                case TTemplateKind.tkDraftsmanDocument:
                    return isDefaultMode ? Consts.FileTemplateExtensionsDraftsmanDocumentDefault : Consts.FileTemplateExtensionsDraftsmanDocument;
                case TTemplateKind.tkProject:
                    // The null-conditional chain treats missing product features as no
                    // system-level design, so tkProject then accepts only the PCB project
                    // extensions.
                    return GlobalVars.ProductFeatures?.GetSystemFeatures()?.IsSystemLevelDesign() == true ? Consts.FileTemplateExtensionsProject : Consts.FileTemplateExtensionsPCBProject;
                case TTemplateKind.tkFootprint:
                    return Consts.FileTemplateExtensionsPCBLibrary;
                case TTemplateKind.tkSymbol:
                    return Consts.FileTemplateExtensionsSchematicLibrary;
                case TTemplateKind.tkPCB:
                    return Consts.FileTemplateExtensionsPCB;
                case TTemplateKind.tkActiveBOM:
                    return Consts.FileTemplateExtensionsActiveBOM;
                case TTemplateKind.tkOutputJob:
                    return Consts.FileTemplateExtensionsOutputJob;
                case TTemplateKind.tkMultiBoardSchematic:
                    return Consts.FileTemplateExtensionsMultiBoardSchematic;
                case TTemplateKind.tkMultiBoardAssembly:
                    return Consts.FileTemplateExtensionsMultiBoardAssembly;
                case TTemplateKind.tkLayerStack:
                    return Consts.FileTemplateExtensionsLayerStack;
                case TTemplateKind.tkCAMTastic:
                    return Consts.FileTemplateExtensionsCAMTastic;
                case TTemplateKind.tkDatabaseLib:
                    return Consts.FileTemplateExtensionsDatabaseLib;
                case TTemplateKind.tkDatabaseLink:
                    return Consts.FileTemplateExtensionsDatabaseLink;
                case TTemplateKind.tkPcb3DLib:
                    return Consts.FileTemplateExtensionsPcb3DLib;
                case TTemplateKind.tkScriptDSUnit:
                    return Consts.FileTemplateExtensionsScriptDSUnit;
                case TTemplateKind.tkScriptDSForm:
                    return Consts.FileTemplateExtensionsScriptDSForm;
                case TTemplateKind.tkScriptVBSUnit:
                    return Consts.FileTemplateExtensionsScriptVBSUnit;
                case TTemplateKind.tkScriptVBSForm:
                    return Consts.FileTemplateExtensionsScriptVBSForm;
                case TTemplateKind.tkScriptJSUnit:
                    return Consts.FileTemplateExtensionsScriptJSUnit;
                case TTemplateKind.tkScriptJSForm:
                    return Consts.FileTemplateExtensionsScriptJSForm;
                case TTemplateKind.tkScriptTclUnit:
                    return Consts.FileTemplateExtensionsScriptTclUnit;
                case TTemplateKind.tkScriptBasUnit:
                    return Consts.FileTemplateExtensionsScriptBasUnit;
            }

            throw new Exception("Unsupported template kind");
        }

        /// <summary>
        /// Tests the non-default extension lists in a fixed order and returns the first match, so
        /// if two lists shared an extension the earlier check would win. Only these nine kinds are
        /// recognised; anything else returns null, and an empty name throws. tkProject is matched
        /// against the full project list regardless of the system-level design feature.
        /// </summary>
        public static TTemplateKind? GetTemplateKindByFileNameForUpload(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            var ext = Path.GetExtension(fileName);
            if (Consts.FileTemplateExtensionsSchematic.Contains(ext, StringComparer.OrdinalIgnoreCase))
            {
                return TTemplateKind.tkSchematic;
            }
            if (Consts.FileTemplateExtensionsHarnessWiring.Contains(ext, StringComparer.OrdinalIgnoreCase))
            {
                return TTemplateKind.tkHarnessWiring;
            }
            if (Consts.FileTemplateExtensionsHarnessLayout.Contains(ext, StringComparer.OrdinalIgnoreCase))
            {
                return TTemplateKind.tkHarnessLayout;
            }
            if (Consts.FileTemplateExtensionsProject.Contains(ext, StringComparer.OrdinalIgnoreCase))
            {
                return TTemplateKind.tkProject;
            }
            if (Consts.FileTemplateExtensionsPCBLibrary.Contains(ext, StringComparer.OrdinalIgnoreCase))
            {
                return TTemplateKind.tkFootprint;
            }
            if (Consts.FileTemplateExtensionsDraftsmanDocument.Contains(ext, StringComparer.OrdinalIgnoreCase))
            {
                return TTemplateKind.tkDraftsmanDocument;
            }
            if (Consts.FileTemplateExtensionsDraftsmanSheet.Contains(ext, StringComparer.OrdinalIgnoreCase))
            {
                return TTemplateKind.tkDraftsmanSheet;
            }
            if (Consts.FileTemplateExtensionsBOM.Contains(ext, StringComparer.OrdinalIgnoreCase))
            {
                return TTemplateKind.tkBOM;
            }
            if (Consts.FileTemplateExtensionsLayerStack.Contains(ext, StringComparer.OrdinalIgnoreCase))
            {
                return TTemplateKind.tkLayerStack;
            }
            return null;
        }
        /// <summary>
        /// When IsMelnotroViewer is true the proposed folder is the user's documents folder;
        /// otherwise it is the client's design templates folder.
        /// </summary>
        public static string GetDefaultTemplatePath()
        {
            var clientApi = DXP.GlobalVars.ClientApi;
            if (clientApi.IsMelnotroViewer())
            {
                return clientApi.SpecialFolder_MyDocuments();
            }
            return clientApi.SpecialFolder_DesignTemplates();
        }

        /// <summary>
        /// Logged in means a server manager exists and its session ID is non-empty;
        /// GetLoggedinDXPServerManager applies the same test.
        /// </summary>
        public static bool IsLoggedInToServer()
        {
            var dxpServerManager = EDP.Utils.GetDXPServerManager();
            return dxpServerManager != null && !string.IsNullOrEmpty(dxpServerManager.GetSessionID());
        }

        public static IEDMS_DXPServerManager GetLoggedinDXPServerManager()
        {
            var dxpServerManager = EDP.Utils.GetDXPServerManager();
            if (dxpServerManager == null || string.IsNullOrEmpty(dxpServerManager.GetSessionID()))
            {
                return null;
            }
            return dxpServerManager;
        }

        /// <summary>
        /// Null when not logged in; otherwise whatever the server manager's GetEnterpriseVault
        /// returns.
        /// </summary>
        public static IEDMS_Vault GetLoggedinVault()
        {
            return GetLoggedinDXPServerManager()?.GetEnterpriseVault();
        }

        /// <summary>
        /// Works in two passes over the same path. The first only looks levels up and accepts the
        /// final folder if it is writable. The second creates missing levels and returns null at
        /// the first level that exists without write access or cannot be created. A null result is
        /// shown to the user in a message box and also returned, so callers must still handle null.
        /// </summary>
        public static IULB_Folder GetOrCreateTemplateFolder(IEDMS_Vault vault, string contentTypeGUID)
        {
            var parentFolder = GetTemplateFolderByContentType(vault, contentTypeGUID);
            if (parentFolder == null) // Fallback to get or create template folder by default path, in case template default folder was not previously setup
            {
                parentFolder = GetOrCreateTemplateFolderByDefaultPath(vault, contentTypeGUID);
            }

            if (parentFolder == null)
            {
                // Reached only on the failure path; a GUID outside the ten known content types
                // throws here instead of showing the message.
                string templateName = GetTemplateNameByContentTypeGuid(contentTypeGUID);
                Melnotro.Controls.Wpf.MessageBox.ShowError("You can not create a template as you don't have write permissions to " + templateName + " templates folder." + Environment.NewLine + "Please request edit access from Server Administrator.", "Folder create");
            }

            return parentFolder;
        }

        /// <summary>
        /// Each level found or created becomes the parent of the next, and a null at any level
        /// stops the walk. Example: the BOM GUID visits "Managed Content", then "Templates", then
        /// "BOM Templates".
        /// </summary>
        private static IULB_Folder GetOrCreateTemplateFolderByDefaultPath(IEDMS_Vault vault, string contentTypeGuid)
        {
            IULB_Folder parentFolder = null;
            foreach (var folderTuple in GetTemplateFolderStructure(contentTypeGuid))
            {
                parentFolder = GetOrCreateFolder(vault, parentFolder, folderTuple.Item1, folderTuple.Item2);
                if (parentFolder == null)
                {
                    return null;
                }
            }
            return parentFolder;
        }

        private static IULB_Folder GetOrCreateFolder(IEDMS_Vault vault, IULB_Folder parentFolder, string folderHrid, string folderTypeGuid)
        {
            // An empty parent GUID addresses the top level, both for the lookup and for the new
            // folder's parent field.
            var parentFolderGuid = parentFolder == null ? string.Empty : parentFolder.GetGUID();
            var folder = vault.FolderByHRID(folderHrid, parentFolderGuid);
            if (folder != null) // Folder exists
            {
                // An existing level without create and update rights ends the whole walk with
                // null; no folder is created beside it.
                if (!HasFolderWriteAccess(folder))
                {
                    return null;
                }
                return folder;
            }

            folder = vault.CreateFolder();
            // The folder gets a GUID generated here, and the ACL entry below is addressed by that
            // same GUID after AddFolders.
            folder.SetGUID(Guid.NewGuid().ToString());
            folder.SetHRID(folderHrid);
            folder.SetDescription(string.Empty);
            folder.SetFolderTypeGUID(folderTypeGuid);
            folder.SetParentFolderGUID(parentFolderGuid);

            // AddFolders takes an interface list, so the single folder is wrapped in a one-item
            // list adapter.
            var folderIList = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            folderIList.Add(folder);

            var asyncResult = vault.AddFolders(folderIList.AsInterfaceList(), new TEDMS_VaultFlags(new[] { TEDMS_VaultFlag.efIgnoreMultiSiteReplicationLock }), null, null);

            // The top-level rights failure is tested only when creating a root-level folder. There
            // it returns null, so the caller shows its permissions message instead of an
            // exception. At deeper levels the same error falls through to the throw below.
            if (parentFolder == null && IsTopLevelFolderCreationError(asyncResult))
            {
                return null;
            }
            // A duplicate HRID also returns null rather than repeating the lookup, so the whole
            // walk yields null in that case.
            if (IsDuplicateFolderHRIDError(asyncResult))
            {
                return null;
            }

            // Any failure not matched above throws here, before any ACL entry is written.
            HandleVaultResult(asyncResult, "Failed to create new folder."); // Report all other errors

            // Without user details or an organization GUID, the folder is left with no extra ACL
            // entry.
            var organizationGuid = vault.GetUserDetails() != null ? vault.GetUserDetails().GetOrganizationGUID() : string.Empty;
            if (!string.IsNullOrEmpty(organizationGuid))
            {
                // Share created folder with user organization
                var acl = vault.CreateACLEntry();
                acl.SetObjectGUID(folder.GetGUID());
                acl.SetUserScopeMode(TEDM_ACLUserScopeMode.amORG);
                acl.SetUserScope(organizationGuid);
                acl.SetAllowPermissions(PermissionReadWrite);
                var aclIList = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
                aclIList.Add(acl);
                // SetACLEntries is checked with HandleFirstEditResult; a failure throws even
                // though the folder has already been added to the vault.
                HandleFirstEditResult(vault.SetACLEntries(folder.GetGUID(), TEDM_ObjectClass.ocFolderRevision, true, aclIList.AsInterfaceList(), new TEDMS_VaultFlags(new[] { TEDMS_VaultFlag.efIgnoreMultiSiteReplicationLock }), null, null), "Failed to share created folder.");
            }

            return folder;
        }

        /// <summary>
        /// The content type's template folder as it already stands in the vault (its default path
        /// walked without creating a level), when the user may write to it; null otherwise.
        /// </summary>
        private static IULB_Folder GetTemplateFolderByContentType(IEDMS_Vault vault, string contentTypeGuid)
        {
            IULB_Folder folder = null;
            foreach (var folderTuple in GetTemplateFolderStructure(contentTypeGuid))
            {
                // Each lookup is scoped by the GUID of the level found just before it; the first
                // lookup uses an empty string.
                folder = vault.FolderByHRID(folderTuple.Item1, folder == null ? string.Empty : folder.GetGUID());
                if (folder == null)
                {
                    return null;
                }
            }
            // Only the final folder's write access is checked here, whereas the create path in
            // GetOrCreateFolder also rejects any existing intermediate level without write access.
            return folder != null && HasFolderWriteAccess(folder) ? folder : null;
        }

        /// <summary>
        /// Ordered (HRID, folder type GUID) pairs from root to leaf, with every content type
        /// sharing the first two levels. Only the BOM, Draftsman document, Draftsman sheet, layer
        /// stack, project and schematic GUIDs add levels. Other types, such as footprint, output
        /// job or harness, resolve to "Templates" itself.
        /// </summary>
        private static List<Tuple<string, string>> GetTemplateFolderStructure(string contentTypeGuid)
        {
            // Hardcoded folder structure
            var result = new List<Tuple<string, string>>
            {
                // Root templates folder
                new Tuple<string, string>("Managed Content", "28E8A24F-56A4-4384-93B1-BEC0FB2687AD"),
                new Tuple<string, string>("Templates", "28E8A24F-56A4-4384-93B1-BEC0FB2687AD")
            };

            // Content specific folders
            if (IsSameText(contentTypeGuid, "0502BBD3-F70C-4433-9350-5399DA61301F")) // BOM
            {
                result.Add(new Tuple<string, string>("BOM Templates", "F4AAB530-FDFE-4327-B7CD-2D8532F81E8D"));
            }

            else if (IsSameText(contentTypeGuid, "AF3131C3-D4E7-446B-9AB4-E602454698AC")) // DraftsmanDocument
            {
                result.Add(new Tuple<string, string>("Draftsman Templates", "AF814A4D-BFB7-4C2E-ABD5-479EF0A03DDC"));
                // Draftsman documents and sheets share the "Draftsman Templates" parent and differ
                // only in the leaf folder.
                result.Add(new Tuple<string, string>("Document Templates", "AF814A4D-BFB7-4C2E-ABD5-479EF0A03DDC"));
            }

            else if (IsSameText(contentTypeGuid, "BE8AD047-6E27-492B-A6D4-89F83F75E362")) // DraftsmanSheet
            {
                result.Add(new Tuple<string, string>("Draftsman Templates", "AF814A4D-BFB7-4C2E-ABD5-479EF0A03DDC"));
                result.Add(new Tuple<string, string>("Sheet Templates", "AF814A4D-BFB7-4C2E-ABD5-479EF0A03DDC"));
            }

            else if (IsSameText(contentTypeGuid, "CF332978-0B52-4C68-96D3-C08953FA6EEE")) // PCB Stackup
            {
                result.Add(new Tuple<string, string>("Layer Stacks", "FE0B1914-B24C-48AD-B1E4-959F05D93254"));
            }

            else if (IsSameText(contentTypeGuid, "FC1A77C8-015E-41BE-8C61-DDB93FE93299")) // PCBProject
            {
                result.Add(new Tuple<string, string>("Project Templates", "F1BC5252-E4AD-481A-81D8-18F3169E9C4A"));
            }
            else if (IsSameText(contentTypeGuid, "864DA83E-1A67-4025-B131-2693EB12AAC6")) // Schematic
            {
                result.Add(new Tuple<string, string>("SCH Templates", "53BD8448-E207-438A-9662-5EEB050EBDA9"));
            }

            return result;
        }

        /// <summary>
        /// Appends "?cls=soap" unless the URL already ends with it (a case-sensitive check), e.g.
        /// ".../ULBService" becomes ".../ULBService?cls=soap". Calling it again on the result
        /// changes nothing, and a null service URL throws.
        /// </summary>
        public static string GetVaultServiceUrl(IEDMS_Vault vault)
        {
            string url = vault.GetServiceURL();
            if (!url.EndsWith("?cls=soap"))
            {
                url += "?cls=soap";
            }
            return url;
        }

        /// <summary>
        /// Builds a file-dialog filter string of "description (patterns)|patterns" entries
        /// separated by "|". With a kind, at most one entry is produced, and kinds outside these
        /// nine give an empty string. With null, all nine entries follow in this order and an "All
        /// Files" entry ends the list.
        /// </summary>
        public static string BuildSupportedTemplateFileExtensionsPattern(TTemplateKind? kind)
        {
            StringBuilder builder = new StringBuilder();

            if (kind == null || kind == TTemplateKind.tkSchematic)
            {
                BuildSupportedTemplateFileExtensionPattern(builder, "Schematic Template File", Consts.FileTemplateExtensionsSchematic);
            }
            if (kind == null || kind == TTemplateKind.tkHarnessWiring)
            {
                BuildSupportedTemplateFileExtensionPattern(builder, "Harness Wiring Diagram Template File", Consts.FileTemplateExtensionsHarnessWiring);
            }
            if (kind == null || kind == TTemplateKind.tkHarnessLayout)
            {
                BuildSupportedTemplateFileExtensionPattern(builder, "Harness Layout Drawing Template File", Consts.FileTemplateExtensionsHarnessLayout);
            }
            if (kind == null || kind == TTemplateKind.tkBOM)
            {
                BuildSupportedTemplateFileExtensionPattern(builder, "Microsoft Excel File", Consts.FileTemplateExtensionsBOM);
            }
            if (kind == null || kind == TTemplateKind.tkDraftsmanDocument)
            {
                BuildSupportedTemplateFileExtensionPattern(builder, "Draftsman Document File", Consts.FileTemplateExtensionsDraftsmanDocument);
            }
            if (kind == null || kind == TTemplateKind.tkDraftsmanSheet)
            {
                BuildSupportedTemplateFileExtensionPattern(builder, "Draftsman Sheet File", Consts.FileTemplateExtensionsDraftsmanSheet);
            }
            if (kind == null || kind == TTemplateKind.tkProject)
            {
                BuildSupportedTemplateFileExtensionPattern(builder, "Project File", Consts.FileTemplateExtensionsProject);
            }
            if (kind == null || kind == TTemplateKind.tkLayerStack)
            {
                BuildSupportedTemplateFileExtensionPattern(builder, "Layer Stack-up File", Consts.FileTemplateExtensionsLayerStack);
            }
            if (kind == null || kind == TTemplateKind.tkFootprint)
            {
                BuildSupportedTemplateFileExtensionPattern(builder, "PCB Library File", Consts.FileTemplateExtensionsPCBLibrary);
            }
            if (kind == null)
            {
                BuildSupportedTemplateFileExtensionPattern(builder, "All Files", Consts.FileTemplateExtensionsAny);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Single-entry filter for picking a file to set as a default template, using the
        /// default-mode lists where they exist. Kinds with no case here (tkBOM, tkDraftsmanSheet,
        /// tkProject, tkLayerStack) give an empty string, not an exception.
        /// </summary>
        public static string BuildSupportedDefaultTemplateFileExtensionsPattern(TTemplateKind kind)
        {
            StringBuilder builder = new StringBuilder();

            switch (kind)
            {
                case TTemplateKind.tkSchematic:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Schematic File", Consts.FileTemplateExtensionsSchematicDefault);
                    break;
                case TTemplateKind.tkHarnessWiring:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Harness Wiring Diagram File", Consts.FileTemplateExtensionsHarnessWiringDefault);
                    break;
                case TTemplateKind.tkHarnessLayout:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Harness Layout Drawing File", Consts.FileTemplateExtensionsHarnessLayoutDefault);
                    break;
                case TTemplateKind.tkPCB:
                    BuildSupportedTemplateFileExtensionPattern(builder, "PCB File", Consts.FileTemplateExtensionsPCB);
                    break;
                case TTemplateKind.tkDraftsmanDocument:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Draftsman Document File", Consts.FileTemplateExtensionsDraftsmanDocumentDefault);
                    break;
                case TTemplateKind.tkSymbol:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Schematic Library", Consts.FileTemplateExtensionsSchematicLibrary);
                    break;
                case TTemplateKind.tkFootprint:
                    BuildSupportedTemplateFileExtensionPattern(builder, "PCB Library", Consts.FileTemplateExtensionsPCBLibrary);
                    break;
                case TTemplateKind.tkActiveBOM:
                    BuildSupportedTemplateFileExtensionPattern(builder, "ActiveBOM Document File", Consts.FileTemplateExtensionsActiveBOM);
                    break;
                case TTemplateKind.tkOutputJob:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Output Job File", Consts.FileTemplateExtensionsOutputJob);
                    break;
                case TTemplateKind.tkMultiBoardSchematic:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Multi-board Schematic File", Consts.FileTemplateExtensionsMultiBoardSchematic);
                    break;
                case TTemplateKind.tkMultiBoardAssembly:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Multi-board Assembly File", Consts.FileTemplateExtensionsMultiBoardAssembly);
                    break;
                case TTemplateKind.tkCAMTastic:
                    BuildSupportedTemplateFileExtensionPattern(builder, "CAM Document File", Consts.FileTemplateExtensionsCAMTastic);
                    break;
                case TTemplateKind.tkDatabaseLib:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Database Lib File", Consts.FileTemplateExtensionsDatabaseLib);
                    break;
                case TTemplateKind.tkDatabaseLink:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Database Link File", Consts.FileTemplateExtensionsDatabaseLink);
                    break;
                case TTemplateKind.tkPcb3DLib:
                    BuildSupportedTemplateFileExtensionPattern(builder, "PCB3D Library File", Consts.FileTemplateExtensionsPcb3DLib);
                    break;
                case TTemplateKind.tkScriptDSUnit:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Delphi Script Unit File", Consts.FileTemplateExtensionsScriptDSUnit);
                    break;
                case TTemplateKind.tkScriptDSForm:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Delphi Script Form File", Consts.FileTemplateExtensionsScriptDSForm);
                    break;
                case TTemplateKind.tkScriptVBSUnit:
                    BuildSupportedTemplateFileExtensionPattern(builder, "VB Script Unit File", Consts.FileTemplateExtensionsScriptVBSUnit);
                    break;
                case TTemplateKind.tkScriptVBSForm:
                    BuildSupportedTemplateFileExtensionPattern(builder, "VB Script Form File", Consts.FileTemplateExtensionsScriptVBSForm);
                    break;
                case TTemplateKind.tkScriptJSUnit:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Java Script Unit File", Consts.FileTemplateExtensionsScriptJSUnit);
                    break;
                case TTemplateKind.tkScriptJSForm:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Java Script Form File", Consts.FileTemplateExtensionsScriptJSForm);
                    break;
                case TTemplateKind.tkScriptTclUnit:
                    BuildSupportedTemplateFileExtensionPattern(builder, "TCL Script Unit File", Consts.FileTemplateExtensionsScriptTclUnit);
                    break;
                case TTemplateKind.tkScriptBasUnit:
                    BuildSupportedTemplateFileExtensionPattern(builder, "Enable Basic Script Unit File", Consts.FileTemplateExtensionsScriptBasUnit);
                    break;
            }

            return builder.ToString();
        }
        
        /// <summary>
        /// Returns a "|"-separated GUID list that always starts with the GUID held in folders;
        /// kinds without a case get only that GUID. tkPCB uses the same GUID that
        /// GetContentTypeGuidByTemplateKind gives tkProject.
        /// </summary>
        public static string GetChooseDefaultTemplateContentTypeFilter(TTemplateKind kind)
        {
            string folders = "B953ABBB-897D-493B-96D2-85DABE1896C4";

            switch (kind)
            {
                case TTemplateKind.tkSchematic:
                    return folders + "|" + "864DA83E-1A67-4025-B131-2693EB12AAC6" + "|" + "CB55DA5A-E317-11DF-B822-12313F0024A2"; // DocumentTypeDefinition_GUID, SCHLibDocumentKindTypeDefinition_GUID
                case TTemplateKind.tkPCB:
                    return folders + "|" + "FC1A77C8-015E-41BE-8C61-DDB93FE93299"; // ProjectDocKindTypeDefinition_GUID
                case TTemplateKind.tkSymbol:
                    return folders + "|" + "CB22DA24-E317-11DF-B822-12313F0024A2"; // SCHLibraryDocKindTypeDefinition_GUID
                case TTemplateKind.tkFootprint:
                    return folders + "|" + "CB09A478-E317-11DF-B822-12313F0024A2"; // PCBLibFileDocumentKind_TypeDefinition_GUID
                case TTemplateKind.tkDraftsmanDocument:
                    return folders + "|" + "AF3131C3-D4E7-446B-9AB4-E602454698AC"; // DraftsmanDocumentTypeDefinition_GUID
                case TTemplateKind.tkOutputJob:
                    return folders + "|" + "DBFEA7B9-79E6-49F3-9107-9C259A6B26DE"; // FileDocTypeDefinition_GUID_OutputJob

                default:
                    return folders;
            }
        }

        /// <summary>
        /// Case-insensitive prefix test; null or empty text is never a link.
        /// </summary>
        public static bool IsVaultItemLink(string value)
        {
            return !string.IsNullOrEmpty(value) && value.StartsWith("dxp://VaultExplorer:Navigate_URL", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Both out values stay empty strings unless both parameters are found, so a false return
        /// never leaves a partial result.
        /// </summary>
        public static bool TryToParseVaultItemLink(string value, out string vaultGuid, out string itemGuid)
        {
            vaultGuid = string.Empty;
            itemGuid = string.Empty;
            if (IsVaultItemLink(value))
            {
                var code = string.Empty;
                var url = string.Empty;
                // The prefix is removed case-insensitively, then every "?" is deleted and each "&"
                // becomes "|". So the prefix followed by "?VaultGUID=V&ItemGUID=I" becomes
                // "VaultGUID=V|ItemGUID=I" before it is passed to DXP.Utils.GetParamterValue.
                var param = Regex.Replace(value, @"dxp://VaultExplorer:Navigate_URL", string.Empty, RegexOptions.IgnoreCase);
                param = param.Replace("?", string.Empty).Replace('&', '|');

                // The && short-circuits, so ItemGUID is not read when VaultGUID is missing; code
                // receives the vault value and url the item value.
                var success = DXP.Utils.GetParamterValue(param, "VaultGUID", ref code)
                              && DXP.Utils.GetParamterValue(param, "ItemGUID", ref url);
                if (success)
                {
                    vaultGuid = code;
                    itemGuid = url;
                }
                return success;
            }
            return false;
        }

        /// <summary>
        /// Membership test against Consts.SupportedDefaultTemplateKinds; kinds not in that list are
        /// rejected.
        /// </summary>
        public static bool IsSupportedDefaultTemplateKind(TTemplateKind kind)
        {
            return Consts.SupportedDefaultTemplateKinds.Contains(kind);
        }

        /// <summary>
        /// False whenever no user is logged in, without asking the vault about the feature.
        /// </summary>
        public static bool IsLifecycleFeatureAvailable()
        {
            var vault = GetLoggedinVault();
            return vault != null && DXP.Utils.IsFeatureAllowed(vault, "Melnotro_AFS_Lifecycle");
        }

        /// <summary>
        /// The explicit "\" check matters because Path.IsPathRooted treats a lone backslash as
        /// rooted on Windows. The path must also exist on disk.
        /// </summary>
        public static bool IsValidDirectoryPath(string value)
        {
            return !string.IsNullOrEmpty(value) && value != @"\" && Path.IsPathRooted(value) &&
                   Directory.Exists(value);
        }

        #region Private methods

        /// <summary>
        /// The builder's text is rebuilt on each call to decide whether a "|" separator is needed,
        /// so entries are joined without a leading or trailing bar. Each extension gets a "*"
        /// prefix. Example: description "X" with extensions ".a" and ".b" appends "X
        /// (*.a;*.b)|*.a;*.b".
        /// </summary>
        private static void BuildSupportedTemplateFileExtensionPattern(StringBuilder builder, string description, string[] fileExtensions)
        {
            if (!string.IsNullOrEmpty(builder.ToString()))
            {
                builder.Append("|");
            }
            string extensions = string.Join(";", fileExtensions.Select(s => "*" + s));
            var text = $"{description} ({extensions})|{extensions}";
            builder.Append(text);
        }

        /// <summary>
        /// Write access requires both create and update rights; a null folder has neither.
        /// </summary>
        private static bool HasFolderWriteAccess(IULB_Folder folder)
        {
            return folder != null && folder.GetCanCreate() && folder.GetCanUpdate();
        }

        /// <summary>
        /// message prefers the first error message and falls back to the general message, and is
        /// null when there is no inner result. Returns true only for a non-null inner result that
        /// reports failure, so a null async result counts as not failed.
        /// </summary>
        private static bool IsFailAsyncResult(IEDM_AsyncBasicResult asyncResult, out string message)
        {
            var result = asyncResult?.GetResult();
            var firstMessage = result?.GetFirstErrorMessage();
            message = firstMessage ?? result?.GetMessage();

            return result != null && result.GetSuccess() == false;
        }

        /// <summary>
        /// Recognises the duplicate-name failure only by a case-insensitive substring of the
        /// server's error text.
        /// </summary>
        private static bool IsDuplicateFolderHRIDError(IEDM_AsyncBasicResult asyncResult)
        {
            // IULB_FolderResult.GetResult: {"Success":false,"FirstErrorCode":600,"FirstErrorMessage":"Duplicate folder HRID: \"Templates\" under CONTENTHEADQUARTERS, while updating revision: ","ErrorCodeCount":1,"ErrorMessageCount":1,"AuthenticationExpired":false}
            // At /vault_service/ULBService (Vault[Vault_11]): Duplicate folder HRID: "Templates" under CONTENTHEADQUARTERS, while updating revision:

            return IsFailAsyncResult(asyncResult, out var message) && !string.IsNullOrEmpty(message) && message.IndexOf("Duplicate folder HRID", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Both phrases must appear, case-insensitively, for the failure to count as a missing
        /// top-level creation right.
        /// </summary>
        private static bool IsTopLevelFolderCreationError(IEDM_AsyncBasicResult asyncResult)
        {
            // IULB_FolderResult.GetResult: {"Success":false,"FirstErrorCode":600,"FirstErrorMessage":"Current user doesn't have sufficient rights for Top Level Folder Creation access, while updating item: ","ErrorCodeCount":1,"ErrorMessageCount":1,"AuthenticationExpired":false}
            // At /vault_service/ULBService (Vault[Vault_11]): Current user doesn't have sufficient rights for Top Level Folder Creation access, while updating item:

            return IsFailAsyncResult(asyncResult, out var message) && !string.IsNullOrEmpty(message) && message.IndexOf("Current user doesn't have sufficient rights", StringComparison.OrdinalIgnoreCase) >= 0 &&
                   message.IndexOf("Top Level Folder Creation", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        #endregion

        /// <summary>
        /// A revision qualifies only if it is active, has a non-zero release date, and its
        /// lifecycle state exists and is marked applicable. Any null argument gives false.
        /// </summary>
        public static bool IsApplicableRevision(IEDMS_Vault vault, IULB_ItemRevision revision)
        {
            if (vault == null || revision == null || !revision.GetIsActive() || revision.GetReleaseDate() == 0) return false;

            var state = vault.LifeCycleStateByGUID(revision.GetLifeCycleStateGUID());
            return state != null && state.GetIsApplicable();
        }

        /// <summary>
        /// Reverses the order of three two-character groups, skipping a leading pair when the
        /// string has eight characters. "112233" becomes "332211", and "AA112233" also becomes
        /// "332211". Strings shorter than six characters make Substring throw.
        /// </summary>
        public static string GetRevisionStateTrueColor(string value)
        {
            var offset = value.Length == 8 ? 2 : 0;
            return value.Substring(offset + 4, 2) + value.Substring(offset + 2, 2) + value.Substring(offset, 2);
        }

        /// <summary>
        /// Extension method that copies the sequence into a new ADWideStrings in enumeration order;
        /// a null sequence throws at the foreach.
        /// </summary>
        public static DXP.ADWideStrings ToWideStrings(this IEnumerable<string> enumerable)
        {
            var result = new DXP.ADWideStrings();
            foreach (var value in enumerable)
            {
                result.Add(value);
            }
            return result;
        }
    }
}
