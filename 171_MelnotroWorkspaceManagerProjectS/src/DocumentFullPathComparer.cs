using System;
using System.Collections.Generic;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.ProjectServices
{
    /// <summary>
    /// Orders highlighted documents by their full path, ignoring case, so a sorted list holds each
    /// document once.
    /// </summary>
    internal class DocumentFullPathComparer : IComparer<IHighlightedDocument>
    {
        public int Compare(IHighlightedDocument x, IHighlightedDocument y) =>
            string.Compare(x?.GetFileName(), y?.GetFileName(), StringComparison.OrdinalIgnoreCase);
    }
}
