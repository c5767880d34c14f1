/*
 * File-backed document provider that saves as, saves a copy, loads from a path and sets the file
 * name. Each save has a path-free overload returning a string and one taking a path with an
 * optional format hint.
 */
namespace Melnotro.LayerStackManager.Services
{
    public interface IFileStackupDocumentDataProvider : IStackupDocumentDataProvider
    {
        string SaveAs(IStackupDocumentData documentData);

        void SaveAs(IStackupDocumentData documentData, string filePath, StackupDocumentFormat formatHint = null);

        string SaveCopy(IStackupDocumentData documentData);

        void SaveCopy(IStackupDocumentData documentData, string filePath, StackupDocumentFormat formatHint = null);

        IStackupDocumentData Load(string filePath);

        void SetDocumentFileName(string filePath);
    }
}
