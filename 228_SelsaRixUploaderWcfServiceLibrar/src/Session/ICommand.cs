#define API_20_43
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Dto;
using SelsaRix.GarmeTia.Models.AsyncImport;
using SelsaRix.GarmeTia.Models.Import;
using SelsaRix.GarmeTia.Models.GetSet;
using SelsaRix.GarmeTia.Models.Reference;
using SelsaRix.UploaderStorage;

namespace SelsaRix.UploaderWcfServiceLibrary.Session
{
    /// <summary>
    /// All metadata upload commands must implement this interface
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Polled every 100 ms by CommandManager.WaitUntilCompleted; it must eventually become true
        /// or the wait never ends.
        /// </summary>
        bool IsCompleted { get; }

        /// <summary>
        /// Used to route push events: OnEvent goes only to the invoker whose transaction id equals
        /// the event's Txnid.
        /// </summary>
        string TransactionId { get; }

        void OnEvent(ImportEvent eventObject);

        void Execute();

        /// <summary>
        /// Dispose resources when upload command completes
        /// </summary>
        void DisposeResources();
    }
}
