/*
 * Adapts host-application collections, which expose a count and an indexed accessor, into
 * sequences through GetEnumerable. It also maps host parameter and field kinds to BOM parameter
 * types and filters components for the BOM. Further helpers validate, load and compile documents
 * and projects, build folder paths from parent GUIDs, and normalise angles. Network-activity
 * checks turn a disallowed area into an exception carrying the display name from the
 * NetworkActivityArea map. PartCatalogAsyncCallback bridges the catalog's callback interface to a
 * TaskCompletionSource so that a catalog request can be awaited.
 */
using System.Collections.Generic;
using Melnotro.BOM.DataSources;
using RT_Catalog2;
using RT_Workspace;
using Rt_EDMS;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Melnotro.Dxp.Classes;
using Melnotro.BOM.Schema;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using DXP;
using EDP;
using EDP.DM;
using RT_NetworkActivityMonitor;
using Utils = DXP.Utils;
using RT_NetworkActivityMonitor.Common;

namespace Melnotro.BOM.Repository
{
    internal static class Extensions
    {
        /// <summary>
        /// Segment that GetFullPath writes for a null folder, or in place of any ancestor that
        /// cannot be found in the supplied folder list.
        /// </summary>
        private const string InaccessibleFolderName = "...";

        /// <summary>
        /// Integer maps to Number and Float maps to Value; any other kind throws BomException,
        /// unlike the field-type overload below, which falls back to String.
        /// </summary>
        public static BomParameterType ToBomParameterType(this TParameterKind parameterKind) =>
            parameterKind switch
            {
                TParameterKind.eParameterKind_String => BomParameterType.String,
                TParameterKind.eParameterKind_Boolean => BomParameterType.Boolean,
                TParameterKind.eParameterKind_Integer => BomParameterType.Number,
                TParameterKind.eParameterKind_Float => BomParameterType.Value,
                _ => throw new BomException($"Unknown parameter kind: {parameterKind}.")
            };

        /// <summary>
        /// Currency, float and number all map to Number, and the user-defined value type maps to
        /// Value; any unlisted field type defaults to String instead of throwing.
        /// </summary>
        public static BomParameterType ToBomParameterType(this rt_basic.TFieldType fieldType) =>
            fieldType switch
            {
                rt_basic.TFieldType.eTFieldTypeEDMAutoNum or rt_basic.TFieldType.eTFieldTypeEDMRevIDPreset or rt_basic.TFieldType.eTFieldTypeEDMStatePreset =>
                    BomParameterType.String,
                rt_basic.TFieldType.eTFieldTypeEDMBoolean =>
                    BomParameterType.Boolean,
                rt_basic.TFieldType.eTFieldTypeEDMCurrency or rt_basic.TFieldType.eTFieldTypeEDMFloat or rt_basic.TFieldType.eTFieldTypeEDMNumber =>
                    BomParameterType.Number,
                rt_basic.TFieldType.eTFieldTypeEDMUDValue =>
                    BomParameterType.Value,
                _ => BomParameterType.String,
            };

        /// <summary>
        /// Pairs the count with the item accessor so the strings can be read as a sequence.
        /// </summary>
        public static IEnumerable<string> AsEnumerable(this RT_CommonInterfaces.IStrings strings) =>
            strings.GetCount().GetEnumerable(strings.GetItem);

        public static IProjectVariant GetProjectVariant(this IDocument document, string variantName) =>
            document.DM_Project().GetProjectVariant(variantName);

        /// <summary>
        /// A null, empty or whitespace name returns null without scanning; otherwise the first
        /// variant whose description matches ignoring case is returned, or null if none does.
        /// </summary>
        public static IProjectVariant GetProjectVariant(this IProject project, string variantName) =>
            string.IsNullOrWhiteSpace(variantName) 
                ? null 
                : project.ProjectVariants().FirstOrDefault(d => string.Equals(d.DM_Description(), variantName, StringComparison.OrdinalIgnoreCase));

        public static IEnumerable<IProjectVariant> ProjectVariants(this IProject project) =>
            project.DM_ProjectVariantCount().GetEnumerable<IProjectVariant>(project.DM_ProjectVariants);

        public static IEnumerable<IDocument> LogicalDocuments(this IProject project, string documentKind = null)
        {
            var documents = project.DM_LogicalDocumentCount().GetEnumerable<IDocument>(project.DM_LogicalDocuments);
            // With no kind given, every logical document is returned; otherwise kinds are compared
            // ignoring case, so "pcb" also matches "PCB".
            return string.IsNullOrWhiteSpace(documentKind)
                ? documents
                : documents.Where(d => string.Equals(d.DM_DocumentKind(), documentKind, StringComparison.OrdinalIgnoreCase));
        }

        public static IEnumerable<IComponent> Components(this IDocument document) =>
            document.DM_ComponentCount().GetEnumerable<IComponent>(document.DM_Components);

        public static IEnumerable<IParameter> Parameters(this IProjectVariant projectVariant) =>
            projectVariant.DM_ParameterCount().GetEnumerable<IParameter>(projectVariant.DM_Parameters);

        public static IEnumerable<IParameter> Parameters(this IDocument document) =>
            document.DM_ParameterCount().GetEnumerable<IParameter>(document.DM_Parameters);

        public static IEnumerable<IParameter> Parameters(this IComponent component) =>
            component.DM_ParameterCount().GetEnumerable<IParameter>(component.DM_Parameters);

        public static IEnumerable<IComponentImplementation> Implementations(this IComponent component) =>
            component.DM_ImplementationCount().GetEnumerable<IComponentImplementation>(component.DM_Implementations);

        public static IEnumerable<IFieldLink> FieldLinks(this ITableLink tableLink) =>
            tableLink.FieldLinkCount().GetEnumerable<IFieldLink>(tableLink.FieldLinks);

        public static IEnumerable<IParameterVariation> ParameterVariations(this IComponentVariation variation) =>
            variation.DM_VariationCount().GetEnumerable<IParameterVariation>(variation.DM_Variations);

        /// <summary>
        /// These result wrappers hand over a collection object that the parameterless GetEnumerable
        /// overload turns into a typed sequence.
        /// </summary>
        public static IEnumerable<IULB_Folder> AsEnumerable(this IULB_FoldersResult foldersResult) =>
            foldersResult.GetFolders().GetEnumerable<IULB_Folder>();

        public static IEnumerable<IULB_Tag> AsEnumerable(this IULB_TagsResult tagsResult) =>
            tagsResult.GetTags().GetEnumerable<IULB_Tag>();

        public static IEnumerable<IULB_ItemTag> AsEnumerable(this IULB_ItemTagsResult itemTagsResult) =>
            itemTagsResult.GetItemTags().GetEnumerable<IULB_ItemTag>();

        public static IEnumerable<IULB_LifeCycleState> AsEnumerable(this IULB_LifeCycleStatesResult lifecycleStatesResult) =>
            lifecycleStatesResult.GetLifeCycleStates().GetEnumerable<IULB_LifeCycleState>();


        public static IEnumerable<IULB_Item> Items(this IULB_ItemsResult itemsResult) =>
            itemsResult.GetItems().GetEnumerable<IULB_Item>();

        public static IEnumerable<IULB_ItemRevision> ItemRevisions(this IULB_ItemsResult itemsResult) =>
            itemsResult.GetItemRevisions().GetEnumerable<IULB_ItemRevision>();

        /// <summary>
        /// Walks up from the folder through parent GUIDs, prepending each ancestor's HRID. Example:
        /// C under B under root A gives "A\B\C" with the Windows separator; if B's parent is
        /// missing from the list, the walk stops and gives "...\B\C".
        /// </summary>
        public static string GetFullPath(this List<IULB_Folder> folders, IULB_Folder folder)
        {
            if (folder == null) return InaccessibleFolderName;
            var result = folder.GetHRID();
            string parentGuid;
            // The loop ends at a folder whose parent GUID is null or empty, which is treated as
            // the root.
            while (!string.IsNullOrEmpty(parentGuid = folder.GetParentFolderGUID()))
            {
                // Parent lookup uses an exact ordinal GUID comparison.
                folder = folders.Find(f => string.Equals(f.GetGUID(), parentGuid));
                if (folder == null)
                {
                    // A gap in the chain ends the walk, so ancestors above the missing folder are
                    // never reached.
                    result = Path.Combine(InaccessibleFolderName, result);
                    break;
                }
                result = Path.Combine(folder.GetHRID(), result);
            }
            return result;
        }

        /// <summary>
        /// Matches GUIDs ignoring case; returns false when no folder in the list has that GUID.
        /// </summary>
        public static bool Contains(this List<IULB_Folder> folders, string folderGuid) =>
            folders.Find(f => string.Equals(f.GetGUID(), folderGuid, StringComparison.OrdinalIgnoreCase)) != null;

        /// <summary>
        /// Display names used in DisabledNetworkActivityException; an area without an entry would
        /// make the indexer in ThrowIfActivityNotAllowed throw KeyNotFoundException instead.
        /// </summary>
        private static readonly Dictionary<TAllowedNetworkArea, string> NetworkActivityArea = new Dictionary<TAllowedNetworkArea, string>
        {
            [TAllowedNetworkArea.ANAPortal] = "Melnotro Portal",
            [TAllowedNetworkArea.ANAAPP] = "Melnotro Cloud",
            [TAllowedNetworkArea.ANAComponentLibraryPortal] = "Data Management Server",
            [TAllowedNetworkArea.ANAHelp] = "Built-In Browser",
            [TAllowedNetworkArea.ANALicenseServer] = "License Server",
            [TAllowedNetworkArea.ANAModels] = "Suppliers",
            [TAllowedNetworkArea.ANANanoBoardUpdate] = "NanoBoard Firmware",
            [TAllowedNetworkArea.ANASoftwareUpdates] = "Global Update Service",
            [TAllowedNetworkArea.ANASubmitCrash] = "Sending Crash Reports",
            [TAllowedNetworkArea.ANAPublishingToServer] = "Publishing",
            [TAllowedNetworkArea.ANAUsageData] = "Product Improvement",
        };

        /// <summary>
        /// Drops graphical, net-tie no-BOM and standard no-BOM components and yields all others; as
        /// an iterator, it reruns the filter on each enumeration.
        /// </summary>
        public static IEnumerable<IComponent> AllowedForBom(this IEnumerable<IComponent> components)
        {
            foreach (var component in components)
            {
                switch (component.DM_ComponentKind())
                {
                    case TComponentKind.eComponentKind_Graphical:
                    case TComponentKind.eComponentKind_NetTie_NoBOM:
                    case TComponentKind.eComponentKind_Standard_NoBOM:
                        break;
                    default:
                        yield return component;
                        break;
                }
            }
        }

        /// <summary>
        /// Reduces the angle into the range 0 to below 360 by repeated steps of 360, then rounds to
        /// three decimals away from zero. Examples: 725.5 gives 5.5, and -90 gives 270.
        /// </summary>
        public static double AsAngle(this double angle)
        {
            for (; angle >= 360; angle -= 360)
            {
            }

            for (; angle < 0; angle += 360)
            {
            }

            return Math.Round(angle, 3, MidpointRounding.AwayFromZero);
        }

        #region project and document

        private static bool IsSupportMultiBoardProject()
        {
            // True only when the host's system features report system-level design.
            return EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign();
        }

        /// <summary>
        /// Without system-level design, multi-board, system-design and harness kinds (matched
        /// ignoring case) are unsupported; with it, no kind is rejected here.
        /// </summary>
        private static bool IsUnsupportedDocumentKindWithCurrentSubscription(string docKind)
        {
            if (!IsSupportMultiBoardProject())
            {
                if (string.Equals(docKind, "MultiBoardAssembly", StringComparison.OrdinalIgnoreCase) 
                    || string.Equals(docKind, "MultiBoardSchematic", StringComparison.OrdinalIgnoreCase) 
                    || string.Equals(docKind, "SdDoc", StringComparison.OrdinalIgnoreCase) 
                    || string.Equals(docKind, "SystemDesign", StringComparison.OrdinalIgnoreCase) 
                    || string.Equals(docKind, "HarnessProject", StringComparison.OrdinalIgnoreCase)
                    )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null for a null or unsupported document so callers can skip it. Otherwise it
        /// loads the document if needed, throwing BomException if loading fails, then
        /// scrap-compiles it when required and returns the same instance.
        /// </summary>
        public static IDocument Validate(this IDocument document)
        {
            if (document == null || IsUnsupportedDocumentKindWithCurrentSubscription(document.DM_DocumentKind()))
            {
                return null;
            }

            // Short-circuit means DM_LoadDocument runs only when the document is not yet loaded.
            if (!document.DM_DocumentIsLoaded() && !document.DM_LoadDocument())
            {
                throw new BomException($"Cannot load document \"{document.DM_FullPath()}\".");
            }
            if (document.NeedsCompile())
            {
                document.Compile();
            }
            return document;
        }

        /// <summary>
        /// A null project counts as not compiling.
        /// </summary>
        public static bool InCompilation(this IProject project) =>
            project?.DM_InCompilation() ?? false;

        public static bool NeedsCompile(this IProject project) =>
            project?.DM_NeedsCompile() ?? false;

        /// <summary>
        /// Only "PCB" and "MultiBoardAssembly" kinds, matched case-sensitively, consult the
        /// scrap-compile flag. A null document makes the switch see null and fall to false.
        /// </summary>
        public static bool NeedsCompile(this IDocument document) =>
            document?.DM_DocumentKind() switch
            {
                "PCB" or "MultiBoardAssembly" => document.DM_NeedsScrapCompile(),
                _ => false
            };

        public static void Compile(this IProject project)
        {
            // Builds a parameter string of object kind, project path, action and panel
            // suppression, then sends it to the WorkspaceManager compile command.
            var command = string.Empty;
            Utils.SetParamterValue(ref command, "ObjectKind", "Project");
            Utils.SetParamterValue(ref command, "ProjectPath", project.DM_ProjectFullPath());
            Utils.SetParamterValue(ref command, "Action", "Compile");
            Utils.SetParamterValue(ref command, "SuppressMessagesPanel", "True");
            Utils.MessageRouterSendCommandToModule("WorkspaceManager:Compile", ref command, null);
        }

        public static void Compile(this IDocument document)
        {
            document.DM_ScrapCompile(true);
        }

        /// <summary>
        /// A part counts as linked only when the vault, item and revision GUIDs are all non-blank.
        /// </summary>
        public static bool LinkedToVault(this IPartProperties partProperties) =>
            !string.IsNullOrWhiteSpace(partProperties.DM_VaultGUID())
            && !string.IsNullOrWhiteSpace(partProperties.DM_ItemGUID())
            && !string.IsNullOrWhiteSpace(partProperties.DM_RevisionGUID());


        public static void ThrowIfActivityNotAllowed(this RT_NetworkActivityMonitor.INetworkActivityMonitor monitor, TAllowedNetworkArea area)
        {
            // A null monitor imposes no restriction.
            if (monitor == null)
            {
                return;
            }
            if (!monitor.AllowedInPreferences(area))
            {
                throw new DisabledNetworkActivityException(NetworkActivityArea[area]);
            }
        }

        public static void ThrowIfActivityNotAllowed(this RT_NetworkActivityMonitor.INetworkActivityMonitor monitor, TAllowedNetworkAreas areas)
        {
            if (monitor == null)
            {
                return;
            }
            // Each flag is checked in turn, and the first disallowed one throws, so later flags
            // are not examined.
            foreach (var areaFlag in areas.GetValues())
            {
                monitor.ThrowIfActivityNotAllowed(areaFlag);
            }
        }

        public static string GetUniqueId(this IProject project)
        {
            if (project == null)
            {
                return null;
            }
            // A managed project uses its managed GUID directly.
            var versionId = project.DM_ManagedProjectGUID();
            if (string.IsNullOrWhiteSpace(versionId))
            {
                // the project is not managed, so consider the creation date of the project file 
                versionId = project.DM_ProjectFileName() + project.GetCreationTimeUtc()?.ToString(CultureInfo.InvariantCulture);
            }
            // Upper-casing before hashing makes IDs differing only in letter case hash the same.
            return versionId.ToUpperInvariant().GetCryptographicHash();
        }

        public static DateTime? GetCreationTimeUtc(this IProject project)
        {
            if (project == null)
            {
                return null;
            }
            var fileName = project.DM_ProjectFullPath();
            // Null when the project file is absent, so callers cannot tell this apart from a null
            // project.
            return File.Exists(fileName) ? File.GetCreationTimeUtc(fileName) : null;
        }

        #endregion project and document

        /// <summary>
        /// True only for local and integrated library sources.
        /// </summary>
        public static bool FromCustomPartSource (this PartSourceType sourceType) => sourceType is PartSourceType.LocalLibrary or PartSourceType.IntegratedLibrary;
    }

    /// <summary>
    /// Wraps a delegate as the catalog callback interface; instances come only from ForCompletion,
    /// because the constructor is private.
    /// </summary>
    internal sealed class PartCatalogAsyncCallback : IPartCatalog2AsyncCallback
    {
        private readonly Action<IPartCatalog2AsyncResult> callback;
        private PartCatalogAsyncCallback(Action<IPartCatalog2AsyncResult> callback) => this.callback = callback;

        public static IPartCatalog2AsyncCallback ForCompletion<TAsyncResult>(System.Threading.Tasks.TaskCompletionSource<TAsyncResult> completionSource) where TAsyncResult : IPartCatalog2AsyncResult
        {
            return new PartCatalogAsyncCallback((IPartCatalog2AsyncResult result) =>
            {
                // Success completes the task with the result cast to the requested type; failure
                // faults it with PartCatalogException carrying the catalog's message.
                if (result.GetIsSuccess())
                {
                    // TrySet calls ignore any callback after the first completion instead of
                    // throwing.
                    completionSource.TrySetResult((TAsyncResult)result);
                }
                else
                {
                    completionSource.TrySetException(new PartCatalogException(result.GetErrorMessage()));
                }
            });
        }

        public void HandleCallback(IPartCatalog2AsyncResult argResult) => callback?.Invoke(argResult);
    }
}
