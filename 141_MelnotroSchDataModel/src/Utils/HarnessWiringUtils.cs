/*
 * Turns a placed harness component into standalone wiring objects in a document.
 * ExtractWiringObjects picks the wire or cable path from GetHarnessConnectivityObjectId. Both
 * paths collect the component's first-level objects from the harness cable set and unregister the
 * component. They then register each collected object, copying library identity onto library
 * components, and copy the component's parameters onto the extracted wire or cable. Finally they
 * add the objects to the document selection when the component was selected. The remaining public
 * helpers position and toggle drawing of a wire's first-level parameters.
 */
namespace Melnotro.Sch.DataModel.Utils;

using System.Collections.Generic;
using System.Linq;
using EngineObjects.Iterator;
using EngineObjects.Utils;
using Rt_Schematic;
using SCHInterfaces;

public static class HarnessWiringUtils
{
    public static TObjectId GetHarnessConnectivityObjectId(this ISchComponent schComponent)
    {
        var connectivityObjects = schComponent
                            .GetObjects<IGraphicalObject>(RT_SchDataModel.TLookupDepth.eLookupFirstLevel,
                                                          RtSchematicExt.HarnessCableObjectsSet)
                            .ToList();

        // The result is a wire only when exactly one object is collected and it is a harness wire.
        // Zero objects, several objects, or a single non-wire all give eHarnessCable.
        if (connectivityObjects.Count != 1 ||
            connectivityObjects[0].GetState_ObjectId() != TObjectId.eHarnessWire)
        {
            return TObjectId.eHarnessCable;
        }

        return TObjectId.eHarnessWire;
    }

    public static void ExtractCableObjects(IGraphicalObject placedComp, ISchDocument document,
                                           bool isSelected)
    {
        var objectsToExtract = CollectObjectsToExtract(placedComp);

        document.I_UnRegisterFromDocument(placedComp);
        RegisterObjectsInDocument(placedComp, document, objectsToExtract);

        // If no collected object is a harness cable, parameters are not copied, but the objects
        // are still registered and selected.
        if (objectsToExtract.FirstOrDefault(objectInstance =>
                                            objectInstance.GetState_ObjectId() == TObjectId.eHarnessCable) is
            ISchHarnessCable cable)
        {
            MoveParameters(placedComp, cable);
        }

        UpdateExtractedObjectsSelection(document, isSelected, objectsToExtract);
    }

    private static void UpdateExtractedObjectsSelection(ISchDocument document, bool isSelected,
                                                        List<IGraphicalObject> objectsToExtract)
    {
        if (isSelected)
        {
            var selectedObjects = document.GetState_SelectedObjects();
            // EndUpdate sits in finally so it stays paired with BeginUpdate even if adding an
            // object throws.
            selectedObjects.BeginUpdate();

            try
            {
                objectsToExtract.ForEach(selectedObjects.Add);
            }
            finally
            {
                selectedObjects.EndUpdate();
            }
        }
    }

    private static void RegisterObjectsInDocument(IGraphicalObject placedComp, ISchDocument document,
                                                  List<IGraphicalObject> objectsToExtract)
    {
        // When any collected object is an ISchLibraryComponent, placedComp must be an
        // ISchComponent. The GUIDs, design item id and library name are read through this cast.
        var placedCompAsSchComponent = placedComp as ISchComponent;
        foreach (var graphicalObject in objectsToExtract)
        {
            graphicalObject.SetState_IsAccessible(true);

            if (graphicalObject is ISchLibraryComponent libraryComponent)
            {
                libraryComponent.SetState_VaultGUID(placedCompAsSchComponent.GetState_VaultGUID());
                libraryComponent.SetState_ItemGUID(placedCompAsSchComponent.GetState_ItemGUID());
                libraryComponent.SetState_RevisionGUID(placedCompAsSchComponent.GetState_RevisionGUID());
                libraryComponent.SetState_DesignItemId(placedCompAsSchComponent.GetState_DesignItemId());
                libraryComponent.SetState_SourceLibraryName(placedCompAsSchComponent
                                                            .GetState_SourceLibraryName());
            }

            document.I_RegisterInDocument(graphicalObject);
        }
    }

    private static List<IGraphicalObject> CollectObjectsToExtract(IGraphicalObject placedComp)
    {
        var objectsToExtract = new List<IGraphicalObject>();
        var objects =
            placedComp.GetObjects<IGraphicalObject>(RT_SchDataModel.TLookupDepth.eLookupFirstLevel,
                                                    RtSchematicExt.HarnessCableObjectsSet);
        foreach (var graphicalObj in objects)
        {
            // Null entries from the lookup are dropped, so later steps can call members on every
            // collected object.
            if (graphicalObj != null)
            {
                var graphicalObject = graphicalObj;
                objectsToExtract.Add(graphicalObject);
            }
        }

        return objectsToExtract;
    }

    public static void ExtractWiringObjects(IGraphicalObject placedComp, ISchDocument schDocument,
                                            bool isSelected)
    {
        // Only the two ids below are handled, and they are the only values
        // GetHarnessConnectivityObjectId returns.
        switch (GetHarnessConnectivityObjectId(placedComp as ISchComponent))
        {
            case TObjectId.eHarnessWire:
                ExtractWireObjects(placedComp, schDocument, isSelected);
                break;
            case TObjectId.eHarnessCable:
                ExtractCableObjects(placedComp, schDocument, isSelected);
                break;
        }
    }

    public static void ExtractWireObjects(IGraphicalObject placedComp, ISchDocument schDocument,
                                          bool isSelected)
    {
        var objectsToExtract = CollectObjectsToExtract(placedComp);

        schDocument.I_UnRegisterFromDocument(placedComp);
        RegisterObjectsInDocument(placedComp, schDocument, objectsToExtract);

        // First throws when no harness wire was collected. Reached through ExtractWiringObjects,
        // this path runs only after exactly one wire was found.
        if (objectsToExtract.First(
                objectInstance => objectInstance.GetState_ObjectId() == TObjectId.eHarnessWire) is
            ISchHarnessWire schHarnessWire)
        {
            MoveParameters(placedComp, schHarnessWire);
        }

        UpdateExtractedObjectsSelection(schDocument, isSelected, objectsToExtract);
    }


    public static void MoveParameters(IBasicContainer basicContainer, IBasicContainer harnessObject)
    {
        var parameters = basicContainer.GetObjects<ISchParameter>(RT_SchDataModel.TLookupDepth.eLookupFirstLevel,
                                                                  TObjectId.eParameter);


        // Parameters are copied and the source keeps them. A name already on the target has its
        // text overwritten, and a new name is added with the source's type, name and text. In both
        // cases ShowName and IsHidden follow the source.
        foreach (var parameter in parameters)
        {
            var harnessObjectParameter = harnessObject.GetState_ParameterByName(parameter.GetState_Name());
            if (harnessObjectParameter != null)
            {
                harnessObjectParameter.SetState_Text(parameter.GetState_Text());
            }
            else
            {
                harnessObjectParameter = harnessObject.AddParameter(parameter.GetState_ParamType(),
                                                                     parameter.GetState_Name(),
                                                                     parameter.GetState_Text());
            }

            harnessObjectParameter.SetState_ShowName(parameter.GetState_ShowName());
            harnessObjectParameter.SetState_IsHidden(parameter.GetState_IsHidden());
        }

        MoveNonSchParameters(basicContainer, harnessObject);
    }

    private static void MoveNonSchParameters(IBasicContainer basicContainer, IBasicContainer harnessObject)
    {
        if (basicContainer is ISch_HarnessComponent harnessComponent)
        {
            var componentDescription = harnessComponent.GetState_ComponentDescription();
            if (!string.IsNullOrEmpty(componentDescription))
            {
                // Only an existing Description parameter on the target is updated, and none is
                // created. An empty component description leaves it untouched.
                harnessObject.GetState_ParameterByName("Description")?.SetState_Text(componentDescription);
            }
        }
    }

    public static void UpdateVisibleParametersPositions(IWire harnessWire)
    {
        // Visible parameters stack from the wire's midpoint with Y decreasing, each moved after
        // subtracting its own height. From (100, 500) with heights 10 and 12 they land at (100,
        // 490) and (100, 478). Hidden parameters take no space.
        var location = ParametrizedWireUtils.GetLocationInTheMiddleOfWire(harnessWire);

        var parameters =
            harnessWire.GetObjects<ISchParameter>(RT_SchDataModel.TLookupDepth.eLookupFirstLevel,
                                                  TObjectId.eParameter);
        foreach (var parameter in parameters)
        {
            if (!parameter.GetState_IsHidden())
            {
                location.Y -= parameter.GetState_YSize();
                parameter.MoveToXY(location.X, location.Y);
            }
        }
    }

    public static void SetParametersEnableDraw(IWire globalWire, bool enableDraw)
    {
        var globalWireParameters =
            globalWire.GetObjects<ISchParameter>(RT_SchDataModel.TLookupDepth.eLookupFirstLevel,
                                                 TObjectId.eParameter);
        foreach (var parameter in globalWireParameters)
        {
            // Every first-level parameter gets the flag, hidden ones included.
            parameter.SetState_EnableDraw(enableDraw);
        }
    }
}
