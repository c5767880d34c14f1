using System;
using System.Collections.Generic;
using System.Linq;
using DXP;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using RT_SystemDesign.ECO;
using RT_Workspace;

namespace Melnotro.Designer.SystemDesign.External.Edp
{
    /// <summary>
    /// The system designer's helpers over the host's design objects: a document's sheet symbols, a
    /// project's documents by kind, its boards and its own kind, pins, and source ids.
    /// </summary>
    internal static class EdpObjectHelper
    {
        /// <summary>
        /// The marker ending the unique id of a part that is not identified yet.
        /// </summary>
        private const string UnidentifiedPartMarker = "\\$$$";

        private const string BoardDocumentKind = "PCB";

        internal static IEnumerable<ISheetSymbol> SheetSymbols(IDocument document)
        {
            for (int index = 0; index < document.DM_SheetSymbolCount(); index++)
            {
                yield return document.DM_SheetSymbols(index);
            }
        }

        /// <summary>
        /// The project's logical documents of the kind (compared as the host does, ignoring case);
        /// all of them without a kind.
        /// </summary>
        internal static IEnumerable<IDocument> LogicalDocuments(this IProject project, string documentKind = null)
        {
            for (int index = 0; index < project.DM_LogicalDocumentCount(); index++)
            {
                IDocument document = project.DM_LogicalDocuments(index);
                if (documentKind == null || StringUtils.SameText(document.DM_DocumentKind(), documentKind))
                {
                    yield return document;
                }
            }
        }

        internal static IEnumerable<IDocument> GetBoards(IProject project) => project.LogicalDocuments(BoardDocumentKind);

        /// <summary>
        /// The paths, relative to the document's folder, of the project's documents of the kinds;
        /// none when the document fails the check (a document never saved has no folder).
        /// </summary>
        internal static IEnumerable<string> GetRelativeDocumentPaths(IProject project, string documentFileName, string[] documentKinds, Func<string, bool> documentCheck = null)
        {
            if (documentCheck != null && !documentCheck(documentFileName))
            {
                return Enumerable.Empty<string>();
            }

            return project.LogicalDocuments()
                .Where(document => documentKinds.Any(kind => StringUtils.SameText(document.DM_DocumentKind(), kind)))
                .Select(document => Helpers.PathHelper.GetRelativePath(documentFileName, document.DM_FullPath()))
                .ToArray();
        }

        /// <summary>
        /// The kind of the project's own file (a system design, a PCB project ...) as the workspace
        /// knows it; null when it does not.
        /// </summary>
        internal static string GetDocumentKind(IProject project) => EdpHelper.Workspace?.DM_GetDocumentFromPath(project.DM_ProjectFullPath())?.DM_DocumentKind();

        /// <summary>
        /// The physical documents of a logical document (one a channel of a multi-channel design).
        /// </summary>
        internal static IEnumerable<IDocument> PhysicalDocuments(IDocument document)
        {
            for (int index = 0; index < document.DM_PhysicalDocumentCount(); index++)
            {
                yield return document.DM_PhysicalDocument(index);
            }
        }

        internal static IEnumerable<IComponent> Components(this IDocument document)
        {
            for (int index = 0; index < document.DM_ComponentCount(); index++)
            {
                yield return document.DM_Components(index);
            }
        }

        internal static IEnumerable<INetItem> Pins(this IComponent component)
        {
            for (int index = 0; index < component.DM_PinCount(); index++)
            {
                yield return component.DM_Pins(index);
            }
        }

        internal static IEnumerable<IParameter> Parameters(this IDMObject dmObject)
        {
            for (int index = 0; index < dmObject.DM_ParameterCount(); index++)
            {
                yield return dmObject.DM_Parameters(index);
            }
        }

        internal static string GetDesignator(this IComponent component) => component.DM_PhysicalDesignator();

        internal static string GetNetName(this INetItem netItem) => netItem.DM_NetName();

        /// <summary>
        /// The system designer's own object the host's object stands for: a pin by its id (the
        /// host's unique id name of a system design pin, as the ECO compares pins), any other object
        /// by its full id (its owners' path and its id, which the adapters hand the host as its
        /// unique id); null when the document has none.
        /// </summary>
        internal static BaseLogicalObject TryToGetLogicalObjectByEdpObject(this LogicalDocument document, IDMObject dmObject)
        {
            if (document == null || dmObject == null)
            {
                return null;
            }

            Func<BaseLogicalObject, bool> standsFor;
            if (dmObject is INetItem netItem)
            {
                string pinId = netItem.DM_UniqueIdName();
                standsFor = logicalObject => logicalObject is Pin && logicalObject.Id.ToString() == pinId;
            }
            else
            {
                string uniqueId = GetUniqueId(dmObject);
                if (string.IsNullOrEmpty(uniqueId))
                {
                    return null;
                }

                standsFor = logicalObject => logicalObject.GetIdFull() == uniqueId;
            }

            BaseLogicalObject found = null;
            document.ProcessObjectRecursive(logicalObject =>
            {
                if (found == null && standsFor(logicalObject))
                {
                    found = logicalObject;
                }
            });
            return found;
        }

        private static string GetUniqueId(IDMObject dmObject) => dmObject switch
        {
            IDM_SystemDesignObject systemDesignObject => systemDesignObject.DM_UniqueId(),
            IComponent component => component.DM_UniqueId(),
            ISheetSymbol sheetSymbol => sheetSymbol.DM_UniqueId(),
            _ => null
        };

        /// <summary>
        /// A component or sheet symbol the designer takes for a functional block: its System
        /// parameter says Block, as the host's own system objects are told apart.
        /// </summary>
        internal static bool IsFunctionalBlock(this IDMObject dmObject) => HasSystemParameter(dmObject, RT_Workspace.Consts.cDiagramSystem_Block);

        /// <summary>
        /// A component whose System parameter says Connector.
        /// </summary>
        internal static bool IsConnector(this IComponent component) => HasSystemParameter(component, RT_Workspace.Consts.cDiagramSystem_Connector);

        private static bool HasSystemParameter(IDMObject dmObject, string value)
            => dmObject.Parameters().Any(parameter => StringUtils.SameText(parameter.DM_Name(), RT_Workspace.Consts.cParameterName_System)
                                                   && StringUtils.SameText(parameter.DM_Value(), value));

        /// <summary>
        /// A component the host made for a system design entry without parts of its own: its unique
        /// id is the entry's full id followed by the marker; entryPath is that full id.
        /// </summary>
        internal static bool IsSystemEntryComponent(this IComponent component, out string entryPath)
        {
            entryPath = component.DM_UniqueId();
            if (entryPath == null || !entryPath.EndsWith(UnidentifiedPartMarker))
            {
                entryPath = null;
                return false;
            }

            RemoveUnidentifiedPartMarker(ref entryPath);
            return true;
        }

        internal static bool IsPin(this IDMObject dmObject) => dmObject?.DM_ObjectKind() == TWorkspaceObjectId.eIdPin;

        /// <summary>
        /// Takes the marker of a not yet identified part off the end of the id.
        /// </summary>
        internal static void RemoveUnidentifiedPartMarker(ref string sourceId)
        {
            if (sourceId != null && sourceId.EndsWith(UnidentifiedPartMarker))
            {
                sourceId = sourceId.Substring(0, sourceId.Length - UnidentifiedPartMarker.Length);
            }
        }
    }
}
