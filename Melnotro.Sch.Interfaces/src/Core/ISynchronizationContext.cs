using System.Threading.Tasks;

namespace Melnotro.Sch.Interfaces.Core
{
    /// <summary>
    /// The schematic editor's main-thread context: captured once by Init on the main thread, then
    /// asked whether the caller runs there and used to schedule work on it.
    /// </summary>
    public interface ISynchronizationContext
    {
        TaskScheduler SyncContext { get; }

        bool Init();

        bool IsMainThread();
    }
}
