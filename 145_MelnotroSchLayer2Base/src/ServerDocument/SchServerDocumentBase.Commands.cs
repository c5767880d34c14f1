/*
 * Supplies empty virtual bodies for the document commands this base does not carry out, so a
 * derived document overrides only the commands it supports. It also holds a few shared helpers.
 * They cast the wrapped SchDocument to a library or a sheet, pass highlight and active-page
 * requests straight to it, and run an interactive loop that picks an object of one wanted kind
 * from a view. ReleaseDocument reports false unless overridden.
 */
using System.Text;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.Layer2Base.ServerDocument
{
    /// <summary>
    /// The document commands this base offers none of: their states hide them here, and a derived
    /// document that offers one (the schematic library, 089) overrides it.
    /// </summary>
    public abstract partial class SchServerDocumentBase
    {
        /// <summary>
        /// Every command here has the host's (view, parameters) shape. The base bodies ignore both
        /// and leave the StringBuilder unchanged, so a caller that reads a result back from it gets
        /// its own input.
        /// </summary>
        public virtual void AddComponentPart(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void AddRemoveLibraryInSchEditor(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void AskForXYLocation(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ChangeComponentName(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ChangeObject(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ChangeSingleObjectUsingInspector(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ChooseComponentAlternatePart(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ClearLocationMark(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void CollapseRTFLink(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ComponentRuleCheck(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ComponentVariant(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ConfigurePinSwapper(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void CopyComponentToLibrary(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void CopyWithoutReference(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void CreateComponent(IServerDocumentView view, StringBuilder parameters)
        {
        }

        /// <summary>
        /// Empty here in both directions, sheet from symbol and symbol from sheet; the editor-side
        /// hierarchy work lives in a derived document.
        /// </summary>
        public virtual void CreateSheetFromSheetSymbol(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void CreateSheetSymbolFromSheet(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void CrossProbeNetOnSch(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void CrossReference(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void DeleteComponentFromLibrary(IServerDocumentView view, StringBuilder parameters)
        {
        }

        /// <summary>
        /// With an empty body, moving down the hierarchy from a document of this base has no
        /// effect.
        /// </summary>
        public virtual void DownHierarchy(IServerDocumentView view, StringBuilder parameters)
        {
        }

        /// <summary>
        /// Draws nothing unless overridden, so any target named in the parameters is left
        /// untouched.
        /// </summary>
        public virtual void DrawDocumentTo(IServerDocumentView view, StringBuilder parameters)
        {
        }

        /// <summary>
        /// The export and import commands are all no-ops at this level.
        /// </summary>
        public virtual void ExportDocument(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ExportDocumentEx(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ExportDocumentExSetup(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ExportLibraryToDatabase(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void FilterExamples(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void FirstComponentLibraryEditor(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ImportDocument(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void IncrementComponentPartNumber(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void LastComponentLibraryEditor(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void LibraryDocumentDescription(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ListAllSelectedPins(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void ManageUnions(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void MirrorSelectedSheetSymbol(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void MoveComponentToLibrary(IServerDocumentView view, StringBuilder parameters)
        {
        }

        /// <summary>
        /// Movement by selection or increment is left to derived documents; the picking moves live
        /// in the move-commands part of this class.
        /// </summary>
        public virtual void MoveSelectedObjects(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void MoveSelectedObjectsByIncrement(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void MoveSingleObject(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void NetColors(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void NextComponentLibraryEditor(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void NextComponentPart(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void OffsetSelection(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void OpenURL(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void PasteWithShift(IServerDocumentView view, StringBuilder parameters)
        {
        }

        /// <summary>
        /// The placement commands here do nothing; the few primitives this base does place are
        /// handled elsewhere in the class.
        /// </summary>
        public virtual void PlaceArray(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void PlaceBlanket(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void PlaceBus(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void PlaceBusEntry(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void PlaceCompileMask(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void PlaceComponentFromLibraryEditor(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void PlaceIntegratedComponentFromDB(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void PlaceIntegratedComponentFromVault(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void PlaceReuseBlock(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void PlaceSubcircuit(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void RefreshRTFLink(IServerDocumentView view, StringBuilder parameters)
        {
        }

        /// <summary>
        /// Pairs with ReleaseDocument below: both do nothing at this level.
        /// </summary>
        public virtual void ReleaseSchDocumentToTC2(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void RoundCoords(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void SavePartToServer(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void SavePartToWorkspace(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void UpdateComponentsFromLibraryEditor(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void UpdatePartDatabaseLinks(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void UpdatePartsFromLibraryList(IServerDocumentView view, StringBuilder parameters)
        {
        }

        public virtual void UpdatePartsToLatestRevision(IServerDocumentView view, StringBuilder parameters)
        {
        }

        /// <summary>
        /// A reserved slot of the host interface.
        /// </summary>
        public void DoNotUse_GetPanel_3()
        {
        }

        /// <summary>
        /// Uses "as", so the result is null whenever the wrapped document is not a library; callers
        /// must check it.
        /// </summary>
        public ISchLib GetSchLib() => SchDocument as ISchLib;

        /// <summary>
        /// Likewise null when the wrapped document is not a sheet.
        /// </summary>
        public ISheet GetSheet() => SchDocument as ISheet;

        /// <summary>
        /// A document of this base is not released (its release commands are hidden); the schematic
        /// library overrides this.
        /// </summary>
        public virtual bool ReleaseDocument(string parameters, ref string errorMsg)
        {
            // False tells the caller no release took place; errorMsg is left as passed.
            return false;
        }

        /// <summary>
        /// Asks for a location in the view until the object there is of the wanted kind, or the user
        /// stops choosing (null).
        /// </summary>
        public IGraphicalObject ChooseGraphicalObject(IServerDocumentView view, Rt_Schematic.TObjectId objectId, string info)
        {
            // Only a graphical schematic view can supply locations; any other view returns null at
            // once without prompting.
            if (!(view is ISCH_GraphicalViewInterface graphicalViewInterface))
            {
                return null;
            }
            // Starts at the default location and is passed by ref, so ChooseLocation can update it
            // on each round.
            rt_basic.TLocation location = default(rt_basic.TLocation);
            // Only a matching object or a false result from ChooseLocation leaves this loop. An
            // empty spot or an object of another kind simply prompts again.
            while (ChooseLocation(graphicalViewInterface, info, ref location))
            {
                // A null hit is not a match, so an empty spot also goes round to another prompt.
                IGraphicalObject hitObject = CreateAccessibleHitTest(location).GetObject_AskUserIfAmbiguous();
                if (hitObject != null && hitObject.GetState_ObjectId() == objectId)
                {
                    return hitObject;
                }
            }
            return null;
        }

        public void Navigate_HighlightObjectList(ISafeInterfaceList objectList, THighlightMethodSet highlightMethods, bool clearExisting)
        {
            // Passed straight to the wrapped document with its flags unchanged.
            SchDocument.Navigate_HighlightObjectList(objectList, highlightMethods, clearExisting);
        }

        public void SetState_ActivePage(string pageName)
        {
            // Forwarded to the wrapped document as is.
            SchDocument.SetState_ActivePage(pageName);
        }
    }
}
