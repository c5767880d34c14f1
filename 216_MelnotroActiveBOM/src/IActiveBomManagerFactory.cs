/*
 * Contract for getting a manager for a whole project or a project and PCB document.
 */
using RT_Workspace;

namespace Melnotro.ActiveBOM
{
    public interface IActiveBomManagerFactory
    {
        IActiveBomManager GetManagerForProject(IProject project);

        IActiveBomManager GetManagerForProjectPcb(IProject project, IDocument pcbDocument);
    }
}
