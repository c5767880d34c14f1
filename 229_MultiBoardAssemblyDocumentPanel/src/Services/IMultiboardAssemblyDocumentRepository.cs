/*
 * Contract grouping the repositories behind a document's options: section view options, one or
 * more system color repositories, and 3D view options. It also offers a reset to defaults and
 * access to an options form data manager.
 */
using System.Collections.Generic;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;
using RT_ClientServerInterface;

namespace MultiBoardAssembly.DocumentPanel.Services
{
    public interface IMultiboardAssemblyDocumentRepository
    {
        IMultiboardAssemblySectionViewRepository SectionViewOptionsRepository { get; }
        IEnumerable<IMultiboardAssemblyRepository<SystemColorDataObject>> SystemColorsRepositories { get; }
        IMultiboardAssemblyRepository<View3DOptionsDataObject> View3DOptionsRepository { get; }

        void ResetToDefaults();

        IOptionsFormDataManager GetOptionsFormDataManager();
    }
}
