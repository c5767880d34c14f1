// The drawing designer's own commands service (its undoable edits), which the designer hands its parts through composition:
// written from its callers in this part.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public interface ICommandsService
    {
        /// <summary>
        /// The commands executed until the commit are undone and redone as one.
        /// </summary>
        void BeginMultiCommandTransaction();

        void CommitMultiCommandTransaction(bool cancel);

        void Execute(AddOrRemoveDocumentItemCommand command);
    }
}
