using System.Collections.Generic;
using RT_Outputs;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>The hyperlinks of a page, as the host's page reads them.</summary>
    public class LocatedHyperlinkList : List<LocatedHyperlink>, ILocatedHyperlinkList
    {
        public int GetCount() => Count;

        public ILocatedHyperlink GetLocatedHyperlinkByIndex(int argIndex) => this[argIndex];
    }
}
