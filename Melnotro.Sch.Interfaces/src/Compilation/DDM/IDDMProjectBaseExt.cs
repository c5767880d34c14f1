using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled project: its file and its compiled documents.
    /// </summary>
    public interface IDDMProjectBaseExt : Design.IDDMProjectBase
    {
        IEnumerable<IDDMDocument> GetDocuments();

        string GetProjectFullPath();
    }
}
