/*
 * Groups general assembly configuration access: a repository for PCB import options, a reset to
 * defaults, and an options form data manager.
 */
namespace MultiBoardAssembly.DocumentPanel.Services;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;

using RT_ClientServerInterface;

public interface IMultiboardAssemblyGeneralConfigRepository
{
    IMultiboardAssemblyRepository<PCBImportDataObject> PCBImportOptionsRepository
    {
        get;
    }

    void ResetToDefaults();

    IOptionsFormDataManager GetOptionsFormDataManager();

}
