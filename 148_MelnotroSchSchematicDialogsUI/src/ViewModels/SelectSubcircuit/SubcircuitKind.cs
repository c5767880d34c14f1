/*
 * Kinds of subcircuit source; zero, Unknown, is the default.
 */
namespace Melnotro.Sch.SchematicDialogs.UI.ViewModels.SelectSubcircuit;

public enum SubcircuitKind
{
    Unknown = 0,
    LocalSnippet = 1,
    ServerReuseBlock = 2,
    ServerProject = 3
}
