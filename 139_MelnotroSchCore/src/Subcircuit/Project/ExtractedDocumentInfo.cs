/*
 * Holds a base path, a maximum depth and a list of (int, string) pairs. The constructor copies the
 * given sequence into a new list, so later changes to the source do not show through.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Subcircuit.Project
{
  internal class ExtractedDocumentInfo
  {
    public string DocumentBasePath { get; }
    public int MaxDepth { get; }
    public IReadOnlyList<(int,string)> SubcircuitInfoList { get; }

    public ExtractedDocumentInfo(string path, int maxDepth, IEnumerable<(int,string)> subcircuits)
    {
      DocumentBasePath = path;
      MaxDepth = maxDepth;
      // A null sequence gives an empty list, so SubcircuitInfoList is never null.
      SubcircuitInfoList = subcircuits != null
        ? new List<(int,string)>(subcircuits)
        : new List<(int,string)>();
    }
  }
}
