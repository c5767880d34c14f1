/*
 * Compares wirebonds by reusing the track comparer. It turns off the solder mask, paste mask and
 * keep-out comparisons, and replaces the inherited Width property with Diameter, which reads the
 * same width value.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbWirebondComparer<TObj> : PcbTrackComparer<TObj> where TObj : IPCB_Wirebond
{
    public PcbWirebondComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
        // Marks Width as ignored, because Diameter below reports the same GetState_Width value.
        SetIsPropertyIgnoredCallback(IsPropertyIgnoredForWirebond);
    }

    protected override string GetKind(TObj obj) => "Wirebond";
    protected override string GetDisplayKind(TObj obj) => "Wire Bond";

    protected override bool CompareSolderMaskExpansion => false;
    protected override bool ComparePasteMaskExpansion => false;
    protected override bool CompareIsKeepOut => false;

    /// <summary>
    /// Identifies the template by its state ID. A missing template gives an empty string instead of
    /// null.
    /// </summary>
    private string GetTemplateId(IPCB_Wirebond wirebond)
        => wirebond.GetState_WirebondTemplate()?.GetState_StateId() ?? string.Empty;

    private bool IsPropertyIgnoredForWirebond(string propName)
        => propName == "Width";

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty("Diameter", obj => obj.GetState_Width(), Parent.SizeComparer, Parent.SizeConverter, obj => obj.GetState_Width().GetSizeStrFromCoord());
        RegisterProperty("TemplateID", obj => GetTemplateId(obj as IPCB_Wirebond));
    }
}
