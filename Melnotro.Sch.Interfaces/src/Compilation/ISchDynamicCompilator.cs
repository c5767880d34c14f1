using SCHInterfaces;

namespace Melnotro.Sch.Interfaces.Compilation
{
    /// <summary>
    /// The schematic's dynamic compilation, as a watcher of the changes made to the documents'
    /// objects during a process.
    /// </summary>
    public interface ISchDynamicCompilator : IChangesWatcher
    {
    }
}
