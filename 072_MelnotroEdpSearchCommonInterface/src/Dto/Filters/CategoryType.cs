namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

/// <summary>
/// The kind of a category node: a server's category, a library or folder, a models folder, a
/// separator or error entry.
/// </summary>
public enum CategoryType
{
    ServerCategory,
    AccessProfile,
    AllLibrary,
    CategorySeparator,
    Data,
    DefaultLibrary,
    Directory,
    EmbeddedSimulation,
    Error,
    GlobalLibrary,
    Local,
    LocalLibrary,
    LocalSearchLibraries,
    ModelsFolder,
    Simulation,
    SimulationDir
}
