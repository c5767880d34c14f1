/*
 * Schematic widget view wrapping an ESDIndicatorForm. It reports the form's placement rectangle
 * with square corners, and refreshes the indicator's server link when certain system notifications
 * arrive.
 */
using DXP;
using rt_basic;
using RT_ClientServerInterface;
using SCHInterfaces;

namespace Melnotro.Sch.SchematicDialogs.UI.Views.ESDIndicator;

public class ESDIndicatorView : ServerDocumentWidgetView, ISchematicWidgetView
{
    private readonly ESDIndicatorForm form;

    public ESDIndicatorView(
        ESDIndicatorForm argFrm,
        string argViewName,
        IServerDocument argOwnerDocument)
        : base(argFrm, argViewName, argOwnerDocument)
    {
        form = argFrm;
    }

    public TRect GetWidgetLocationRect()
        => form.GetLocationRect();

    public int GetWidgetCornerRadius()
        => 0;

    public override void ReceiveNotification(INotification notification)
    {
        // Notifications that are not system notifications are ignored.
        if (notification is not ISystemNotification systemNotification)
            return;

        var notificationCode = systemNotification.GetCode();

        // Only codes 24 and 25 trigger the refresh; all other codes are ignored.
        if (notificationCode == 24 || notificationCode == 25)
            form?.ConnectedToVaultChanged();
    }
}
