/*
 * Adapts the shared highlighter to harness documents: buses and net items go into the registered
 * object list, areas are ignored and no object reports a linked object. Choosing an object
 * graphically prompts for a location, hit-tests all objects there, passes over a signal harness on
 * top for the next hit, and keeps only connective kinds. Subclasses get the extended data provider
 * and a helper that prefers a container's wiring-diagram origin id over its own unique id.
 */
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.ServerDocument;
using System.Linq;
using Rt_Schematic;
using SCHInterfaces;
using RT_Workspace;
using System;
using rt_basic;
using RT_SchDataModel;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Interfaces.Compilation;

namespace Melnotro.Har.Base.CrossProbe;

public abstract class HarnessHighlighterBase : HighlighterBase
{
    /// <summary>
    /// Used here only to prompt the user for a location when an object is chosen graphically.
    /// </summary>
    private IHarnessCoreHelper HarnessHelper { get; }
    protected IHarnessExtendedDataProvider ExtendedDataProvider { get; }

    protected HarnessHighlighterBase(
        RT_Workspace.IHighlightedDocument document, 
        IHarnessCoreHelper harnessHelper,        
        IHarnessExtendedDataProvider extendedDataProvider) : base(document)
    {
        HarnessHelper = harnessHelper;
        ExtendedDataProvider = extendedDataProvider;
    }

    /// <summary>
    /// Net items and buses join the objects to highlight as parts do (the first of them is the
    /// source); a harness document highlights no area.
    /// </summary>
    public override void HL_Register_Bus(IBus bus) => AddDMObject(bus);

    public override void HL_Register_NetItem(INetItem netItem) => AddDMObject(netItem);

    public override void HL_Register_Area(TRect anArea)
    {
    }

    public override void HL_UnRegister_Object(IDMObject anObject) => ObjectList.Remove(anObject);

    public override void HL_UnRegister_AllObjects() => ObjectList.Clear();

    /// <summary>
    /// The registered object at the index; null past the end.
    /// </summary>
    public override IDMObject HL_Objects(int anIndex) => anIndex >= 0 && anIndex < ObjectList.Count ? ObjectList[anIndex] : null;

    /// <summary>
    /// A harness object links to no other object.
    /// </summary>
    public override IDMObject HL_GetLinkedObject(IDMObject dmObject) => null;

    /// <summary>
    /// Returns true once a location was chosen, even if nothing was hit there and dmObject ends up
    /// null; returns false when the document is not a schematic document, has no graphical view, or
    /// ChooseLocation returns false.
    /// </summary>
    public override bool HL_ChooseObjectGraphically(ref RT_Workspace.IDMObject dmObject)
    {
        if (Document is not ISCH_DocumentInterface document)
        {
            return false;
        }

        var graphicalView = document.GetFirstGraphicalView();
        if (graphicalView != null)
        {
            TLocation cursorLocation = new ();
            IGraphicalObject tmpGraphicalObject = null;
            if (HarnessHelper.ChooseLocation(graphicalView, Resources.ChooseNavigationPoint, ref cursorLocation))
            {
                // Nets for wires and asking the user are both requested; the graphical object
                // found is discarded, so only dmObject reaches the caller.
                GetState_GraphicalObjectAndDMObjectAtLocation(cursorLocation, true, true, ref tmpGraphicalObject, ref dmObject);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// A null or empty origin id falls back to the container's unique id, and a null container
    /// gives an empty string rather than null.
    /// </summary>
    protected static string GetWiringDiagramOriginUniqueIdOrContainerUniqueId(ISchDataContainer schDataContainer)
    {
        string? currentUniqueId = schDataContainer?.WiringDiagramOriginUniqueId;

        if(string.IsNullOrEmpty(currentUniqueId))
        {
            currentUniqueId = schDataContainer?.GetUniqueId();
        }

        return currentUniqueId ?? string.Empty;
    }

    /// <summary>
    /// Finds the graphical hit first and derives the data-model object from it; the only caller
    /// leaves objectToHitId at its default.
    /// </summary>
    private void GetState_GraphicalObjectAndDMObjectAtLocation(TLocation cursorLocation, bool getNetsForWires,
        bool askUser,
        ref IGraphicalObject graphicalObject, ref RT_Workspace.IDMObject dmObject,
        TObjectId objectToHitId = default)
    {
        graphicalObject = GetState_HitGrafObject(cursorLocation, objectToHitId);
        dmObject = GetState_HitDMObject(graphicalObject, getNetsForWires, askUser);
    }
    
    private IGraphicalObject GetState_HitGrafObject(TLocation cursorLocation, TObjectId objectToHitId)
    {
        var hitTest = CreateAllObjectsHitTest(cursorLocation, objectToHitId);
        var graphicalObject = hitTest.GetHighestPriorityObject();

        // A signal harness at the top of the hit order gives way to the second-highest-priority
        // object; if that one is also a signal harness, it is kept.
        if (graphicalObject != null &&
            (graphicalObject.GetState_ObjectId() == TObjectId.eSignalHarness))
        {
            graphicalObject = hitTest.GetSecondHighestPriorityObject();
        }

        if (graphicalObject == null)
        {
            return null;
        }

        // Only connective object kinds, extended with signal harness, are accepted; any other
        // kind, or no hit at all, yields null.
        if (!RtSchematicExt.ConnectiveObjectsSet.Append(TObjectId.eSignalHarness).Contains(graphicalObject.GetState_ObjectId()))
        {
            return null;
        }

        return graphicalObject;
    }

    private ISchHitTest CreateAllObjectsHitTest(TLocation testLocation, TObjectId objectToHitId)
    {
        if (Document is not ISCH_DocumentInterface)
        {
            return null;
        }

        // With a given object kind only that kind is hit; eFirstObjectID means all objects.
        if (objectToHitId != TObjectId.eFirstObjectID)
        {
            // The filter names only the requested kind and leaves the ignore set at its default.
            TObjectSet objectsToHit = new([objectToHitId]);
            TObjectSet objectsToIgnore = default;
            return (ISchHitTest)((Rt_Schematic.ISch_Document)SchDocument).CreateFilteredHitTest(THitTestMode.eHitTest_AllObjects, testLocation, ref objectsToHit, ref objectsToIgnore, true, true);
        }

        return (ISchHitTest)SchDocument.CreateHitTest(THitTestMode.eHitTest_AllObjects, testLocation);
    }
}
