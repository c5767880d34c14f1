/*
 * Static helpers for schematic documents and the workspace's focused project. They compute a
 * sheet's reference-zone label for a point, find project documents by path or kind, resolve vault
 * names, and save, clear and restore per-object disabled flags. They also deselect everything,
 * build a net tooltip, classify document object IDs and ask the user before acting on a selection
 * that holds locked objects. Workspace, client and vault services come from IoCProvider, and the
 * objects they hand out are held in ComWrapperExt wrappers bound to a using scope. The methods
 * returning IEnumerable<string> are iterators, so their lookups and wrapper lifetimes run only
 * while the caller enumerates.
 */
using RT_LogicalDocument;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Design;
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Basic;
using Rt_EDMS;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public static class DocumentUtils
    {
        /// <summary>
        /// Reads the sheet's bounding rectangle, size, zone counts and zone style from its data
        /// object and passes them to the coordinate overload; a null sheet gives an empty string.
        /// </summary>
        public static string GetReferenceZone(ISCH_DocumentInterface sheet, int x, int y)
        {
            if (sheet is null)
            {
                return string.Empty;
            }

            var sheetData = sheet.GetIData();

            return GetReferenceZone(
                sheetData.GetState_OwnBoundingRectangle(),
                sheetData.GetState_SheetSizeX(), sheetData.GetState_SheetSizeY(),
                sheetData.GetState_SheetZonesX(), sheetData.GetState_SheetZonesY(),
                sheetData.GetState_ReferenceZoneStyle(), x, y);
        }

        /// <summary>
        /// Counts how many zone steps it takes to pass the point, giving a column number and a row
        /// letter. Zone width is sheetSizeX / sheetZonesX and zone height is sheetSizeY /
        /// sheetZonesY, not the rectangle's own extent.
        /// </summary>
        public static string GetReferenceZone(Basic.TCoordRect sheetRect, int sheetSizeX, int sheetSizeY, int sheetZonesX, int sheetZonesY, Rt_Schematic.TSheetReferenceZoneStyle sheetReferenceZoneStyle, int x, int y)
        {
            int columns;
            int rows;

            // Guards the divisions below: zero zones would divide by zero, and negative counts are
            // rejected as well, so either returns an empty label.
            if (sheetZonesX <= 0 || sheetZonesY <= 0)
            {
                return string.Empty;
            }

            int referenceZone = sheetSizeX / sheetZonesX;
            columns = 0;

            // calculate the zone coord
            if (sheetReferenceZoneStyle == Rt_Schematic.TSheetReferenceZoneStyle.sheetReferenceZoneStyle_LeftToRight)
            {
                // With the LeftToRight style, columns are counted from the right edge leftwards.
                // For example, Left 0, Right 1000, sheetSizeX 1000 and 4 zones give a width of
                // 250, and x = 600 steps 1000 → 750 → 500, so columns = 2. A point at or beyond
                // Right leaves columns at 0.
                int sheetRight = sheetRect.Right;
                while ((x < sheetRight) && (sheetRight >= sheetRect.Left))
                {
                    sheetRight -= referenceZone;
                    columns += 1;
                }
            }
            else
            {
                // Otherwise columns are counted from the left edge rightwards while x is at or
                // past the edge: on the same sheet x = 600 steps 0 → 250 → 500 → 750, so columns =
                // 3. A point left of Left gives 0.
                int sheetLeft = sheetRect.Left;
                while (x >= sheetLeft && sheetLeft <= sheetRect.Right)
                {
                    sheetLeft += referenceZone;
                    columns += 1;
                }
            }

            referenceZone = sheetSizeY / sheetZonesY;
            rows = 0;
            // calculate the zone coord
            if (sheetReferenceZoneStyle == Rt_Schematic.TSheetReferenceZoneStyle.sheetReferenceZoneStyle_LeftToRight)
            {
                // LeftToRight counts rows upwards from the bottom edge while y is above it. Bottom
                // 0, Top 800, sheetSizeY 800 and 4 zones give a height of 200, and y = 450 steps 0
                // → 200 → 400 → 600, so rows = 3.
                int sheetBottom = sheetRect.Bottom;
                while (y > sheetBottom && sheetBottom <= sheetRect.Top)
                {
                    sheetBottom += referenceZone;
                    rows += 1;
                }
            }
            else
            {
                // The other style counts rows downwards from the top edge while y is at or below
                // it: y = 450 on the same sheet steps 800 → 600 → 400, so rows = 2.
                int sheetTop = sheetRect.Top;
                while (y <= sheetTop && sheetTop >= sheetRect.Bottom)
                {
                    sheetTop -= referenceZone;
                    rows += 1;
                }
            }

            // Adding 64 turns row 1 into 'A', 2 into 'B' and so on, so the LeftToRight examples
            // above yield "2C". A row count of 0 produces '@' and a column count of 0 produces
            // "0".
            return $"{columns}{(char)(rows + 64)}";
        }

        /// <summary>
        /// Searches the focused project's physical documents for one whose full path and physical
        /// room name both match, ignoring case, and returns the first hit. No workspace, no focused
        /// project or no match gives null.
        /// </summary>
        public static IDocument FindDMDocument(string documentPath, string physicalSheetName)
        {
            var workspace = IoCProvider.ResolveOptional<IWorkspace>();

            if (workspace is null)
            {
                return null;
            }

            // The project wrapper is disposed when the method returns; the returned document is
            // handed back unwrapped.
            using var focusedProject = new ComWrapperExt<IProject>(workspace.DM_FocusedProject(), workspace);

            if (focusedProject.Value is not null)
            {
                int documentCount = focusedProject.Value.DM_PhysicalDocumentCount();
                for (int i = 0; i < documentCount; i++)
                {
                    IDocument physicalDocument = focusedProject.Value.DM_PhysicalDocuments(i);

                    if (string.Equals(physicalDocument.DM_FullPath(), documentPath, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(physicalDocument.DM_PhysicalRoomName(), physicalSheetName, StringComparison.OrdinalIgnoreCase))
                    {
                        return physicalDocument;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The workspace is resolved and the focused project fetched only when enumeration starts,
        /// and the project wrapper is released when enumeration ends or the enumerator is disposed.
        /// Yields each logical document's file name, or nothing when the wrapped project is null.
        /// </summary>
        public static IEnumerable<string> GetAllLogicalDocumentsFileName(IWorkspace workspace = null)
        {
            workspace ??= IoCProvider.ResolveOptional<IWorkspace>();

            using var project = new ComWrapperExt<IProject>(workspace?.DM_FocusedProject(), workspace);

            if (project.Value is null)
            {
                yield break;
            }

            var count = project.Value.DM_LogicalDocumentCount();

            for (int i = 0; i < count; i++)
            {
                yield return project.Value.DM_LogicalDocuments(i).DM_FileName();
            }
        }

        /// <summary>
        /// Returns the list of logical documents in the project that the given <paramref name="memberDocPath"/> belongs to.
        /// Only returns documents of the given <paramref name="docKind"/>, subsequently, the returned <b>list can be empty</b>, not null.
        /// </summary>
        public static IEnumerable<string> GetListOfDocumentInProject(string docKind, string memberDocPath, IWorkspace workspace = null, IClient client = null)
        {
            // The project wrapper lives until enumeration ends or is abandoned.
            using var project = GetProjectFromDocumentPath(memberDocPath, workspace);

            // Because this method is an iterator, the project lookup runs on first enumeration,
            // and every yielded path comes from the project overload filtered by docKind.
            foreach (var path in GetListOfDocumentInProject(docKind, project.Value, client))
            {
                yield return path;
            }
        }

        /// <summary>
        /// Returns the project from the project member document path.
        /// </summary>
        public static ComWrapperExt<IProject> GetProjectFromDocumentPath(string memberDocPath, IWorkspace workspace = null)
        {
            // Returns null when there is no workspace; otherwise the returned wrapper is the
            // caller's to dispose.
            workspace = workspace ?? IoCProvider.ResolveOptional<IWorkspace>();

            if (workspace is null)
            {
                return null;
            }

            using var document = new ComWrapperExt<IDocument>(workspace.DM_GetDocumentFromPath(memberDocPath), workspace, true);
            // First route: the document at the path and its owning project. The document wrapper
            // is disposed when the method returns.
            var result = new ComWrapperExt<IProject>(document.Value?.DM_Project(), document, true);

            // If the document fails opening, we are still able to retrieve the project from the file path if it is still in the project.
            return result.Value is not null
                ? result
                : new ComWrapperExt<IProject>(workspace.DM_GetProjectFromPath(memberDocPath), workspace);
        }

        /// <summary>
        /// Yields the full path of each logical document in project order. A null or empty docKind
        /// yields all of them; otherwise only paths whose kind, derived by ClientUtils with the
        /// given client, equals docKind ignoring case. A null project yields nothing.
        /// </summary>
        public static IEnumerable<string> GetListOfDocumentInProject(string docKind, IProject project, IClient client = null)
        {
            if (project is null)
            {
                yield break;
            }

            var logicalDocsCount = project.DM_LogicalDocumentCount();

            for (int i = 0; i < logicalDocsCount; i++)
            {
                string path;
                // The document wrapper lasts for one loop pass, which in an iterator ends only
                // when the caller asks for the next item.
                using var doc = new ComWrapperExt<IDocument>(project.DM_LogicalDocuments(i), project, true);
                path = doc.Value.DM_FullPath();

                if (string.IsNullOrEmpty(docKind) || docKind.Equals(ClientUtils.Instance.GetDocumentKindFromDocumentPath(path, client), StringComparison.OrdinalIgnoreCase))
                {
                    yield return path;
                }
            }
        }

        /// <summary>
        /// Maps a vault GUID to the installed vault's HRID. A null or empty GUID, or a lookup that
        /// returns no vault, gives an empty string.
        /// </summary>
        public static string GetVaultNameFromVaultGUID(string vaultGuid)
        {
            if (string.IsNullOrEmpty(vaultGuid))
            {
                return string.Empty;
            }

            var vaultManager = IoCProvider.Resolve<IEDMS_VaultManager>();

            using var vault = new ComWrapperExt<IEDMS_Vault>(vaultManager?.GetInstalledVaultByGUID(vaultGuid), vaultManager);
            return vault.Value?.GetHRID() ?? string.Empty;
        }

        /// <summary>
        /// Records each first-level spatial object's current disabled state in its general field, 0
        /// for disabled and 1 for enabled, overwriting whatever the field held.
        /// </summary>
        public static void SaveAllObjectsCurrentFilterStatus(SchDocument document)
        {
            foreach (var obj in SchIterator.GetObjects<IGraphicalObject>(document.DataObject, TLookupDepth.eLookupFirstLevel, RtSchematicExt.SpatialObjectsSet))
            {
                obj.SetState_GeneralField((ushort)(obj.GetState_Disabled() ? 0 : 1));
            }
        }

        /// <summary>
        /// Reverses SaveAllObjectsCurrentFilterStatus: a stored 0 disables the object and 1 enables
        /// it, while any other value leaves the disabled state unchanged.
        /// </summary>
        public static void RestoreAllObjectsCurrentFilterStatus(SchDocument document)
        {
            foreach (var obj in SchIterator.GetObjects<IGraphicalObject>(document.DataObject, TLookupDepth.eLookupFirstLevel, RtSchematicExt.SpatialObjectsSet))
            {
                var tag = obj.GetState_GeneralField();

                switch (tag)
                {
                    case 0:
                        obj.SetState_Disabled(true);
                        break;
                    case 1:
                        obj.SetState_Disabled(false);
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the selection flag on every spatial object found down to sheet depth.
        /// </summary>
        public static void DeSelectAll(SchDocument document)
        {
            // BeginUpdate is paired with EndUpdate in the finally block, so the selected-objects
            // list is closed out even if iteration throws.
            document.GetState_SelectedObjects().BeginUpdate();
            try
            {
                SchIterator iterator;

                // A schematic library whose library-scope preference is lsCurrentComponnet uses a
                // SchLibraryIterator; every other document uses the plain SchIterator.
                if (document.GetState_ObjectId() == TObjectId.eSchLib && Preferences.Preferences.Instance.Get_LibraryScope() == rt_basic.TLibraryScope.lsCurrentComponnet)
                {
                    iterator = new SchLibraryIterator(document.DataObject, TLookupDepth.eLookupSheet, SchDataConsts.SpatialObjectSet);
                }
                else
                {
                    iterator = new SchIterator(document.DataObject, TLookupDepth.eLookupSheet, SchDataConsts.SpatialObjectSet);
                }

                var iterableList = iterator.GetObjects<IGraphicalObject>();

                foreach (var obj in iterableList)
                {
                    obj.SetState_Selection(false);
                }
            }
            finally
            {
                document.GetState_SelectedObjects().EndUpdate();
            }
        }

        /// <summary>
        /// Enables every first-level spatial object without touching the general field, so a status
        /// stored by SaveAllObjectsCurrentFilterStatus survives for a later restore.
        /// </summary>
        public static void FilterAllObjects(SchDocument document)
        {
            foreach (var obj in SchIterator.GetObjects<IGraphicalObject>(document.DataObject, TLookupDepth.eLookupFirstLevel, RtSchematicExt.SpatialObjectsSet))
            {
                obj.SetState_Disabled(false);
            }
        }

        /// <summary>
        /// Finds the project from the object's owner document path, looks up that document in the
        /// project and asks a Highlighter for the net on it. Any missing step returns an empty
        /// string.
        /// </summary>
        public static string GetNetTooltipText(IGraphicalObject graphicalObject)
        {
            var project = graphicalObject.GetOwnerDocumentFullPath().GetProjectByDocumentPath();
            if (project is null)
            {
                return string.Empty;
            }

            var document = graphicalObject.GetOwnerDocumentExt().ServerDocumentBasic();
            var documentWrapper = project.DM_GetDocumentFromPath(document.GetFileName());
            if (documentWrapper is null)
            {
                return string.Empty;
            }

            var highlighter = new Highlighter.Highlighter(document);
            // Signal harness holes resolve their net through the harness lookup; all other objects
            // take the first net found for the object.
            var net = graphicalObject.GetState_ObjectId() == TObjectId.bcSCHObjectId_SignalHarnessHole
                ? highlighter.HarnessNetOnDocumentForGraphicalObject(graphicalObject, documentWrapper)
                : highlighter.FirstNetOnDocumentForGraphicalObject(graphicalObject, documentWrapper);

            if (net is null)
            {
                return string.Empty;
            }

            // For a logical document the active physical document name is passed to the tooltip;
            // other documents pass an empty string.
            var physicalDocument = document is ILogicalDocument logical ? logical.GetActivePhysicalDocument() : string.Empty;
            return net.DM_TooltipText(physicalDocument);
        }

        /// <summary>
        /// True for the sheet, harness, harness-sheet and harness-definition object IDs; library
        /// IDs are checked separately by IsLibraryObjectId.
        /// </summary>
        public static bool IsDocumentObjectId(this TObjectId objectId)
        {
            return objectId.OneOf(TObjectId.eSheet, TObjectId.bcSCHObjectIdHarness, TObjectId.eSchHarnessSheet, TObjectId.eSchHarnessDefinition);
        }

        /// <summary>
        /// A null document returns false and leaves objectId at its default; otherwise objectId is
        /// always set, even when the result is false.
        /// </summary>
        public static bool IsDocumentObjectIdEx(this ISchDocument document, out TObjectId objectId)
        {
            objectId = default;

            if (document is null)
            {
                return false;
            }

            objectId = document.GetState_ObjectId();

            return IsDocumentObjectId(objectId);
        }

        /// <summary>
        /// Same null handling as IsDocumentObjectIdEx, but true only for harness sheets and harness
        /// definitions.
        /// </summary>
        public static bool IsHarnessDocumentObjectIdEx(this ISchDocument document, out TObjectId objectId)
        {
            objectId = default;

            if (document is null)
            {
                return false;
            }

            objectId = document.GetState_ObjectId();

            return objectId.OneOf(TObjectId.eSchHarnessSheet, TObjectId.eSchHarnessDefinition);
        }

        /// <summary>
        /// Same null handling, but true only for a harness library.
        /// </summary>
        public static bool IsHarnessLibraryObjectIdEx(this ISchDocument document, out TObjectId objectId)
        {
            objectId = default;

            if (document is null)
            {
                return false;
            }

            objectId = document.GetState_ObjectId();

            return objectId.OneOf(TObjectId.eHarnessLibrary);
        }

        public static bool IsLibraryObjectId(TObjectId objectId)
        {
            return objectId.OneOf(TObjectId.eSchLib, TObjectId.eHarnessLibrary);
        }

        /// <summary>
        /// True for the union of the four document IDs and the two library IDs.
        /// </summary>
        public static bool IsDocumentOrLibraryObjectId(TObjectId objectId)
        {
            return IsDocumentObjectId(objectId) || IsLibraryObjectId(objectId);
        }

        /// <summary>
        ///  des: Notify user that a locked object is to be included in the place
        /// </summary>
        public static bool ConfirmUserSelectedLockedObjects(ISchDocument schDocument, bool checkPins = false, bool checkPinsIfAllObjectsArePins = false)
        {
            // Returns true at once when nothing locked is selected, so the Yes/No prompt appears
            // only when a locked object is found; otherwise the prompt's answer decides.
            return !HasSelectedLockedObjects(schDocument, checkPins, checkPinsIfAllObjectsArePins) || DXP.Utils.ConfirmNoYes(Resources.LockedPrimitives);
        }

        /// <summary>
        ///  des: Determine if the user has selected a Locked object
        /// </summary>
        private static bool HasSelectedLockedObjects(ISchDocument schDocument, bool checkPins = false, bool checkPinsIfAllObjectsArePins = false)
        {
            // A pin counts as locked when its owning component's pins cannot be moved; non-pins
            // and pins without an owning component do not.
            bool IsPinLocked(IGraphicalObject graphicalObject)
            {
                if (graphicalObject is ISch_Pin pin)
                {
                    var schComponent = pin.OwnerSchComponent();

                    if (schComponent is not null)
                    {
                        return !schComponent.GetState_PinsMoveable();
                    }
                }

                return false;
            }

            // Any graphically locked object, or any locked pin when checkPins is set, ends the
            // scan at once. With checkPinsIfAllObjectsArePins, a locked pin counts only when every
            // selected object is a pin. Two selected pins whose component has PinsMoveable false
            // return true, but adding an unlocked wire to that selection returns false.
            bool foundLockedObject = false;
            bool allSelectedObjectsIsPin = true;
            bool foundLockedPin = false;

            var selectedObjectsList = schDocument.GetState_SelectedObjects();

            if (selectedObjectsList is not null)
            {
                for (int i = 0, count = selectedObjectsList.Count(); i < count; i++)
                {
                    var graphicalObject = selectedObjectsList.At(i);

                    // The all-pins test uses the ePin object ID, while IsPinLocked tests for the
                    // ISch_Pin interface.
                    if ((checkPinsIfAllObjectsArePins & allSelectedObjectsIsPin) && graphicalObject.GetState_ObjectId() != TObjectId.ePin)
                    {
                        allSelectedObjectsIsPin = false;
                    }

                    if (graphicalObject.GetState_GraphicallyLocked() || (checkPins && IsPinLocked(graphicalObject)))
                    {
                        foundLockedObject = true;
                        break;
                    }
                    else if ((checkPinsIfAllObjectsArePins & allSelectedObjectsIsPin) && !foundLockedPin)
                    {
                        if (IsPinLocked(graphicalObject))
                        {
                            foundLockedPin = true;
                        }
                    }
                }
            }

            // An empty or null selection leaves allSelectedObjectsIsPin true but foundLockedPin
            // false, so the result is false.
            if (checkPinsIfAllObjectsArePins & allSelectedObjectsIsPin & foundLockedPin)
            {
                foundLockedObject = true;
            }

            return foundLockedObject;
        }

        /// <summary>
        /// Gets corresponding <see cref="ISchematicParameterEvaluator"/> or <see cref="IHarnessParameterEvaluator"/> instance according to the document kind
        /// </summary>
        public static IParameterEvaluator GetParameterEvaluator(this ISchDocument schDocument)
        {
            // A null document makes the switch value null, which falls to the default arm and
            // returns the schematic evaluator. Either service may be unregistered, giving null.
            return schDocument?.GetState_ObjectId() switch
            {
                TObjectId.eSchHarnessDefinition or TObjectId.eSchHarnessSheet => IoCProvider.ResolveOptional<IHarnessParameterEvaluator>(),
                _ => IoCProvider.ResolveOptional<ISchematicParameterEvaluator>(),
            };
        }

        /// <summary>
        /// Finds all project open of kind <paramref name="documentKind"/> and execute the function <paramref name="docAction"/>
        /// </summary>
        public static void DoFunctionToProjectOpenDocuments(string documentKind, IServerDocument projectMemberDocument, Action<IServerDocument> docAction, IClient client = null)
        {
            // Paths come from the project that contains projectMemberDocument, filtered by
            // documentKind. Only documents the client returns for a path are passed to docAction;
            // paths with no document are skipped.
            client ??= IoCProvider.ResolveOptional<IClient>();

            foreach (var documentPath in GetListOfDocumentInProject(documentKind, projectMemberDocument.GetFileName(), client: client))
            {
                var doc = client.GetDocumentByPath(documentPath);

                if (doc is not null)
                {
                    docAction(doc);
                }
            }
        }
    }
}
