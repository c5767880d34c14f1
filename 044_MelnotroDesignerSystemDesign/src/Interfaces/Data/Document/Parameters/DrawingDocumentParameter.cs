
namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Parameters
{
    // A parameter of a drawing document, which no file of the tree held: written from its callers.
    public class DrawingDocumentParameter
    {
        public string Name { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// A parameter the document makes itself (the current date, the file name ...), not one the user added.
        /// </summary>
        public bool IsSystem { get; set; }

        public bool IsPredefined { get; set; }

        public bool IsProjectParameter { get; set; }

        public bool IsEditable { get; set; }

        public DrawingDocumentParameter Clone() => (DrawingDocumentParameter)MemberwiseClone();
    }
}
