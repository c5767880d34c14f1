using RT_SystemDesign.ECO;

namespace MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyTree;

/// <summary>
/// A logical connection of the assembly (a direct link, a cable, a harness...): its designator and
/// its connection type, which the tree's caption shows.
/// </summary>
public class LogicalConnectionDataObject : GenericTreeItemDataObject
{
    public string Designator { get; set; }
    public TSdConnectionType ConnectionType { get; set; }
}
