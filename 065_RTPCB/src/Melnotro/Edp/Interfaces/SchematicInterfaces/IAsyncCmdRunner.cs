using System.Threading.Tasks;

namespace Melnotro.Edp.Interfaces.SchematicInterfaces
{
    /// <summary>
    /// Supports running SCH commands (<see cref="SCHInterfaces.ICmd"/>), some of which may contain user interaction,
    /// in an asynchronous way; this also includes the possibility to wait for tasks and pause or abort running commands
    /// especially in case of user interaction. See also <seealso cref="IAsyncObjectGraphicalEditor"/> even further,
    /// which focuses on asynchronous command handling for interactive/graphical operations.
    /// 
    /// Note: this interface is a 'final' interface that will not be prone to any further enhancements.
    /// </summary>
    public interface IAsyncCmdRunner
    {
        /// <summary>
        /// Starts asynchronous modal run of a command (which has dialog(s)).
        /// All the modal commands are executed sequentially.
        /// Returns after the command is finished.
        /// </summary>
        Task<bool> RunModalCommandAsync(SCHInterfaces.ICmd cmd);

        /// <summary>
        /// Waits until the given task is completed.
        /// Note: it must not be called from a thread that must continue its run
        /// (e.g. in case of UI thread this would simply block the whole application
        /// until the task ends - usually with a standard control referring to 'not responding' application).
        /// </summary>
        void WaitForTaskCompletion(Task task);

        /// <summary>
        /// Waits until the given task is completed and returns a result.
        /// Note: it must not be called from a thread that must continue its run
        /// (e.g. in case of UI thread this would simply block the whole application
        /// until the task ends - usually with a standard control referring to 'not responding' application).
        /// </summary>
        T WaitForTaskCompletionGetResult<T>(Task<T> task);

        /// <summary>
        /// Starts asynchronous modeless run of a command (which may have dialog(s)).
        /// This method just launches async flow, it does not wait for all the actions
        /// since starting the modeless one to finish. The calling code should continue
        /// and no action should be performed after this call unless absolutely necessary.
        /// </summary>
        void StartModelessCommandRun(SCHInterfaces.ICmd cmd);

        /// <summary>
        /// Returns true if the currently running command is paused, false otherwise.
        /// </summary>
        bool IsPaused();

        /// <summary>
        /// Returns true if there is any command or nested command running, false otherwise.
        /// </summary>
        bool HasRunningProcess();

        /// <summary>
        /// Pauses current running command.
        /// Note: it must not be called from the same thread that has started the async command run (e.g. div UI thread) as
        /// the pause logic relies on awaitable task waiting; if the same thread is used as the one used for the async process
        /// start and the waiting is used after that, it causes the synchronization context resulting in the code hanging/deadlock
        /// (running free).
        /// </summary>
        void PauseRunningProcess();

        /// <summary>
        /// Resumes previously paused command.
        /// Note: it must not be called from the same thread that has started the async command run (e.g. div UI thread) as
        /// the resume logic relies on awaitable task waiting; if the same thread is used as the one used for the async process
        /// start and the waiting is used after that, it causes the synchronization context resulting in the code hanging/deadlock
        /// (running free).
        /// </summary>
        void ResumeRunningProcess();

        /// <summary>
        /// Aborts current running command.
        /// </summary>
        void AbortRunningProcess();

        /// <summary>
        /// Checks if running process can be paused.
        /// </summary>
        bool CanPauseProcess();
    }
}
