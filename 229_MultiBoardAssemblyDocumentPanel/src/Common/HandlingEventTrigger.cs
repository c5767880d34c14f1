using System;
using System.Windows;
using System.Windows.Interactivity;

namespace MultiBoardAssembly.DocumentPanel.Common;

/// <summary>
/// Event trigger that marks routed events as handled
/// before invoking its actions
/// </summary>
public class HandlingEventTrigger : System.Windows.Interactivity.EventTrigger
{
	/// <summary>
	/// Marks routed events handled before the actions run, so they stop routing further.
	/// </summary>
	protected override void OnEvent(EventArgs eventArgs)
	{
		if (eventArgs is RoutedEventArgs routed)
		{
			routed.Handled = true;
		}

		base.OnEvent(eventArgs);
	}
}
