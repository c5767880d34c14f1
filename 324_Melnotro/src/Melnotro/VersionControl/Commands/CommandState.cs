using RT_ClientServerInterface;

namespace Melnotro.VersionControl.Commands;

/// <summary>Whether a command is shown and can run, as a command's state query answers.</summary>
public class CommandState : ICommandState
{
	public CommandState(bool enabled, bool visible = true)
	{
		Enabled = enabled;
		Visible = visible;
	}

	public bool Visible { get; set; }

	public bool Enabled { get; set; }
}
