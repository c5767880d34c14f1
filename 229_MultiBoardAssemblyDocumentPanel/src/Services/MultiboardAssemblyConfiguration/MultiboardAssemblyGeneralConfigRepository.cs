/*
 * Adapts a general configuration source into a repository for PCB import options, and passes reset
 * and options-form requests straight through to it.
 */
using RT_ClientServerInterface;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;
using RT_MBA.GeneralConfiguration;

namespace MultiBoardAssembly.DocumentPanel.Services.MultiboardAssemblyConfiguration;

public class MultiboardAssemblyGeneralConfigRepository : IMultiboardAssemblyGeneralConfigRepository
{
    private readonly IMBA_GeneralConfiguration source;

    /// <summary>
    /// A new repository is built on every access, over whatever options object the source returns
    /// at that moment.
    /// </summary>
    public IMultiboardAssemblyRepository<PCBImportDataObject> PCBImportOptionsRepository =>
        new MultiboardAssemblyPCBImportRepository(source.GetState_PCBImportOptions());

    public MultiboardAssemblyGeneralConfigRepository(IMBA_GeneralConfiguration source)
    {
        this.source = source;
    }

    public void ResetToDefaults()
    {
        source.ResetToDefaults();
    }

    public IOptionsFormDataManager GetOptionsFormDataManager()
    {
        return source.GetState_OptionsFormDataManager();
    }
}
