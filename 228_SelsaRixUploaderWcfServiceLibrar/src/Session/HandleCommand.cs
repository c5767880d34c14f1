/*
 * Adapts a CommandMetadata receiver to ICommand: completion and transaction id come from the
 * receiver, and events, execution and disposal are passed straight to it.
 */
using SelsaRix.GarmeTia.Models.AsyncImport;
using SelsaRix.UploaderWcfServiceLibrary.Session;

namespace SelsaRix.UploaderWcfServiceLibrary.Session
{
    public class HandleCommand : ICommand
    {
        private readonly CommandMetadata commandReceiver;

        /// <summary>
        /// Reports false rather than throwing when no receiver was given.
        /// </summary>
        public bool IsCompleted => commandReceiver?.IsCompleted ?? false;

        /// <summary>
        /// Null when there is no receiver.
        /// </summary>
        public string TransactionId => commandReceiver?.TransactionId;

        public HandleCommand(CommandMetadata receiver)
        {
            commandReceiver = receiver;
        }

        public void OnEvent(ImportEvent eventObject)
        {
            commandReceiver.OnEvent(eventObject);
        }

        public void Execute()
        {
            commandReceiver.RunCommand();
        }

        public void DisposeResources()
        {
            commandReceiver.DisposeResources();
        }
    }
}
