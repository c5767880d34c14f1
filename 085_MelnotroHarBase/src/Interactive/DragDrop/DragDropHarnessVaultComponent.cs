 /*
  * A vault drop target for harness documents. The placement parameters set a flag, and after the
  * base class places the harness component, wiring objects are extracted from the placed object
  * when that flag is on.
  */
 #nullable enable
using System.Collections.Generic;

using Rt_Schematic;

using SCHInterfaces;

using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Commands.Interactive.DragDrop;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects.Enums;

namespace Melnotro.Har.Base.Interactive.DragDrop;

public class DragDropHarnessVaultComponent : DragDropVaultComponent
{
    public DragDropHarnessVaultComponent(ISchDocument schDocument, ISCHPainter painter) : base(schDocument, painter)
    {
    }

    /// <summary>
    /// Stays false until SetupFromPlacementParameters runs, so extraction in PlaceObject depends on
    /// that call coming first.
    /// </summary>
    bool placingHarnessConnectivity;

    protected override void SetupFromPlacementParameters(Dictionary<string, string> parameters)
    {
        placingHarnessConnectivity = ParameterUtils.ParameterExistsAndEquals(parameters, "HarnessConnectivityPlacing", true);
    }

    protected override IGraphicalObject? GetGlobalComponent()
    {
        if (GlobalComponent is null)
            GlobalComponent = Sch.DataModel.EngineObjects.BaseObjects.ObjectsFactory.Instance.GetGlobalObject(Rt_Schematic.TObjectId.eHarnessComponent, SchDocument.GetState_UnitSystem()) as ISchHarnessComponent;
        return GlobalComponent;
    }

    protected override IGraphicalObject? PlaceObject(string parametersString, ISCH_GraphicalViewInterface graphicalView, IGraphicalObject globalComponent)
    {
        // Extraction uses the object returned here, so it sees the component exactly as the base
        // placement left it.
        var obj = base.PlaceObject(parametersString, graphicalView, globalComponent);

        if (placingHarnessConnectivity)
            Sch.DataModel.Utils.HarnessWiringUtils.ExtractWiringObjects(obj, SchDocument, true);

        return obj;
    }
}
