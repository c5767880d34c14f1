using System.Collections.Generic;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Common;

/// <summary>
/// A component type of the server as it can be chosen: its name, its full path of types and the
/// types under it.
/// </summary>
public class AvailableComponentTypeViewModel
{
    public string Name { get; set; }
    public string FullName { get; set; }
    public List<AvailableComponentTypeViewModel> Children { get; } = new List<AvailableComponentTypeViewModel>();
}
