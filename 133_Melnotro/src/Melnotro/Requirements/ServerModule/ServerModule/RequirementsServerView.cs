/*
 * A panel view for the requirements server module; it adds nothing to ServerPanelView and is
 * exposed to COM through an automatic dispatch interface.
 */
using System.Runtime.InteropServices;
using DXP;

namespace Melnotro.Requirements.ServerModule.ServerModule;

[ClassInterface(ClassInterfaceType.AutoDispatch)]
public class RequirementsServerView : ServerPanelView
{
	public RequirementsServerView(ServerPanelForm argFrm, string argViewName, string argCaption)
		: base(argFrm, argViewName, argCaption)
	{
	}
}
