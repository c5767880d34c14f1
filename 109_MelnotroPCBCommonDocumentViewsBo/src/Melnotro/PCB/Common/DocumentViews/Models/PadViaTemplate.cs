/*
 * Holds one pad/via template's text fields together with its native template object. Each Order
 * property has no storage: on every read it recomputes its value from the matching text property
 * through OrderPropertyHelper.GetOrderValue.
 */
using Melnotro.Controls.Wpf.Helpers;

namespace Melnotro.PCB.Common.DocumentViews.Models;

public class PadViaTemplate
{
    public string Library { get; set; }
    public string LibraryOrder => OrderPropertyHelper.GetOrderValue(Library);
    public string LibraryID { get; set; }
    public string Type { get; set; }
    public string TypeOrder => OrderPropertyHelper.GetOrderValue(Type);
    public string Name { get; set; }
    public string NameOrder => OrderPropertyHelper.GetOrderValue(Name);
    public string Description { get; set; }
    public string DescriptionOrder => OrderPropertyHelper.GetOrderValue(Description);
    public string TemplateID { get; set; }
    /// <summary>
    /// The drag controller calls I_ObjectAddress on this object, so it must be set before the
    /// template is dragged.
    /// </summary>
    public RT_PCB.IPCB_PadViaTemplate PcbPadViaTemplate { get; set; }
}
