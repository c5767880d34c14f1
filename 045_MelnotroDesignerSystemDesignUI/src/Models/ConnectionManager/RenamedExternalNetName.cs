namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;

/// <summary>
/// Result record reporting the pin whose external net name was renamed.
/// </summary>
public class RenamedExternalNetName : UserActionResult
{
    /// <summary>
    /// Existed or created pin identifier.
    /// </summary>
    public int PinId { get; set; }
}
