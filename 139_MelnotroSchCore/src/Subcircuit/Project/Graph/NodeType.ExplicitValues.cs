/*
 * Classifies graph nodes; zero, the default value, means Unknown.
 */
namespace Melnotro.Sch.Core.Subcircuit.Project.Graph;
internal enum NodeType
{
    Unknown = 0,
    Component = 1,
    PowerObject = 2
}
