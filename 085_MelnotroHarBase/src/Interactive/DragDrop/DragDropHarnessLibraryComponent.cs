 /*
  * A library-component drop target that places a harness component as its global object and
  * otherwise relies on the base drag-drop class.
  */
 #nullable enable

using Rt_Schematic;

using SCHInterfaces;

using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Commands.Interactive.DragDrop;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects.Enums;

using RT_DragDrop;

namespace Melnotro.Har.Base.Interactive.DragDrop;

public class DragDropHarnessLibraryComponent : DragDropLibraryComponent
{
    public DragDropHarnessLibraryComponent(ISchDocument schDocument, ISCHPainter painter) : base(schDocument, painter)
    {
    }

    /// <summary>
    /// Built through the object factory in the document's unit system and reused on later calls. If
    /// the cast fails it stays null, and the next call tries again.
    /// </summary>
    protected override IGraphicalObject? GetGlobalComponent()
    {
        if (GlobalComponent is null)
            GlobalComponent = Sch.DataModel.EngineObjects.BaseObjects.ObjectsFactory.Instance.GetGlobalObject(TObjectId.eHarnessComponent, SchDocument.GetState_UnitSystem()) as ISchHarnessComponent;
        return GlobalComponent;
    }
}
