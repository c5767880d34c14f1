using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Parameters;
using Melnotro.Infrastructure.Commands.Interfaces;
using RT_Workspace;

namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Parameters
{
    // The document's parameters service, which no file of the tree held: written from its callers.
    public interface IDocumentParameterService
    {
        List<DrawingDocumentParameter> CloneParameterList(IEnumerable<DrawingDocumentParameter> sourceList);

        IEnumerable<DrawingDocumentParameter> GetProjectParameters(IProject project);

        void SmartCopyParameterList(IEnumerable<DrawingDocumentParameter> sourceList, IList<DrawingDocumentParameter> destList, bool deleteExcessive, bool copyValues);

        ICommand[] GetChangeParametersCommands(IEnumerable<DrawingDocumentParameter> sourceList, IList<DrawingDocumentParameter> destList, IPropertyCommandService commandService);

        /// <summary>
        /// The text with the parameters it names replaced by their values for the context (a note, a callout, a document).
        /// </summary>
        string ProcessParameters(string sourceText, object context);

        IEnumerable<DrawingDocumentParameter> GetProjectParametersForDocument(DrawingDocument document);

        string GetParameterValue(string parameterName, object context);

        void AddSystemParametersToDocument(DrawingDocument document);
    }
}
