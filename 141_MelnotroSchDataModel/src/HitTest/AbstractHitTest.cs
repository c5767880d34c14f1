/*
 * Finds the schematic objects lying under a point and answers queries about them. Each
 * Set...Context call resets the shared state (location, test object, filter sets, forced
 * tolerance) and then runs the subclass's GatherHitObjects, which fills HitObjects. The protected
 * helper GetAllObjectsAtHitLocation walks the test object's children. It checks each one with a
 * per-kind tester from the map the constructor builds, using a tolerance picked by object kind.
 * The public queries only read HitObjects, treating the last entry as the top and the first as the
 * bottom. They rank entries by a preference-driven primitive priority, by selection state, or by
 * handle and hot-spot geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using rt_basic;

using RT_SafeInterfaceList;
using RT_SchDataModel;

using SCHInterfaces;

using Basic;

using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.HitTest.Testers;
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.Utils;

using Rt_Schematic;

namespace Melnotro.Sch.DataModel.HitTest
{
    public abstract class AbstractHitTest : ISchHitTest, ISch_HitTest
    {
        /// <summary>
        /// Hit objects ordered bottom to top: index 0 is the bottom and the last index is the top,
        /// as GetBottomObject and GetTopObject read them. It is null until a Set...Context call
        /// runs, so every query needs a context set first.
        /// </summary>
        protected List<IGraphicalObject> HitObjects { get; set; }

        protected TLocation HitLocation { get; set; }

        /// <summary>
        /// When true, GetAllObjectsAtHitLocation searches FilterObjectSet. When false, it uses one
        /// of the static spatial sets and FilterObjectSet is ignored.
        /// </summary>
        protected bool Filtered { get; set; }

        protected TObjectSet FilterObjectSet { get; set; }

        protected TObjectSet FilterParentObjectSet { get; set; }

        /// <summary>
        /// When set, ToleranceForObject subtracts 100000 from the kind tolerance. For example, a
        /// wire's 300000 becomes 200000.
        /// </summary>
        protected bool GriddedCursor { get; set; }

        /// <summary>
        /// Maps each object kind to its geometric tester. IsObjectHit reports false for any kind
        /// with no entry here, so a kind left out of this map can never be hit.
        /// </summary>
        private readonly Dictionary<TObjectId, HitTesterGraphicalObject> objectHitTester = new Dictionary<TObjectId, HitTesterGraphicalObject>();

        /// <summary>
        /// -1 means no forced tolerance. Any other value replaces the per-kind tolerance and also
        /// skips the gridded-cursor reduction.
        /// </summary>
        private int forcedTolerance;
        /// <summary>
        /// The object whose children are searched. It is null between the base reset and
        /// SetState_TestObject, and GetAllObjectsAtHitLocation returns at once while it is null.
        /// </summary>
        private IGraphicalObject testObject;

        public AbstractHitTest()
        {
            CreateAllObjectHitTesters();
        }

        private static bool GetShowCommentThreads()
        {
            // A missing preferences service yields false, so comment threads are then left out of
            // the searched object sets.
            return DXP.Edms.GetCurrentCommentsServicePreferences()?.SchShowCommentThreads() ?? false;
        }

        /// <summary>
        /// Subclasses supply these alternative context setups and the gathering step that fills
        /// HitObjects after a context reset.
        /// </summary>
        public abstract void SetFiltered_IncludePinsForCrossSelectContext(IGraphicalObject graphicalObject, TLocation location, ref TObjectSet objectSet, ref TObjectSet parentObjectSet);

        public abstract void SetFiltered_IncludePinsContext(IGraphicalObject graphicalObject, TLocation location, ref TObjectSet objectSet, ref TObjectSet parentObjectSet);

        public abstract void SetUseHandleContext(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, TLocation location);

        public abstract void SetGriddedCursorContext(IGraphicalObject graphicalObject, TLocation location, bool argGriddedCursor);

        protected abstract void GatherHitObjects();

        public virtual void SetBaseContext(IGraphicalObject graphicalObject, TLocation location)
        {
            SetBaseContextPrivate(graphicalObject, location);
        }

        private void SetBaseContextPrivate(IGraphicalObject graphicalObject, TLocation location)
        {
            // Every context call passes through here, so the previous hits, test object and forced
            // tolerance are all discarded before gathering again.
            HitObjects = new List<IGraphicalObject>();
            HitLocation = location;
            testObject = graphicalObject;
            forcedTolerance = -1;
            // The default filter is the spatial set plus virtual parameters, with comment threads
            // added only when the preference shows them.
            FilterObjectSet = new TObjectSet(SchDataConsts.SpatialObjectSet.GetValues());
            FilterObjectSet.Set(TObjectId.eVirtualParameter);

            if (GetShowCommentThreads())
            {
                FilterObjectSet.Set(TObjectId.eCommentThread);
            }

            Filtered = false;
            GatherHitObjects();
        }

        public virtual void SetForceToleranceContext(IGraphicalObject graphicalObject, TLocation location, int tolerance)
        {
            // The test object is passed as null so the gather run by the reset finds nothing. The
            // tolerance is stored after the reset, because the reset writes -1, and before
            // SetState_TestObject gathers, so it applies to that gather.
            SetBaseContextPrivate(null, location);
            forcedTolerance = tolerance;
            SetState_TestObject(graphicalObject);
        }

        public virtual void SetFilteredContext(IGraphicalObject graphicalObject, TLocation location, ref TObjectSet objectSet, ref TObjectSet parentObjectSet)
        {
            // The caller's sets replace the default filter after the reset. The real gather
            // happens only in SetState_TestObject, once Filtered and the sets are in place.
            SetBaseContextPrivate(null, location);
            Filtered = true;
            FilterObjectSet = objectSet;
            FilterParentObjectSet = parentObjectSet;
            SetState_TestObject(graphicalObject);
        }

        protected void RemoveObjectFromList(List<IGraphicalObject> list, IGraphicalObject objectToRemove)
        {
            // The == on interface references compares identity, and every occurrence is removed,
            // not just the first.
            list.RemoveAll(t => t == objectToRemove);
        }

        protected void RemoveObjectsFromList(List<IGraphicalObject> list, List<IGraphicalObject> objectsToRemove)
        {
            list.RemoveAll(t => objectsToRemove.Contains(t));
        }

        public void RemoveObject(IGraphicalObject graphicalObject)
        {
            RemoveObjectFromList(HitObjects, graphicalObject);
        }

        public int HitObjectsCount()
        {
            return HitObjects.Count;
        }

        public IGraphicalObject GetHitObjectAtIndex(int index)
        {
            // Out-of-range indexes, including negative ones, yield null instead of throwing.
            if (index < 0 || index >= HitObjects.Count)
            {
                return null;
            }
            return HitObjects[index];
        }

        public IGraphicalObject GetTopObject()
        {
            if (HitObjects.Count > 0)
            {
                return HitObjects[HitObjects.Count - 1];
            }

            return null;
        }

        public IGraphicalObject GetTopObjectOfKind(ref TObjectSet objectKind)
        {
            // Scans from the top down, so the topmost object whose kind is in the set wins. For
            // example, a top label over a wire returns the wire when the set holds only wires.
            for (int i = HitObjects.Count - 1; i >= 0; i--)
            {
                IGraphicalObject hitObject = GetHitObjectAtIndex(i);
                if ((hitObject != null) && objectKind.ContainsValue(hitObject.GetState_ObjectId()))
                {
                    return hitObject;
                }
            }

            return null;
        }

        public IGraphicalObject GetBottomObject()
        {
            if (HitObjects.Count > 0)
            {
                return HitObjects[0];
            }

            return null;
        }

        private bool IsHyperLink(IGraphicalObject graphicalObject)
        {
            // Counts as a hyperlink when it is a label with a non-empty URL, or a text frame that
            // asks for repaint on mouse move.
            ILabel label = graphicalObject as ILabel;
            if ((label == null) || string.IsNullOrEmpty(label.GetState_Url()))
            {
                ITextFrame textFrame = graphicalObject as ITextFrame;
                return textFrame != null && textFrame.GetState_NeedRepaintOnMouseMove();
            }

            return true;
        }

        public IGraphicalObject GetObjectForPopupHint()
        {
            // Hyperlink-like objects take precedence over priority ranking. The scan runs bottom
            // to top, so the lowest such object is returned.
            foreach (IGraphicalObject graphicalObject in HitObjects)
            {
                if (IsHyperLink(graphicalObject))
                {
                    return graphicalObject;
                }
            }

            IGraphicalObject highestPriorityObject = GetHighestPriorityObject();
            // A sheet symbol is passed over in favour of the next-ranked object. That call returns
            // null with fewer than two hits.
            if ((highestPriorityObject != null) && (highestPriorityObject.GetState_ObjectId() == TObjectId.eSheetSymbol))
            {
                highestPriorityObject = GetSecondHighestPriorityObject();
            }

            if (highestPriorityObject != null)
            {
                // Library primitives other than parameters that sit directly inside a component
                // are replaced by that component. The popup then describes the part rather than
                // one of its graphic pieces.
                if (RtSchematicExt.CreateExcept(new TObjectSet(Rt_Schematic.Consts.LibPrimitiveArray), new TObjectSet(TObjectId.eParameter)).ContainsValue(highestPriorityObject.GetState_ObjectId()))
                {
                    if ((highestPriorityObject.GetState_Container() != null) && highestPriorityObject.GetState_Container().GetState_ObjectId() == TObjectId.eSchComponent)
                    {
                        highestPriorityObject = highestPriorityObject.GetState_Container() as IGraphicalObject;
                    }
                }
            }

            return highestPriorityObject;
        }

        public IGraphicalObject GetObject_AskUserIfAmbiguous()
        {
            if (HitObjects.Count == 0)
            {
                return null;
            }

            if (HitObjects.Count == 1)
            {
                return HitObjects[0];
            }

            // With several hits, a selected object wins before the user is asked, taking the
            // topmost selected one.
            IGraphicalObject retval = GetTopSelectedObject();
            if (retval != null)
            {
                return retval;
            }

            // The candidates go to the data model helper, which picks one. Its result is returned
            // as-is, and the cast gives null for anything that is not an IGraphicalObject.
            ISafeInterfaceList clist = new SafeInterfaceList(null);
            foreach (var hitObject in HitObjects)
            {
                clist.Add_ISafeInterfaceList(hitObject as ISch_GraphicalObject);
            }

            retval = SchDataModel.Instance.Helper.ResolveHitTestAmbiguity(clist) as IGraphicalObject;
            return retval;
        }

        public virtual void RemoveNonSelectableObjects()
        {
        }

        public virtual void ProcessObjectsInContextOfSchematicBlock()
        {
        }

        public int SelectedObjectsCount()
        {
            // Counts only hit objects that are currently selected, not the document's whole
            // selection.
            return HitObjects.Count(g => g.GetState_Selection());
        }

        public IGraphicalObject GetTopSelectedObjectHitOnHandle(ISCH_GraphicalViewInterface view)
        {
            IGraphicalObject retval = null;
            if (HitObjects.Count == 0)
            {
                return null;
            }

            // Only selected objects are tested, from the top down. The break inside the switch
            // leaves only the switch, so the loop's retval == null condition is what stops the
            // scan at the first handle hit.
            for (int i = HitObjects.Count - 1; i >= 0 && retval == null; i--)
            {
                if (HitObjects[i].GetState_Selection())
                {
                    // The view decides which handle, if any, lies under the stored hit location.
                    // Results outside the listed handle cases leave retval null and scanning
                    // continues.
                    THitTestResult handle = view.GetState_HitTestResult(HitObjects[i], HitLocation.X, HitLocation.Y);
                    switch (handle)
                    {
                        case THitTestResult.eHTR_MainHandle:
                        case THitTestResult.eHTR_TopLeftHandle:
                        case THitTestResult.eHTR_TopHandle:
                        case THitTestResult.eHTR_TopRightHandle:
                        case THitTestResult.eHTR_RightHandle:
                        case THitTestResult.eHTR_BottomRightHandle:
                        case THitTestResult.eHTR_BottomHandle:
                        case THitTestResult.eHTR_BottomLeftHandle:
                        case THitTestResult.eHTR_LeftHandle:
                        case THitTestResult.eHTR_Handle2:
                        case THitTestResult.eHTR_Handle3:
                        case THitTestResult.eHTR_VertexHandle:
                        case THitTestResult.eHTR_CollapsibleRectHandle:
                        case THitTestResult.eHTR_CollapsibleRectLeftHandle:
                        case THitTestResult.eHTR_CollapsibleRectTopHandle:
                        case THitTestResult.eHTR_CollapsibleRectRightHandle:
                        case THitTestResult.eHTR_CollapsibleRectBottomHandle:
                        case THitTestResult.eHTR_PointArrowLeft:  //fall through for the collapsible polygon arrow
                        case THitTestResult.eHTR_PointArrowRight:  //fall through for the collapsible polygon arrow
                            {
                                retval = HitObjects[i];
                                break;
                            }
                    }
                }
            }

            return retval;
        }

        public IGraphicalObject GetTopMostObjectHitOnHotSpot()
        {
            IGraphicalObject retval = null;
            if (HitObjects.Count == 0)
            {
                return null;
            }

            // One hot-spot array is reused for every object, so Reset must clear the previous
            // object's spots before adding the current one's.
            IHotSpotArray hotSpotArray = HotSpotArrayFactory.Instance.CreateHotSpotArray();

            for (int i = HitObjects.Count - 1; i >= 0 && retval == null; i--)
            {
                IGraphicalObject gObject = HitObjects[i];

                hotSpotArray.Reset();
                hotSpotArray.AddObjectHotSpots(gObject);
                // Hot spots are indexed from 1 to Count inclusive. An exact location match on any
                // point selects the object.
                for (int j = 1; j <= hotSpotArray.GetState_Count(); j++)
                {
                    if (GeometryUtils.LocationsEqual(hotSpotArray.GetState_HotSpot(j), HitLocation))
                    {
                        retval = gObject;
                    }
                }
                // Hot-spot lines are checked only when no point matched. A location lying on any
                // line segment also selects the object.
                if (retval == null)
                {
                    for (int j = 1; j <= hotSpotArray.GetState_LineCount(); j++)
                    {
                        if (GeometryUtils.LocationOnLine(hotSpotArray.GetState_HotSpotLine(j).Location1, hotSpotArray.GetState_HotSpotLine(j).Location2, HitLocation))
                        {
                            retval = gObject;
                        }
                    }
                }
            }

            return retval;
        }

        public IGraphicalObject GetTopSelectedObject()
        {
            // Scans from the top down, so the topmost selected hit is returned, or null when none
            // is selected.
            for (int i = HitObjects.Count - 1; i >= 0; i--)
            {
                if (HitObjects[i].GetState_Selection())
                {
                    return HitObjects[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Orders objects so that higher primitive priority comes first and, on equal priority,
        /// selected objects come before unselected ones.
        /// </summary>
        public class ObjectPriorityComparer : IComparer<IGraphicalObject>
        {
            private int GetObjectSelectionPriority(IGraphicalObject g)
            {
                // Selected maps to 1 and unselected to -1, so two objects with the same selection
                // state tie at 0.
                if (!g.GetState_Selection())
                {
                    return -1;
                }
                return 1;
            }

            public int Compare(IGraphicalObject n1, IGraphicalObject n2)
            {
                int retval = 0;

                if (n1 == null || n2 == null)
                {
                    return retval;
                }

                // Subtracting n1 from n2 puts the higher priority first. For example, n1 at 3 and
                // n2 at 5 gives 2, the positive sign sorts n1 after n2, and n2 becomes l[0].
                retval = Preferences.Preferences.Instance.Get_PrimitivePriority(n2.GetState_ObjectId()) - Preferences.Preferences.Instance.Get_PrimitivePriority(n1.GetState_ObjectId());

                if (retval == 0)
                {
                    retval = GetObjectSelectionPriority(n2) - GetObjectSelectionPriority(n1);
                }

                // Only the sign is returned, so large priority differences do not matter to Sort.
                // A null argument reports equality.
                return Math.Sign(retval);
            }
        }

        public IGraphicalObject GetHighestPriorityObject()
        {
            if (HitObjects.Count == 0)
            {
                return null;
            }

            if (HitObjects.Count == 1)
            {
                return HitObjects[0];
            }

            // A copy is sorted so that HitObjects keeps its bottom-to-top order for the other
            // queries.
            var l = new List<IGraphicalObject>(HitObjects);
            l.Sort(new ObjectPriorityComparer());

            return l[0];
        }

        public ISch_GraphicalObject GetState_HighestPriorityObject()
        {
            return GetHighestPriorityObject() as ISch_GraphicalObject;
        }

        public IGraphicalObject GetSecondHighestPriorityObject()
        {
            // Requires at least two hit objects
            if (HitObjects.Count < 2)
            {
                return null;
            }

            // l[1] is the runner-up under the same ordering as GetHighestPriorityObject.
            var l = new List<IGraphicalObject>(HitObjects);
            l.Sort(new ObjectPriorityComparer());

            return l[1];
        }

        public ISch_GraphicalObject GetState_SecondHighestPriorityObject()
        {
            return GetSecondHighestPriorityObject() as ISch_GraphicalObject;
        }

        public virtual void RemoveLockedObjects()
        {
        }

        public INote TopNoteHitOnCollapseButton()
        {
            // Only the topmost hit is checked, and the button rectangle must contain the stored
            // hit location. The three methods below follow the same rule for their own types.
            INote note = GetTopObject() as INote;
            if (note != null)
            {
                TCoordRect button = note.GetState_CollapseButtonRectangle();
                if (GeometryUtils.LocationInsideRect(HitLocation, button))
                {
                    return note;
                }
            }

            return null;
        }

        public ICollapsibleRectangle TopRectangleHitOnCollapseButton()
        {
            ICollapsibleRectangle collapsibleRectangle = GetTopObject() as ICollapsibleRectangle;
            if (collapsibleRectangle != null)
            {
                TCoordRect button = collapsibleRectangle.GetState_CollapseButtonRectangle();
                if (GeometryUtils.LocationInsideRect(HitLocation, button))
                {
                    return collapsibleRectangle;
                }
            }

            return null;
        }

        public ICollapsiblePolygon TopPolygonHitOnCollapseButton()
        {
            if (GetTopObject() is ICollapsiblePolygon collapsiblePolygon)
            {
                TCoordRect button = collapsiblePolygon.GetState_CollapseButtonRectangle();
                if (GeometryUtils.LocationInsideRect(HitLocation, button))
                {
                    return collapsiblePolygon;
                }
            }

            return null;
        }

        public IRTFLink TopRTFLinkHitOnCollapseButton()
        {
            IRTFLink rectangularTextFrameLink = GetTopObject() as IRTFLink;
            if (rectangularTextFrameLink != null)
            {
                TCoordRect button = rectangularTextFrameLink.GetState_CollapseButtonRectangle();
                if (GeometryUtils.LocationInsideRect(HitLocation, button))
                {
                    return rectangularTextFrameLink;
                }
            }

            return null;
        }

        public IGraphicalObject GetObjectBelowBottomMostSelected()
        {
            IGraphicalObject obj = null;
            // Walks up from index 1, and the first selected object at index i yields the one just
            // below it. For example, [A, B selected, C] gives A. When nothing is selected, or only
            // index 0 is, it falls back to the top object.
            for (int i = 1; i <= HitObjects.Count - 1 && obj == null; i++)
            {
                if (HitObjects[i].GetState_Selection())
                {
                    obj = HitObjects[i - 1];
                }
            }

            return obj ?? GetTopObject();
        }

        public IGraphicalObject GetHighestPriorityObjectOrOwnerComponent()
        {
            IGraphicalObject retVal = GetHighestPriorityObject();

            if (retVal != null)
            {
                // Applies the same redirect as the popup hint: a non-parameter library primitive
                // owned directly by a component is replaced by the component.
                if (RtSchematicExt.CreateExcept(new TObjectSet(Rt_Schematic.Consts.LibPrimitiveArray), new TObjectSet(TObjectId.eParameter)).ContainsValue(retVal.GetState_ObjectId()))
                {
                    if ((retVal.GetState_Container() != null) && retVal.GetState_Container().GetState_ObjectId() == TObjectId.eSchComponent)
                    {
                        retVal = retVal.GetState_Container() as IGraphicalObject;
                    }
                }
            }

            return retVal;
        }

        public IGraphicalObject GetTopObjectOfKindAtLocation(TLocation location, TObjectId objectKind, bool forceTopObject = false)
        {
            // Replaces the stored location and gathers again, so later queries see the hits for
            // this new location.
            HitLocation = location;
            GatherHitObjects();
            if (forceTopObject)
            {
                return GetTopObject();
            }

            // Unless forceTopObject is set, the result is the topmost hit of exactly this one
            // kind, or null.
            TObjectSet objectTopSet = new TObjectSet(objectKind);
            return GetTopObjectOfKind(ref objectTopSet);
        }

        private void CreateAllObjectHitTesters()
        {
            // Each kind gets the tester for its shape. Line-like kinds share HitTesterLine or
            // HitTesterPolyline, document kinds use HitTesterDocument, and kinds with no special
            // shape use the general HitTesterGraphicalObject.
            objectHitTester.Add(TObjectId.eJunction, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eProbe, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eCrossSheetConnector, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eRectangle, new HitTesterRectangle());
            objectHitTester.Add(TObjectId.eLine, new HitTesterLine());
            objectHitTester.Add(TObjectId.ePin, new HitTesterLine());
            objectHitTester.Add(TObjectId.eArc, new HitTesterArc());
            objectHitTester.Add(TObjectId.eEllipticalArc, new HitTesterEllipticalArc());
            objectHitTester.Add(TObjectId.eSymbol, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eLabel, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eNetLabel, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.ePowerObject, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.ePort, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eEllipse, new HitTesterEllipse());
            objectHitTester.Add(TObjectId.eSheetSymbol, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.ePolygon, new HitTesterPolygon());
            objectHitTester.Add(TObjectId.ePolyline, new HitTesterPolyline());
            objectHitTester.Add(TObjectId.eWire, new HitTesterPolyline());
            objectHitTester.Add(TObjectId.eBus, new HitTesterPolyline());
            objectHitTester.Add(TObjectId.eBezier, new HitTesterBezier());
            objectHitTester.Add(TObjectId.eNoERC, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eDesignator, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eTextFrame, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eNote, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eSchComponent, new HitTesterComponent());
            objectHitTester.Add(TObjectId.eSheetEntry, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eBusEntry, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eImage, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eSheetName, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eSheet, new HitTesterDocument());
            objectHitTester.Add(TObjectId.eSchLib, new HitTesterDocument());
            objectHitTester.Add(TObjectId.eSheetFileName, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eBlanket, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eCompileMask, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eParameter, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eParameterSet, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eHyperlink, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eCrossSheetConnector, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eRoundRectangle, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.ePie, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eErrorMarker, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eSchDifferentialPairDirective, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eSchCompileMarker, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eSignalHarness, new HitTesterSignalHarness());
            objectHitTester.Add(TObjectId.eSchCollapsiblePolygon, new HitTesterCollapsiblePolygon());
            objectHitTester.Add(TObjectId.eSchCollapsibleRectangle, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eCommentThread, new HitTesterCommentThread());
            objectHitTester.Add(TObjectId.eCommentThread, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eVirtualParameter, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eHarnessWiringDiagram, new HitTesterDocument());
            objectHitTester.Add(TObjectId.eHarnessLibrary, new HitTesterDocument());
            objectHitTester.Add(TObjectId.eHarnessComponent, new HitTesterHarnessComponent());
            objectHitTester.Add(TObjectId.eHarnessWire, new HitTesterPolyline());
            objectHitTester.Add(TObjectId.eHarnessConnector, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eSchHarnessPort, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eHarnessLayoutConnectionPoint, new HitTesterHarnessLayoutConnectionPoint());
            objectHitTester.Add(TObjectId.eSchHarnessLayoutLine, new HitTesterPolyline());
            objectHitTester.Add(TObjectId.eHarnessEntry, new HitTesterLine());
            objectHitTester.Add(TObjectId.eSchHarnessConnectorArray, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eSchHarnessPortArray, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eSchHarnessConnectorPort, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eSchHarnessLabel, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eHarnessSplice, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eSchHarnessTable, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eImageParameter, new HitTesterImageParameter());
            objectHitTester.Add(TObjectId.eHarnessLayoutDrawing, new HitTesterDocument());
            objectHitTester.Add(TObjectId.eHarnessCovering, new HitTesterHarnessCovering());
            objectHitTester.Add(TObjectId.eSchHarnessNote, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eSchHarnessDrawingLibrary, new HitTesterDocument());
            objectHitTester.Add(TObjectId.eHarnessCable, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eSchHarnessCableLine, new HitTesterPolyline());
            objectHitTester.Add(TObjectId.eSchHarnessCableWire, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eHarnessTwist, new HitTesterGraphicalObject());
            objectHitTester.Add(TObjectId.eHarnessShield, new HitTesterGraphicalObject());
        }

        protected void GetAllObjectsAtHitLocation(List<IGraphicalObject> list)
        {
            // Nothing is gathered while no test object is set. This happens during the base reset
            // inside SetForceToleranceContext and SetFilteredContext.
            if (testObject == null)
            {
                return;
            }

            // A non-document test object can itself be a hit and is added first, below its
            // children. Documents and libraries are handled only by the fallback at the end.
            if (!DocumentUtils.IsDocumentOrLibraryObjectId(testObject.GetState_ObjectId()) && IsObjectHit(testObject, ToleranceForObject(testObject)))
            {
                list.Add(testObject);
            }

            // The test object must be a container, because its children are iterated next. Any
            // other kind throws here, after a possible self-hit has already been added.
            if (!(testObject is ISch_BasicContainer))
            {
                throw new Exception();
            }

            TObjectSet objectSet;
            if (Filtered)
            {
                objectSet = FilterObjectSet;
            }
            else
            {
                objectSet = spatialVirtualObjectSet;
                if (GetShowCommentThreads())
                {
                    objectSet = spatialVirtualThreadObjectSet;
                }
            }

            bool hasPseudoParameters = objectSet.ContainsValue(TObjectId.eVirtualParameter);

            // The iteration stays within the sheet and is limited to the chosen set, the
            // owner-attribute filter and the current part's primitives.
            SchIterator iter = new SchIterator(testObject as IBasicContainer, TLookupDepth.eLookupSheet, objectSet);
            iter.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eSchDataOwner, SchDataIteratorFilterAbstract.BoolToInt(false)));
            iter.AddFilter_CurrentPartPrimitives();

            HitTestFilter hitTestFilter = new HitTestFilter(this);
            foreach (var o in iter.GetObjects<IGraphicalObject>())
            {
                // Each child is checked against the set again and must pass HitTestFilter, which
                // is given this instance, before it is added.
                if (objectSet.ContainsValue(o.GetState_ObjectId()))
                {
                    if (hitTestFilter.ObjectPassFilter(o.GetSchDataObject()))
                    {
                        list.Add(o);
                    }
                }

                // Each child that carries a virtual parameter has that parameter tested and added
                // as its own entry, even when the child itself was not in the set.
                if (hasPseudoParameters)
                {
                    if (o is ISchVirtualParametersContainer virtualParameterContainer)
                    {
                        ISchVirtualParameter virtualParameter = virtualParameterContainer.GetVirtualParameter();
                        if (virtualParameter != null)
                        {
                            if (hitTestFilter.ObjectPassFilter(virtualParameter.GetSchDataObject()))
                            {
                                list.Add((IGraphicalObject)virtualParameter);
                            }
                        }
                    }
                }
            }

            // Pruning runs only after all candidates are in the list, because both steps depend on
            // which other objects were hit.
            RemoveEntryContainerIfUnderEntryIfNecessary(list);
            RemovePolylinesNotHitPreciselyIfNecessary(list);

            // Non-spatials are not hit testable by default
            if (list.Count == 0 && DocumentUtils.IsDocumentOrLibraryObjectId(testObject.GetState_ObjectId()))
            {
                // A sheet or library counts as hit only when no object on it was hit, so clicking
                // empty space selects the document.
                if (IsObjectHit(testObject, ToleranceForObject(testObject)))
                {
                    list.Add(testObject);
                }
            }
        }

        /// <summary>
        /// Built once per process. These are the sets used when no filter is active; the second one
        /// adds comment threads for when the preference shows them.
        /// </summary>
        private static TObjectSet spatialVirtualObjectSet = RtSchematicExt.SumObjectSets(new TObjectSet(RtSchematicExt.SpatialObjectsSet.ToArray()), new TObjectSet(TObjectId.eVirtualParameter));

        private static TObjectSet spatialVirtualThreadObjectSet = RtSchematicExt.SumObjectSets(new TObjectSet(RtSchematicExt.SpatialObjectsSet.ToArray()), new TObjectSet(TObjectId.eVirtualParameter, TObjectId.eCommentThread, TObjectId.eCommentThread));

        public int GetState_HitTestCount()
        {
            return HitObjectsCount();
        }

        public ISch_GraphicalObject GetState_HitObject(int i)
        {
            return GetHitObjectAtIndex(i) as ISch_GraphicalObject;
        }

        public void SetState_TestObject(IGraphicalObject graphicalObject)
        {
            // Clears the previous hits before gathering for the new test object, which uses
            // whatever location, filter and tolerance are currently set.
            HitObjects.Clear();
            testObject = graphicalObject;
            GatherHitObjects();
        }

        public void SetState_TestLocation(TLocation location)
        {
            // Only stores the location; the hit list is not refreshed until the next gather.
            HitLocation = location;
        }

        public virtual bool IsObjectHit(IGraphicalObject graphicalObject, int tolerance)
        {
            // Kinds missing from the tester map are never hit. Otherwise either the shape test or
            // the object's own control hit test within the tolerance is enough.
            return objectHitTester.TryGetValue(graphicalObject.GetState_ObjectId(), out var objectTester) &&
                (objectTester.Test(graphicalObject, HitLocation, tolerance) || graphicalObject.IsControlHit(HitLocation, tolerance));
        }

        public int ToleranceForObject(IGraphicalObject graphicalObject)
        {
            int tolerance = 0;

            // A forced tolerance wins outright, before the kind table and the gridded-cursor
            // reduction.
            if (forcedTolerance != -1)
            {
                return forcedTolerance;
            }

            // Pins get the widest margin (500000), arcs the narrowest listed (200000), and other
            // line-like kinds and comment threads 300000. Unlisted kinds start at 0.
            switch (graphicalObject.GetState_ObjectId())
            {
                case TObjectId.ePolyline:
                case TObjectId.eWire:
                case TObjectId.eBus:
                case TObjectId.eSignalHarness:
                case TObjectId.eHarnessWire:
                case TObjectId.eSchHarnessLayoutLine:
                case TObjectId.eSchHarnessCableLine:
                    tolerance = 300000;
                    break;
                case TObjectId.eLine:
                case TObjectId.eHarnessEntry:
                    tolerance = 300000;
                    break;
                case TObjectId.ePin:
                    tolerance = 500000;
                    break;
                case TObjectId.eArc:
                    tolerance = 200000;
                    break;
                case TObjectId.eEllipticalArc:
                    tolerance = 200000;
                    break;
                case TObjectId.eCommentThread:
                    tolerance = 300000;
                    break;
            }

            if (GriddedCursor)
            {
                // With a gridded cursor, unlisted kinds end up at -100000 and a pin at 400000.
                tolerance -= 100000;
            }

            return tolerance;
        }

        private int CountPolylinesInList(List<IGraphicalObject> list)
        {
            return list.Count(item => item is IBasicPolyline);
        }

        private int CountEntryContainersInList(List<IGraphicalObject> list)
        {
            return list.Count(item => item is IRectangularEntryContainer);
        }

        private void RemoveEntryContainerIfUnderEntryIfNecessary(List<IGraphicalObject> list)
        {
            // Nothing to prune when no entry container was hit.
            if (CountEntryContainersInList(list) == 0)
            {
                return;
            }

            var listToRemove = new List<IGraphicalObject>();

            foreach (IGraphicalObject g in list)
            {
                // An entry hit together with its owning container removes that container, so the
                // entry is what the user gets. Containers of entries that were not hit stay in the
                // list.
                if ((g is IBasicEntry entry) && (GetParentContainerToBeRemoved(entry) is { } containerToRemove))
                {
                    listToRemove.Add((IGraphicalObject)containerToRemove);
                }
            }

            RemoveObjectsFromList(list, listToRemove);
        }

        /// <summary>
        /// Subclasses can override this to choose a different container to drop, or return null to
        /// keep it.
        /// </summary>
        protected virtual IRectangularEntryContainer GetParentContainerToBeRemoved(IBasicEntry basicEntry)
        {
            if (basicEntry == null)
            {
                return null;
            }

            return basicEntry.GetState_OwnerEntryContainer();
        }

        /// <summary>
        /// When list includes polyline objects and other objects, we want to remove the polylines that are not hit precisely.
        /// Otherwise, the bounding rectangle might include other objects and these non precisely hit polyline object will be hit too.
        /// </summary>
        /// <param name="list"></param>
        private void RemovePolylinesNotHitPreciselyIfNecessary(List<IGraphicalObject> list)
        {
            // Polylines are re-checked only when they share the list with other kinds. A list of
            // only polylines keeps every polyline.
            int numPolylines = CountPolylinesInList(list);
            if (numPolylines == 0)
            {
                return;
            }

            if (numPolylines == list.Count)
            {
                return;
            }

            var listToRemove = new List<IGraphicalObject>();
            foreach (IGraphicalObject g in list)
            {
                int tolerance = 0;
                if (g is IBasicPolyline poly)
                {
                    // The precise re-test uses 0 for polylines with a line width, and 100000 for
                    // zero-width ones. For example, a zero-width wire picked up within the normal
                    // 300000 but lying 150000 away is dropped when a component is also hit.
                    if (poly.GetState_LineWidth() == 0)
                    {
                        tolerance = 100000;
                    }

                    if (!IsObjectHit(poly, tolerance))
                    {
                        listToRemove.Add(poly);
                    }
                }
            }

            RemoveObjectsFromList(list, listToRemove);
        }
    }
}
