 /*
  * An offline-vault drop target for harness documents. It places a harness component and then,
  * when harness connectivity is being placed, extracts wiring objects from the object the base
  * placement returned. Placement is refused only on harness layout drawings while connectivity is
  * being placed.
  */
 #nullable enable
using System;
using System.Text;

using Rt_Schematic;

using SCHInterfaces;

using Melnotro.Sch.Commands.Interactive.DragDrop;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects.Enums;

namespace Melnotro.Har.Base.Interactive.DragDrop;

public class DragDropHarnessOfflineVaultComponent : DragDropOfflineVaultComponent
{
    public DragDropHarnessOfflineVaultComponent(ISchDocument schDocument, ISCHPainter painter) : base(schDocument, painter)
    {
    }

    protected override IGraphicalObject? GetGlobalComponent()
    {
        // Created once through the object factory in the document's unit system. A failed cast
        // leaves it null, so it is retried on the next call.
        if (GlobalComponent is null)
            GlobalComponent = Sch.DataModel.EngineObjects.BaseObjects.ObjectsFactory.Instance.GetGlobalObject(TObjectId.eHarnessComponent, SchDocument.GetState_UnitSystem()) as ISchHarnessComponent;
        return GlobalComponent;
    }

    protected override IGraphicalObject? PlaceObject(StringBuilder parameters, ISCH_GraphicalViewInterface graphicalView, IGraphicalObject globalComponent)
    {
        var obj = base.PlaceObject(parameters, graphicalView, globalComponent);

        if (PlacingHarnessConnectivity)
            Sch.DataModel.Utils.HarnessWiringUtils.ExtractWiringObjects(obj, SchDocument, true);

        return obj;
    }

    /// <summary>
    /// The kind comparison ignores case. For example, "harnesslayoutdrawing" with connectivity
    /// placing on gives false, while any other kind, or the flag off, allows placement.
    /// </summary>
    protected override bool PlacementOnDocumentAllowed() => !string.Equals(DocumentKind, "HarnessLayoutDrawing", StringComparison.OrdinalIgnoreCase) || !PlacingHarnessConnectivity;
}
