/*
 * Native contract for obtaining BOM managers for projects, documents, optional PCB documents,
 * system BOM files and target/source compare pairs, always returning the native IBomManager
 * instead of the RT_BOM2 one.
 */
using System.Collections.Generic;

namespace Melnotro.BOM
{
    public interface IBomManagerFactory
    {
        IBomManager GetManagerForProject(RT_Workspace.IProject project);
        IBomManager GetManagerForProjectPcb(RT_Workspace.IProject project, RT_Workspace.IDocument pcbDocument);
        IBomManager GetManagerForDocument(RT_Workspace.IDocument document);
        IBomManager GetManagerForDocumentPcb(RT_Workspace.IDocument document, RT_Workspace.IDocument pcbDocument);
        IBomManager GetManagerForCompare(IBomManager targetManager, IBomManager sourceManager, IEnumerable<string> compareParameters);
        IBomManager GetManagerForSystemBomDocument(string systemBomFileName, RT_Workspace.IDocument document);
        IBomManager GetManagerForSystemBom(string systemBomFileName);
    }
}
