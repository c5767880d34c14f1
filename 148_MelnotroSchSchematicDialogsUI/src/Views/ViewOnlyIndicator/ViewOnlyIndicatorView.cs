/*
 * Schematic widget view wrapping a ViewOnlyIndicatorForm. It reports the form's placement
 * rectangle and a corner radius of 3, while the hosted control itself is given radius 0.
 */
using DXP;
using rt_basic;
using RT_ClientServerInterface;
using SCHInterfaces;

namespace Melnotro.Sch.SchematicDialogs.UI.Views.ViewOnlyIndicator;

public class ViewOnlyIndicatorView : ServerDocumentWidgetView, ISchematicWidgetView
{
    private readonly ViewOnlyIndicatorForm form;

    public ViewOnlyIndicatorView(
        ViewOnlyIndicatorForm form,
        string viewName,
        IServerDocument ownerDocument)
        : base(form, viewName, ownerDocument)
    {
        this.form = form;
    }

    public TRect GetWidgetLocationRect()
        => form.GetLocationRect();

    public int GetWidgetCornerRadius()
        => 3;
}
