/*
 * Base for commands that act for a browser popup: each subclass implements Execute and uses the
 * view model and server liaison it receives at construction.
 */
using Melnotro.DXP.Shell.API;
using DXP;
using Workflow.ViewModels;
namespace Workflow.Command
{
    public abstract class AbstractPopupCommand : ISimpleCommand
    {
        protected readonly WorkflowServerLiaison WorkflowServer;
        protected readonly BrowserPopupViewModel BrowserPopupViewModel;

        public AbstractPopupCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer)
        {
            BrowserPopupViewModel = browserPopupViewModel;
            WorkflowServer = workflowServer;
        }

        public abstract void Execute(IServerDocumentView argView, string argParameters);
    }
}
