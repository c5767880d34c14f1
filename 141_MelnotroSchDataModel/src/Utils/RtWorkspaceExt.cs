/*
 * Provides extension helpers that find the project owning a schematic container, parse harness
 * entry names, cache workspace variant options and pick a colour for each error level. Finding a
 * project path tries the dynamic compilation service first and falls back to a workspace document
 * lookup, returning null whenever neither yields a project. Harness entry names are split at the
 * first '{'. The text before it and any prefix inside the braces ahead of ':' are joined with dots
 * into an instance name, and the remainder is the harness id. The variant option is held in one
 * static field, filled once from workspace preferences on the main context and reused by later
 * calls.
 */
using System.Collections.Generic;
using System.Diagnostics;
using RT_ClientServerInterface;
using RT_Common;
using RT_Workspace;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.WorkspaceManager.Preferences;


namespace Melnotro.Sch.DataModel.Utils
{
    public static class RtWorkspaceExt
    {
        public const TSystemParameterKind FirstSystemParameter = TSystemParameterKind.eSystemParameter_CurrentTime;
        /// <summary>
        /// Lazily filled cache shared by every caller of GetVariantOption; it stays null until a
        /// call with create set to true.
        /// </summary>
        private static VariantOption variantOption;
        public static readonly HashSet<TSystemParameterKind> DocumentSystemParameters = new HashSet<TSystemParameterKind>()
        {
            TSystemParameterKind.ParmComponentName,
            TSystemParameterKind.ParmCRCValue,
            TSystemParameterKind.eSystemParameter_CurrentDate,
            TSystemParameterKind.ParmCurrentDateAndTime,
            TSystemParameterKind.eSystemParameter_CurrentTime,
            TSystemParameterKind.ParmDocumentCreateDate,
            TSystemParameterKind.ParmDocumentCreateDateAndTime,
            TSystemParameterKind.ParmDocumentCreateTime,
            TSystemParameterKind.eSystemParameter_DocName,
            TSystemParameterKind.eSystemParameter_DocFullPath,
            TSystemParameterKind.ParmDocumentLastPrintDate,
            TSystemParameterKind.ParmDocumentLastPrintDateAndTime,
            TSystemParameterKind.ParmDocumentLastPrintTime,
            TSystemParameterKind.eSystemParameter_ModifiedDate,
            TSystemParameterKind.ParmDocumentModifiedDateAndTime,
            TSystemParameterKind.ParmDocumentModifiedTime,
            TSystemParameterKind.eSystemParameter_CurrentTime,
            TSystemParameterKind.eSystemParameter_ModifiedDate,
            TSystemParameterKind.ParmModifiedDateAndTime,
            TSystemParameterKind.ParmModifiedTime,
            TSystemParameterKind.ParmPrintDate,
            TSystemParameterKind.ParmPrintDateAndTime,
            TSystemParameterKind.ParmPrintTime,
            TSystemParameterKind.eSystemParameter_SheetNum,
            TSystemParameterKind.eSystemParameter_SheetCount,
            TSystemParameterKind.eSystemParameter_Time,
            TSystemParameterKind.ParmDocumentLocalPath,
            TSystemParameterKind.ParmSheetName,
        };

        // ## IWorkspace

        public static string GetOwnerProjectFullPath(this SCHInterfaces.IBasicContainer container)
        {
            Debug.Assert(container != null);

            var ownerDocument = container?.GetOwnerDocumentExt();
            string path = ownerDocument?.GetState_DocumentName();
            // A container with no owner document, or a document with an empty name, has no project
            // to look up.
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            // Only document object ids are sent to the compilation service; when it returns an
            // empty path, lookup falls through to the workspace.
            if (DocumentUtils.IsDocumentObjectId(ownerDocument.GetState_ObjectId()))
            {
                var projectPath = IoCProvider.Resolve<ISchDynamicCompilatorExt>().GetOwnerProjectPath(path);
                if (!string.IsNullOrEmpty(projectPath))
                {
                    return projectPath;
                }
            }

            var workspace = IoCProvider.ResolveOptional<IWorkspace>();
            if (workspace == null)
            {
                return null;
            }

            using (var document = new ComWrapperExt<IDocument>(workspace.DM_GetDocumentFromPath(path), workspace, true))
            {
                var project = document.Value?.DM_Project();
                // Documents held in the free-documents container have no real project, so they
                // yield null like a missing project.
                if (project != null && project.DM_ObjectKind() != TWorkspaceObjectId.eIdProjectFreeDocuments)
                {
                    return project.DM_ProjectFullPath();
                }
            }

            return null;
        }

        public static IProject GetProjectByDocumentPath(this string fullPath)
        {
            // Returns null when no workspace is registered or no document matches the path.
            return IoCProvider.ResolveOptional<IWorkspace>()?.DM_GetDocumentFromPath(fullPath)?.DM_Project();
        }

        public static bool IsSignalHarnessProjectByContainer(this IWorkspace workspace, SCHInterfaces.IBasicContainer container)
        {
            using (var document = new ComWrapperExt<SCHInterfaces.ISchDocument>(container.GetOwnerDocumentExt(), container, true))
            using (var project = new ComWrapperExt<IProject>(workspace.DM_GetProjectFromDocumentPath(document.Value?.GetState_DocumentName()), workspace, true))
            {
                // A missing project wraps as null, and null fails the type test, so unknown
                // documents give false.
                return project.Value is ISignalHarnessProject;
            }
        }

        // ## Harness
        
        public static bool IsHarnessIdString(this string s)
        {
            // Needs a '{' somewhere and a '}' as the final character; "a{b}" passes, "a{b" and
            // "a}" fail.
            if (string.IsNullOrEmpty(s) || s.IndexOf('{') == -1 || s[s.Length - 1] != '}')
            {
                return false;
            }

            return true;
        }

        public static string ChainHarnessStrings(string s1, string s2)
        {
            // Joins two name parts with a dot and drops empty parts, so ("A", "") gives "A" and
            // ("", "") gives an empty string; null arguments throw on Length.
            if (s1.Length != 0 && s2.Length != 0)
            {
                return s1 + "." + s2;
            }
            else if (s1.Length != 0)
            {
                return s1;
            }
            else if (s2.Length != 0)
            {
                return s2;
            }
            else
            {
                return string.Empty;
            }
        }

        public static void ExtractHarnessIdAndInstanceName(this string entryName, out string harnessId, out string harnessInstanceName)
        {
            // With no '{' in the name, the whole entry is the id and the instance name stays
            // empty.
            harnessId = entryName;
            harnessInstanceName = string.Empty;
            int bracesIndex = entryName.IndexOf('{');
            if (bracesIndex == -1)
            {
                return;
            }

            // Trace for "Top.Sub{Inst:ABC}": the brace is at 7, so "{Inst:ABC}" is cleaned to
            // "Inst:ABC".
            string item = CleanHarnessItemId(entryName.Substring(bracesIndex));
            harnessId = item;
            int colonIndex = item.IndexOf(':');
            string additionalNamePart = string.Empty;
            // Text before the first ':' joins the instance name and the rest becomes the id,
            // giving "Inst" and "ABC" here; without a colon the whole cleaned item is the id.
            if (colonIndex != -1)
            {
                additionalNamePart = item.Substring(0, colonIndex);
                harnessId = item.Substring(colonIndex + 1);
            }

            string mainNamePart = entryName.Substring(0, bracesIndex);
            if (mainNamePart.Length > 0)
            {
                // A dot before the brace, as in "Top.Sub.", is trimmed so the join below does not
                // produce a double dot; the example yields "Top.Sub.Inst".
                if (mainNamePart[mainNamePart.Length - 1] == '.')
                {
                    mainNamePart = mainNamePart.Substring(0, mainNamePart.Length - 1);
                }
            }

            harnessInstanceName = ChainHarnessStrings(mainNamePart, additionalNamePart);
        }

        private static string CleanHarnessItemId(string s)
        {
            // Strips at most one leading '{' and one trailing '}'; the input must be non-empty,
            // which holds because the caller's substring starts at '{'.
            int start = s[0] == '{' ? 1 : 0;
            int end = s[s.Length - 1] == '}' ? s.Length - 1 : s.Length;
            return s.Substring(start, end - start);
        }

        public static VariantOption GetVariantOption(bool create = true)
        {
            // With create set to false this only reports the cache, which is null if no earlier
            // call created it.
            if (!create || variantOption != null)
            {
                return variantOption;
            }

            // The field is assigned before it is filled, so when no workspace is registered a
            // default-constructed option is cached and returned.
            variantOption = new VariantOption();
            // Preferences are read synchronously on the main context, so the copy has finished
            // before the option is returned.
            ContextSwitcher.MainContextSync(() =>
            {
                var workspace = IoCProvider.ResolveOptional<IWorkspace>();
                if (workspace != null)
                {
                    using (var workspacePreferences = new ComWrapperExt<IWorkspacePreferences>(workspace.DM_Preferences(), workspace, false))
                    using (var variantOptionCom = new ComWrapperExt<IVariantOption>(workspacePreferences.Value?.GetVariantOption(), workspacePreferences.Value, false))
                    {
                        variantOption.CopyFrom(variantOptionCom.Value);
                    }
                }
            });

            return variantOption;
        }

        public static uint GetErrorLevelColor(TErrorLevel level)
        {
            switch (level)
            {
                case TErrorLevel.eErrorLevelError:
                    return 0x008000;
                case TErrorLevel.eMajor:
                    return 0xFF6666;
                case TErrorLevel.eMinor:
                    return 0x4080FF;
                case TErrorLevel.eErrorLevelWarning:
                    return 0x0000FF;
                default:
                    // Any level not listed above maps to 0.
                    return 0;
            }
        }
    }
}
