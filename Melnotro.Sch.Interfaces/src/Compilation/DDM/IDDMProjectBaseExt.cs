using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled project: its file and its compiled documents.
    /// </summary>
    public interface IDDMProjectBaseExt
    {
        IEnumerable<IDDMDocument> GetDocuments();

        string GetProjectFullPath();
    }
}
