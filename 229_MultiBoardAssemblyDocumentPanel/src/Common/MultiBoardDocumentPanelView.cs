/*
 * Hosts a WPF UserControl in a Windows Forms ServerPanelForm through an ElementHost that fills the
 * form. The form then goes to the ServerPanelView base with the view name and caption.
 */
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using DXP;

namespace MultiBoardAssembly.DocumentPanel.Common;

public class MultiBoardDocumentPanelView : ServerPanelView
{
	private static ServerPanelForm CreateHostForm(UserControl control)
	{
		var host = new ElementHost();
        var form = new ServerPanelForm();
        
        host.Child = control;
		
        form.Controls.Add(host);
        host.Dock = System.Windows.Forms.DockStyle.Fill;
        
		return form;
	}

	public MultiBoardDocumentPanelView(UserControl argFrm, string argViewName, string argCaption)
		: base(CreateHostForm(argFrm), argViewName, argCaption)
	{
	}
}
