/*
 * Unknown is the default, so unresolved pins and unclassified nodes fall into it.
 */
namespace Melnotro.Sch.Core.Subcircuit.Project.Graph
{
    internal enum NodeType
    {
        Unknown,
        Component,
        PowerObject,
    }
}
