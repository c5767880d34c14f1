/*
 * Holds one matched pair of documents, either side of which may be null, and names it for display.
 * ToString joins both file names with a hyphen. If only one name is present, it returns that name.
 * It returns "empty" when neither side has a name.
 */
using RT_Workspace;

namespace TeldeZa.Matching
{
    class DocumentPair
    {
        public DocumentPair(IDocument baseDocument, IDocument document)
        {
            this.BaseDocument = baseDocument;
            this.Document = document;
        }

        public IDocument BaseDocument { get; }
        public IDocument Document { get; }

        public override string ToString()
        {
            var baseDocumentFileName = this.BaseDocument?.DM_FileName();
            var documentFileName = this.Document?.DM_FileName();
            if (!string.IsNullOrEmpty(baseDocumentFileName) && !string.IsNullOrEmpty(documentFileName))
            {
                return baseDocumentFileName + "-" + documentFileName;
            }

            if (string.IsNullOrEmpty(baseDocumentFileName) && string.IsNullOrEmpty(documentFileName))
            {
                return "empty";
            }

            return baseDocumentFileName ?? documentFileName;
        }
    }
}
