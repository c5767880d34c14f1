/*
 * Reports that several schematics qualify as top level, and names the one chosen. The chosen
 * document supplies the message and the document path. Every document in the list is an affected
 * object, and their names, joined without a separator, form the sort key.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Documents
{
    public class MultipleTopLevelDocuments : SchViolation
    {
        private readonly SchematicData chosenDocument;

        private readonly List<SchematicData> documents;

        public MultipleTopLevelDocuments(SchematicData chosenDocument, List<SchematicData> documents) : base(
            TErrorKind.eErrorKind_MultipleTopLevelDocuments, 
            TConnectionCode.CC_NoReport,
            TConnectionCode.CC_NoReport)
        {
            this.chosenDocument = chosenDocument;
            // The list is kept by reference; whether it includes chosenDocument is decided by the
            // caller.
            this.documents = documents;
        }

        public override string Description()
        {
            return "Multiple top level documents: " + chosenDocument.GetFileName() + " has been used";
        }

        public override string DocumentPath()
        {
            return chosenDocument.GetFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects => documents;
        protected override string OrderByValue => string.Join(string.Empty, documents.Select(document => document.GetName()));
    }
}
