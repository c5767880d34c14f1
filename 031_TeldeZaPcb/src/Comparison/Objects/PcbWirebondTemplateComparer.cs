/*
 * Compares wirebond templates, using the template name for display and the state ID as the handle.
 * It adds name, start and end point styles, and the wire loop to the base object properties.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Pcb.Helpers;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbWirebondTemplateComparer<TObj>(PcbComparer parent, IComparisonContext context) : PcbObjectComparer<TObj>(parent, context) where TObj : IPCB_WirebondTemplate
{
    protected override string GetKind(TObj obj) => "WirebondTemplate";
    protected override string GetDisplayKind(TObj obj) => "Wirebond Template";
    protected override string GetName(TObj obj) => obj.GetState_Name();
    protected override string GetHandle(TObj obj) => obj.GetState_StateId();

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty("Name", obj => obj.GetState_Name());
        // The style value is shown through the parent's endpoint type converter, while the
        // metadata keeps the enum's plain ToString form.
        RegisterProperty("StartPointStyle", obj => obj.GetState_StartStyle(), converter: Parent.WirebondEndpointTypeConverter, getPropertyMetadataFunc: obj => obj.GetState_StartStyle().ToString());
        RegisterProperty("EndPointStyle", obj => obj.GetState_EndStyle(), converter: Parent.WirebondEndpointTypeConverter, getPropertyMetadataFunc: obj => obj.GetState_EndStyle().ToString());
        // The compared value is the same constant for every template. The loop's actual data is
        // carried only in the JSON metadata string.
        RegisterProperty("WireLoop", obj => "WireLoop", getPropertyMetadataFunc: obj => obj.GetState_WireLoop().GetWireLoopJsonString());
    }
}
