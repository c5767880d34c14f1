/*
 * Declares a command run with a server document view and a parameter string.
 */
namespace Workflow.Command
{
    public interface ISimpleCommand
    {
        void Execute(IServerDocumentView argView, string argParameters);
    }
}
