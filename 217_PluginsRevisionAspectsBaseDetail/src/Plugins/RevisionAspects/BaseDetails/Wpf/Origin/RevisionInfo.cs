/*
 * Holds a revision's name, vault name, details, state and state colour as settable strings.
 */
namespace Plugins.RevisionAspects.BaseDetails.Wpf.Origin;

public class RevisionInfo
{
    public string Name { get; set; }
    public string VaultName { get; set; }
    public string Details { get; set; }
    public string State { get; set; }
    public string StateHtmlColor { get; set; }
}
