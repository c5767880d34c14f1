using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// What a reuse block's sheets are loaded with: the block's document file names mapped to the
    /// names they have in the project.
    /// </summary>
    public interface IReuseBlockData
    {
        IReadOnlyDictionary<string, string> DocsFileNamesMappings { get; }
    }
}
