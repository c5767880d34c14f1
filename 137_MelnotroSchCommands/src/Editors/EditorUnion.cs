/*
 * Moves every object that shares a union index as one group, using a clipboard paste. First, each
 * first-level spatial object with that index is removed from hotspots, excluded from hotspot
 * adding, and hidden. Replicas of the same objects are then added to a new clipboard from the
 * ring, anchored at the gridded cursor, and put through a selection paste. Afterwards the objects
 * are shown again. They are re-added to hotspots when the paste succeeded, and their hotspot is
 * restored when it did not. A union index of 0 means the object belongs to no union.
 */
namespace Melnotro.Sch.Commands.Editors
{
    using System;
    using System.Threading.Tasks;


    using Temp.SCHInterfaces;
    using Melnotro.Sch.Base.Utils;
    using Melnotro.Sch.DataModel;
    using Melnotro.Sch.DataModel.DataModel;
    using Melnotro.Sch.DataModel.DataModel.StorageManager;
    using Melnotro.Sch.DataModel.EngineObjects.Iterator;
    using Melnotro.Sch.DataModel.SchConsts;
    using RT_ClientServerInterface;
    using SCHInterfaces;
    using rt_basic;
    using RunControl.SchDefine;

    public class EditorUnion : EditorClipboard
    {
        //######################################################################################
        protected override async Task<bool> EditObjectLocationAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view) {
            // Index 0 means no union, so nothing is hidden or moved and false is returned.
            if (graphicalObject.GetState_UnionIndex() == 0)
                return false;

            // An object with no owner document cannot be grouped and returns false before any
            // state changes.
            ISchDocument companyDoc = graphicalObject.GetOwnerDocumentExt();
            if (companyDoc == null)
                return false;

            // Hiding happens before the replicas are made and pasted. The matching show call runs
            // after the paste, whatever its result.
            UnionObjects_HideAndSendMessages(companyDoc, graphicalObject.GetState_UnionIndex());

            // add all union object to clipboard and move them
            ISchClipboardWrapper clipboard = (ISchClipboardWrapper)SchDataModel.Instance.Helper.ClipboardRing_AddSchClipboard();
            AddUnionObjectsToClipboard(companyDoc, graphicalObject.GetState_UnionIndex(), clipboard, view);

            // The paste runs on the document's server document, with the view cast to
            // IServerDocumentView. Its boolean result decides how hotspots are restored.
            bool result = clipboard.DoSelectionPaste(companyDoc.ServerDocument(), (IServerDocumentView)view,
              true, false, false, true, false,
              true, false, false, true, false,
              null, null,
              false);

            UnionObjects_ShowAndSendMessages(companyDoc, graphicalObject.GetState_UnionIndex(), result);

            return result;
        }

        /// <summary>
        /// Visits first-level spatial objects only. Each one whose union index matches is
        /// replicated with I_Replicate_SetOriginal, and the replica is added to the clipboard
        /// container.
        /// </summary>
        private void AddUnionObjectsToClipboard(ISchDocument document, int unionIndex,
          ISchClipboardWrapper clipboard, ISCH_GraphicalViewInterface view) {
            SchIterator schIterator1 = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookInsideChildren);

            schIterator1.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
            Rt_Schematic.TObjectSet filter2 = SchDataConsts.SpatialObjectSet;
            schIterator1.AddFilter_ObjectSet(ref filter2);

            foreach (IGraphicalObject gr1 in schIterator1.GetObjects<IGraphicalObject>()) {
                if (gr1.GetState_UnionIndex() == unionIndex) {
                    IBasicContainer basicContainer = gr1.I_Replicate_SetOriginal();
                    clipboard.GetClipboardContainer().AddContainedObject(basicContainer);
                }
            }

            // The clipboard is marked as holding more than sheet entries.
            clipboard.SetState_SheetEntriesOnly(false);
            // The container is anchored at the gridded cursor, which sets the reference point of
            // the pasted group.
            clipboard.GetClipboardContainer().SetState_Location(view.GetState_GriddedCursor());
        }

        /// <summary>
        /// Uses the same iterator setup and union test as the other two helpers, so all three act
        /// on the same set of objects.
        /// </summary>
        private void UnionObjects_HideAndSendMessages(ISchDocument document, int unionIndex) {
            SchIterator schIterator = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookInsideChildren);

            schIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
            Rt_Schematic.TObjectSet filter = SchDataConsts.SpatialObjectSet;
            schIterator.AddFilter_ObjectSet(ref filter);

            foreach (IGraphicalObject graphicalObject in schIterator.GetObjects<IGraphicalObject>()) {
                if (graphicalObject.GetState_UnionIndex() == unionIndex) {
                    // Each object is taken out of the hotspot engine before hotspot adding is
                    // disabled and the object is hidden.
                    IoCProvider.Resolve<IRobotManager>().SendMessage(graphicalObject, IntPtr.Zero, Rt_Schematic.TMessageOptions.HOTSPOTENGINE_REMOVEOBJECTFROMHOTSPOTS, IntPtr.Zero);
                    graphicalObject.SetState_EnableAddToHotSpots(false);
                    Utils.HideObject(graphicalObject);
                }
            }
        }

        /// <summary>
        /// Reverses the hide step for every matching object. commit chooses between adding the
        /// object back to hotspots and restoring its earlier hotspot.
        /// </summary>
        private void UnionObjects_ShowAndSendMessages(ISchDocument document, int unionIndex, bool commit) {
            SchIterator schIterator = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookInsideChildren);

            schIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
            Rt_Schematic.TObjectSet filter = SchDataConsts.SpatialObjectSet;
            schIterator.AddFilter_ObjectSet(ref filter);

            foreach (IGraphicalObject graphicalObject in schIterator.GetObjects<IGraphicalObject>()) {
                if (graphicalObject.GetState_UnionIndex() == unionIndex) {
                    Utils.ShowObject(graphicalObject);
                    graphicalObject.SetState_EnableAddToHotSpots(true);

                    if (commit) {
                        IoCProvider.Resolve<IRobotManager>().SendMessage(graphicalObject, IntPtr.Zero, Rt_Schematic.TMessageOptions.HOTSPOTENGINE_ADDOBJECTTOHOTSPOTS, IntPtr.Zero);
                    }
                    else {
                        IoCProvider.Resolve<IRobotManager>().SendMessage(graphicalObject, IntPtr.Zero, Rt_Schematic.TMessageOptions.HOTSPOTENGINE_RESTOREHOTSPOT, IntPtr.Zero);
                    }
                }
            }
        }
    }
}
