/*
 * Static helpers that link the design-reuse contracts to the host client. They read the focused
 * document and current view, and find the logged-in server manager and vault. They map file
 * extensions and content-type GUIDs to snippet and tree-item kinds, and build parameter strings
 * sent through the message router to release snippets, create reuse blocks and navigate to
 * revisions. Extension methods on string and IULB_ItemRevision give case-insensitive comparisons
 * that tolerate null and classify revisions by content type. Feature checks return false when an
 * option or feature is absent.
 */
using System;
using System.IO;
using System.Text;
using Melnotro.Dxp.Interfaces;
using Rt_EDMS;
using RT_ClientServerInterface;

using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.Dxp.Classes.Utils.Extensions;
using System.Linq;
using Melnotro.Dxp.Classes.Utils;

namespace Melnotro.DesignReuse.Contracts
{
    public static class Utils
    {
        /// <summary>
        /// Upper limit on the characters kept from a revision description before Base64 encoding.
        /// </summary>
        private const int MaxServerSnippetDescriptionLength = 255;

        /// <summary>
        /// Null when no document has focus.
        /// </summary>
        public static string GetFocusedDocumentKind()
        {
            return DXP.GlobalVars.DXPWorkSpace.DM_FocusedDocument()?.DM_DocumentKind();
        }

        public static string GetFocusedDocumentTypeString()
        {
            string kind = GetFocusedDocumentKind();
            if (kind == null)
            {
                return null;
            }
            // Exact, case-sensitive match: only "SCH" becomes "Schematic", and any other kind
            // passes through unchanged.
            if (kind == "SCH")
            {
                return "Schematic";
            }
            return kind;
        }

        public static string GetFormCaption(string snippetFileName)
        {
            // The extension is taken without its dot and compared case-insensitively, so
            // "Board.pcbdoc" gives "pcbdoc" and the PCB caption. A missing or unknown extension
            // gives an empty string.
            string documentType = Path.GetExtension(snippetFileName)?.Replace(".", "");
            if (IsSameText(documentType, "SchDoc"))
            {
                return "New Schematic Snippet";
            }
            if (IsSameText(documentType, "PcbDoc"))
            {
                return "New PCB Snippet";
            }

            return string.Empty;
        }

        /// <summary>
        /// Ordinal and case-insensitive; two nulls count as equal, but a null and a value do not.
        /// </summary>
        public static bool IsSameText(this string value1, string value2)
        {
            return string.Equals(value1, value2, StringComparison.OrdinalIgnoreCase);
        }

        public static IEDMS_DXPServerManager GetLoggedinDXPServerManager()
        {
            var serverManager = EDP.Utils.GetDXPServerManager();
            // An empty session ID is treated as not logged in, so callers get null rather than a
            // manager without a session.
            if (serverManager == null || string.IsNullOrEmpty(serverManager.GetSessionID()))
            {
                return null;
            }

            return serverManager;
        }

        public static IEDMS_Vault GetLoggedinVault()
        {
            // Null whenever no logged-in manager is found.
            return GetLoggedinDXPServerManager()?.GetEnterpriseVault();
        }

        public static bool GetSnippetContentTypeGuid(string dataFullFileName, out string contentTypeGuid)
        {
            // SchDoc maps to the schematic-snippet content type and PcbDoc to the PCB-snippet one,
            // the same GUIDs tested in GetTreeItemTypeByContentTypeGuid. Other extensions yield
            // false and an empty GUID.
            string documentType = Path.GetExtension(dataFullFileName)?.Replace(".", "");
            if (IsSameText(documentType, "SchDoc"))
            {
                contentTypeGuid = "CC117CB3-AF0B-42E0-B518-02199C8E4578";
                return true;
            }
            if (IsSameText(documentType, "PcbDoc"))
            {
                contentTypeGuid = "4C32A6FB-76E4-4546-9F6E-F7C2A6A7B4A2";
                return true;
            }

            contentTypeGuid = string.Empty;
            return false;
        }

        public static string GetFocusedDocumentSnippetContentTypeGuid()
        {
            // Null both when nothing has focus and when the focused document's path has no snippet
            // extension.
            IDXPDocument focusedDocument = DXP.GlobalVars.DXPWorkSpace.DM_FocusedDocument();
            if (focusedDocument == null)
            {
                return null;
            }

            if (GetSnippetContentTypeGuid(focusedDocument.DM_FullPath(), out string contentTypeGuid))
            {
                return contentTypeGuid;
            }

            return null;
        }

        public static string Base64Encode(string text)
        {
            // Converts to UTF-8 bytes and then to Base64, so "abc" becomes "YWJj".
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public static string GetBase64ItemRevisionDescription(string description)
        {
            if (string.IsNullOrEmpty(description))
            {
                return string.Empty;
            }
            // Keeps at most the first 255 characters, so a 300-character description is cut to 255
            // before encoding. A null or empty description gives an empty string.
            int maxLength = Math.Min(description.Length, MaxServerSnippetDescriptionLength);
            return Base64Encode(description.Substring(0, maxLength));
        }

        public static TReuseModelKind GetReuseModelKindByContentTypeGuid(string contentTypeGuid)
        {
            // Managed schematic sheets and schematic snippets both map to SchSnippet. Any other
            // GUID, including the reuse-block one, gives None instead of throwing.
            if (IsSameText(contentTypeGuid, "CB55DA5A-E317-11DF-B822-12313F0024A2") 
                || IsSameText(contentTypeGuid, "CC117CB3-AF0B-42E0-B518-02199C8E4578"))
            {
                return TReuseModelKind.SchSnippet;
            }
            else if (IsSameText(contentTypeGuid, "4C32A6FB-76E4-4546-9F6E-F7C2A6A7B4A2"))
            {
                return TReuseModelKind.PCBSnippet;
            }
            else
            {
                return TReuseModelKind.None;
            }
        }
        
        /// <summary>
        /// Unlike the model-kind mapping, this keeps managed sheets separate and throws for any
        /// GUID outside the four known types.
        /// </summary>
        public static TreeItemType GetTreeItemTypeByContentTypeGuid(string contentTypeGuid)
        {
            if (IsSameText(contentTypeGuid, "E9AD78C4-DF30-4278-A945-7C2E422802EA"))
            {
                return TreeItemType.ReuseBlock;
            }
            if (IsSameText(contentTypeGuid, "CB55DA5A-E317-11DF-B822-12313F0024A2"))
            {
                return TreeItemType.ManagedSchSheet;
            }
            if (IsSameText(contentTypeGuid, "CC117CB3-AF0B-42E0-B518-02199C8E4578"))
            {
                return TreeItemType.SchSnippet;
            }
            if (IsSameText(contentTypeGuid, "4C32A6FB-76E4-4546-9F6E-F7C2A6A7B4A2"))
            {
                return TreeItemType.PcbSnippet;
            }

            throw new Exception("Unsupported Content Type");
        }

        public static bool ReleaseSnippet(string name, string description, string dataFullFileName, string folderGuid, bool silentMode, bool simpleMode)
        {
            // Each of these checks shows an error dialog and returns false before any command is
            // sent.
            if (!File.Exists(dataFullFileName))
            {
                DXP.Utils.ShowError("Snippet file " + dataFullFileName + " is not found", string.Empty);
                return false;
            }

            if (!GetSnippetContentTypeGuid(dataFullFileName, out string contentTypeGuid))
            {
                DXP.Utils.ShowError("Incorrect content GUID for " + dataFullFileName, string.Empty);
                return false;
            }

            // The parameter string is built up through repeated by-reference calls and then handed
            // to the send command.
            string parameters = string.Empty;
            DXP.Utils.SetParamterValue(ref parameters, "RevisionName", name);
            DXP.Utils.SetParamterValue(ref parameters, "FileName", dataFullFileName);
            DXP.Utils.SetParamterValue(ref parameters, "ObjectKind", "NewAnything");
            DXP.Utils.SetParamterValue(ref parameters, "CreateNewItem", "True");
            // Booleans are written through ToString, giving "True" or "False".
            DXP.Utils.SetParamterValue(ref parameters, "RunSilent", silentMode.ToString());
            DXP.Utils.SetParamterValue(ref parameters, "SimplifiedMode", simpleMode.ToString());
            string base64Description = GetBase64ItemRevisionDescription(description);
            DXP.Utils.SetParamterValue(ref parameters, "RevisionDescriptionBase64", base64Description);
            DXP.Utils.SetParamterValue(ref parameters, "ContentTypeGUID", contentTypeGuid);
            // FolderGUID is left out for a null or empty folder, and Caption is added only in
            // non-silent mode.
            if (!string.IsNullOrEmpty(folderGuid))
            {
                DXP.Utils.SetParamterValue(ref parameters, "FolderGUID", folderGuid);
            }
            if (!silentMode)
            {
                DXP.Utils.SetParamterValue(ref parameters, "Caption", GetFormCaption(dataFullFileName));
            }
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:SendToVault", ref parameters);
            // True means only that the command was sent; the outcome of the release itself is not
            // checked here.
            return true;
        }

        /// <summary>
        /// Shared by the state query and the create action, so both address the same command and
        /// parameters.
        /// </summary>
        private static void GetCreateReuseBlockCommandParameters(out string command, out string parameters)
        {
            command = "WorkspaceManager:OpenObject";
            parameters = string.Empty;
            DXP.Utils.SetParamterValue(ref parameters, "ObjectKind", "NewAnything");
            DXP.Utils.SetParamterValue(ref parameters, "Kind", "ReuseBlock");
        }

        public static void GetCreateReuseBlockCommandState(out bool visible, out bool enabled)
        {
            GetCreateReuseBlockCommandParameters(out string command, out string parameters);

            // Both outputs start false and stay false if the router leaves them unchanged; the
            // deprecated flag, tooltip and image ID are discarded.
            visible = false;
            enabled = false;
            bool deprecated = false;
            string tooltip = string.Empty;
            string imageId = string.Empty;
            DXP.Utils.MessageRouterGetCommandState(command, parameters, null, ref enabled, ref deprecated, ref visible, ref tooltip, ref imageId);
        }

        public static void CreateReuseBlock()
        {
            GetCreateReuseBlockCommandParameters(out string command, out string parameters);
            
            DXP.Utils.MessageRouterSendCommandToModule(command, ref parameters);
        }

        public static void NavigateToItemRevision(string vaultGuid, string revisionHrid)
        {
            // Builds a query-style string, so vault "V1" and HRID "R-1" give "Vault=V1&HRID=R-1".
            DXP.Utils.MessageRouterSendCommandToModule("EDesignData:NavigateToItem_URL", "Vault=" + vaultGuid + "&HRID=" + revisionHrid);
        }
        
        public static bool IsDesignReuse2Enabled()
        {
            IInternalOptions internalOptions = DXP.GlobalVars.Client.GetInternalOptions();
            // A missing option reads as disabled; the value is read only when the option exists.
            return internalOptions.OptionExists("System.DesignReuse2.0") && internalOptions.ReadBoolean("System.DesignReuse2.0");
        }
        
        public static bool IsModernDesignReusePanelEnabled()
        {
            IInternalOptions internalOptions = DXP.GlobalVars.Client.GetInternalOptions();
            return internalOptions.OptionExists("UI.ModernDesignReusePanel") && internalOptions.ReadBoolean("UI.ModernDesignReusePanel");
        }

        public static bool IsInSchematicContext()
        {
            IServerDocumentView currentView = DXP.GlobalVars.Client.GetCurrentView();
            // A null view or owner document makes the comparison null, which is not equal to true,
            // so the result is false.
            return currentView?.GetOwnerDocument()?.GetKind().SameText("SCH") == true;
        }
        
        public static bool IsLeaveFeedbackEnabled()
        {
            IInternalOptions internalOptions = DXP.GlobalVars.Client.GetInternalOptions();
            // Reads the same option as IsDesignReuse2Enabled, so the two always return the same
            // value.
            return internalOptions.OptionExists("System.DesignReuse2.0") && internalOptions.ReadBoolean("System.DesignReuse2.0");
        }
        
        public static void OpenLeaveFeedbackPage()
        {
            // Returns without doing anything when the product info lacks the URL or the URL is not
            // a well-formed absolute URI.
            if (!DXP.GlobalVars.Client.ProductInfo().TryGetValue("URLs", "DesignReuseFeedback", out string url))
            {
                return;
            }

            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                return;
            }

            ProcessHelper.SafeStartProcess(url);
        }

        public static bool SameText(this string source, string target)
        {
            // A null or empty source never matches, so "".SameText("") is false, unlike
            // IsSameText. Otherwise the comparison uses invariant culture and ignores case.
            if (string.IsNullOrEmpty(source))
            {
                return false;
            }
                
            return source.Equals(target, StringComparison.InvariantCultureIgnoreCase);
        }
        
        public static bool HasText(this string target, string text, bool emptyIsMatch = false)
        {
            // Empty search text returns emptyIsMatch. A null target gives a null index, and null >
            // -1 is false. For example, "PcbDoc".HasText("pcb") is true.
            if (string.IsNullOrEmpty(text))
            {
                return emptyIsMatch;
            }

            return target?.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) > -1;
        }

        public static bool IsSnippet(this IULB_ItemRevision itemRevision)
        {
            // A null revision or missing content type gives false; only the schematic and PCB
            // snippet content types count.
            string contentType = itemRevision?.GetContentTypeGUID();
            if (string.IsNullOrEmpty(contentType))
                return false;

            return IsSameText(contentType, "CC117CB3-AF0B-42E0-B518-02199C8E4578") ||
                   IsSameText(contentType, "4C32A6FB-76E4-4546-9F6E-F7C2A6A7B4A2");
        }
        
        public static bool IsManagedSheet(this IULB_ItemRevision itemRevision)
        {
            // A null revision yields a null GUID, which IsSameText treats as unequal.
            return IsSameText(itemRevision?.GetContentTypeGUID(), "CB55DA5A-E317-11DF-B822-12313F0024A2");
        }
        
        public static bool IsReuseModel(this IULB_ItemRevision itemRevision)
        {
            // Both checks tolerate null, so a null revision gives false.
            return itemRevision.IsSnippet() || itemRevision.IsManagedSheet();
        }
        
        public static bool IsReuseBlock(this IULB_ItemRevision itemRevision)
        {
            string contentType = itemRevision?.GetContentTypeGUID();
            if (string.IsNullOrEmpty(contentType))
                return false;

            return IsSameText(contentType, "E9AD78C4-DF30-4278-A945-7C2E422802EA");
        }

        public static string GetReuseItemName(IULB_ItemRevision itemRevision)
        {
            // Falls back to the HRID when the name is null or empty; the revision itself must not
            // be null.
            return string.IsNullOrEmpty(itemRevision.GetName()) 
                ? itemRevision.GetHRID() 
                : itemRevision.GetName();
        }

        public static bool IsReuseSnippetsFeatureAvailable(IEDMS_Vault vault)
        {
            // Requires vault support for design reuse first; missing user details count as not
            // allowed.
            if (vault == null || !vault.IsFeatureSupported("DesignReuseSupport"))
                return false;

            return vault.GetUserDetails()?.IsSuffixedFeatureAllowed("Melnotro_AFS_Reuse_Snippets") ?? false;
        }

        public static bool IsReuseBlocksFeatureAvailable(IEDMS_Vault vault)
        {
            // Same gate as the snippet check, differing only in the suffixed feature name.
            if (vault == null || !vault.IsFeatureSupported("DesignReuseSupport"))
                return false;

            return vault.GetUserDetails()?.IsSuffixedFeatureAllowed("Melnotro_AFS_Reuse_Blocks") ?? false;
        }
    }
}
