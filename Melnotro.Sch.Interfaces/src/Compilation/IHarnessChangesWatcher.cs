using SCHInterfaces;

namespace Melnotro.Sch.Interfaces.Compilation
{
    /// <summary>
    /// The harness projects' watcher of the changes made to harness objects during a process. The
    /// harness parts (085, 086) call further members, which come with them.
    /// </summary>
    public interface IHarnessChangesWatcher : IChangesWatcher
    {
    }
}
