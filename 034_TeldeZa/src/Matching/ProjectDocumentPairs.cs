/*
 * Builds the list of document pairs to compare, either from one explicit document pair or by
 * matching two projects' documents on their IDs. Explicit documents take precedence over projects
 * when both are set. Each call to BuildDocumentList clears the earlier result, and with neither a
 * full document pair nor a full project pair set it throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Helpers;
using RT_Workspace;

namespace TeldeZa.Matching
{
    class ProjectDocumentPairs
    {
        public IProject BaseProject { get; set; }
        public IProject Project { get; set; }
        public IDocument BaseDocument { get; set; }
        public IDocument Document { get; set; }

        public readonly List<DocumentPair> Documents = new List<DocumentPair>();

        public void BuildDocumentList()
        {
            this.Documents.Clear();

            if (this.BaseDocument != null && this.Document != null)
            {
                this.Documents.Add(new DocumentPair(this.BaseDocument, this.Document));
            }
            else if (this.BaseProject != null && this.Project != null)
            {
                // Create a dictionary for the base project documents, keyed by document ID
                var baseDictionary = EdpHelper.GetDocuments(this.BaseProject).ToDictionary(d => EdpHelper.GetId(d), d => d);

                // Pair the documents in the project with the base documents
                foreach (var document in EdpHelper.GetDocuments(this.Project))
                {
                    var id = EdpHelper.GetId(document);

                    IDocument baseDocument = null;
                    // Matched base entries are removed, so only unmatched base documents remain
                    // for the second loop; project documents with no base match keep a null base
                    // side.
                    if (baseDictionary.TryGetValue(id, out baseDocument))
                    {
                        baseDictionary.Remove(id);
                    }

                    this.Documents.Add(new DocumentPair(baseDocument, document));
                }

                // Add the rest of the base documents
                foreach (var baseDocument in baseDictionary)
                {
                    // Base documents with no counterpart in the project get a null document side
                    // and come after all project pairs, in the dictionary's enumeration order.
                    this.Documents.Add(new DocumentPair(baseDocument.Value, null));
                }
            }
            else
            {
                throw new Exception("Either projects or documents must be set");
            }
        }
    }
}
