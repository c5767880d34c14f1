/*
 * Carries a read-only map of document file names, stored as the reference passed in.
 */
using Melnotro.Sch.Interfaces.Design;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Design;

public class ReuseBlockData : IReuseBlockData
{
    public IReadOnlyDictionary<string, string> DocsFileNamesMappings {get;}
    
    public ReuseBlockData(IReadOnlyDictionary<string, string> docsFileNamesMappings)
    {
        DocsFileNamesMappings = docsFileNamesMappings;
    }
}
