/*
 * Contract for a view model that reports unapplied changes and can apply them.
 */
namespace MultiBoardAssembly.DocumentPanel.Contracts
{
    public interface IEditableViewModel
    {
        bool IsModified { get; }
        void Apply();
    }
}
