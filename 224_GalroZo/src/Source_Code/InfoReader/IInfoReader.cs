using System.Collections.Generic;
using RT_Workspace;

namespace GalroZo.Source_Code.InfoReader
{
    /// <summary>
    /// What a BOM or part-number run reads from its source: the focused project as a whole, or
    /// one of its documents.
    /// </summary>
    public interface IInfoReader
    {
        string GetSourceId();

        string GetName();

        string GetFilePath();

        string GetConfigurationName();

        string GetPartNumber(string partNumberPropertyName);

        IProject GetProject();

        /// <summary>
        /// The top schematic sheets the BOM is built from; their child sheets are reached through
        /// the documents themselves.
        /// </summary>
        IEnumerable<IDocument> GetDocuments();
    }
}
