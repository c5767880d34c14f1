/*
 * Forwards completion state, transaction id, import events, execution and disposal to the single
 * ICommand passed to the constructor, adding no logic of its own.
 */
using SelsaRix.GarmeTia.Models.AsyncImport;
using SelsaRix.UploaderWcfServiceLibrary.Session;

namespace SelsaRix.UploaderWcfServiceLibrary.Session
{
    public class CommandInvoker
    {
        /// <summary>
        /// Set once by the constructor; every method below calls this command directly.
        /// </summary>
        private readonly ICommand command;

        public CommandInvoker(ICommand command)
        {
            this.command = command;
        }

        public bool IsCompleted()
        {
            return command.IsCompleted;
        }

        public string GetTransactionId()
        {
            return command.TransactionId;
        }

        public void OnEvent(ImportEvent eventObject)
        {
            command.OnEvent(eventObject);
        }

        public void RunCommand()
        {
            command.Execute();
        }

        public void DisposeCommand()
        {
            command.DisposeResources();
        }
    }
}
