/*
 * Abstract base holding a connection id and a string value.
 */
namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;

public abstract class UserActionResult
{
    public int ConnectionId { get; set; }
    public string Value { get; set; }
}
