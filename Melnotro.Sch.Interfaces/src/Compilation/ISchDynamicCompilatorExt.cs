using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Compilation
{
    /// <summary>
    /// The dynamic compilation as the data model asks it: the project a document belongs to, and a
    /// command manager for a document of a project (with the router when routing is asked for).
    /// The compilation parts (138, 139) call further members, which come with them.
    /// </summary>
    public interface ISchDynamicCompilatorExt : ISchDynamicCompilator
    {
        string GetOwnerProjectPath(string documentFullPath);

        ISchCommandManager CreateCommandManager(string projectPath, string documentFullPath, bool withRouting = false);
    }
}
