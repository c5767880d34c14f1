/*
 * Panel view that hosts the Comments form, passing the form, view name and caption unchanged to
 * ServerPanelView.
 */
using System.Runtime.InteropServices;
using DXP;

namespace Melnotro.Comments.ServerModule;

[ClassInterface(ClassInterfaceType.AutoDispatch)]
public class CommentsServerView : ServerPanelView
{
    public CommentsServerView(ServerPanelForm argFrm, string argViewName, string argCaption) :
        base(argFrm, argViewName, argCaption)
    {
    }
}
