namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;

/// <summary>
/// Result record reporting the physical connection whose internal net name was renamed.
/// </summary>
public class RenameInternalNetName : UserActionResult
{
    /// <summary>
    /// Existed or created physical connection identifier.
    /// </summary>
    public int PhysicalConnectionId { get; set; }
}
