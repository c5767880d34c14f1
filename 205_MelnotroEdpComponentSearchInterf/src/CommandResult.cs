namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// How a command sent to the host ended.
/// </summary>
public enum CommandResult
{
    Success,
    Error,
    Cancelled,
    NotAllowed,
    Succeeded = Success
}
