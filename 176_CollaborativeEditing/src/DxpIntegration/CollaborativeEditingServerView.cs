/*
 * Panel view with an auto-dispatch COM class interface that only forwards the form, view name and
 * caption to ServerPanelView.
 */
using System.Runtime.InteropServices;
using DXP;

namespace CollaborativeEditing.DxpIntegration;

[ClassInterface(ClassInterfaceType.AutoDispatch)]
public class CollaborativeEditingServerView : ServerPanelView
{
    public CollaborativeEditingServerView(
        ServerPanelForm argFrm,
        string argViewName,string argCaption
    ) : base(argFrm, argViewName, argCaption)
    {
    }
}
