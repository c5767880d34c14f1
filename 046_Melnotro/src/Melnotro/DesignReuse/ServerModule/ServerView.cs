/*
 * Panel view that passes its form, view name and caption unchanged to the host's panel view base
 * class.
 */
using System.Runtime.InteropServices;
using DXP;

namespace Melnotro.DesignReuse.ServerModule
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ServerView : ServerPanelView
    {
        public ServerView(ServerPanelForm argFrm, string argViewName, string argCaption)
            : base(argFrm, argViewName, argCaption)
        {
        }
    }
}
