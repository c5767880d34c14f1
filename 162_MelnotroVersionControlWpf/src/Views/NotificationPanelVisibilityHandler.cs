/*
 * Runs a supplied action only while the panel is marked visible; becoming visible runs it at once,
 * and IsSuspended reports the hidden state.
 */
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces.Views;

namespace Melnotro.VersionControl.Wpf.Views;

public class NotificationPanelVisibilityHandler : INotificationVisibilityHandler, IVisibilityHandler
{
	public bool IsSuspended => !formVisible;

	public NotificationPanelVisibilityHandler(System.Action action, bool visible = false)
	{
		this.action = action; 
		// Defaults to hidden, so DoAction does nothing until VisibleChanged(true) is called.
		formVisible = visible;
	}

	public void VisibleChanged(bool value)
	{
		formVisible = value;
		if (value)
		{
			DoAction();
		}
	}

	public void DoAction()
	{
		if (formVisible)
		{
			action();
		}
	}

	private readonly System.Action action;
	private bool formVisible;
}
