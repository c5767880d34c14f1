/*
 * Exposes a view configuration source as typed repositories for 3D view options, section view
 * options and system colours, and passes reset and options-form requests through to it. Each
 * property getter builds a new repository over the state object the source returns at that moment,
 * so every read yields a fresh wrapper.
 */
using System.Collections.Generic;
using RT_ClientServerInterface;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;
using RT_MBA.ViewConfiguration;

namespace MultiBoardAssembly.DocumentPanel.Services.MultiboardAssemblyConfiguration;

public class MultiboardAssemblyDocumentRepository : IMultiboardAssemblyDocumentRepository
{
    private readonly IMBA_ViewConfiguration source;

    public IMultiboardAssemblyRepository<View3DOptionsDataObject> View3DOptionsRepository =>
        new MultiboardAssembly3DViewRepository(source.GetState_View3DOptions());
    public IMultiboardAssemblySectionViewRepository SectionViewOptionsRepository =>
        new MultiboardAssemblySectionViewRepository(source.GetState_SectionViewConfiguration());

    public IEnumerable<IMultiboardAssemblyRepository<SystemColorDataObject>> SystemColorsRepositories
    {
        get
        {
            // The colour option count is read once when enumeration starts. Because the sequence
            // is lazy, each new enumeration queries the source again and creates new repositories.
            for (int count = source.GetState_ColorOptionCount(), i = 0; i < count; i++)
            {
                var colorOptions = source.GetState_ColorOption(i);
                yield return new MultiboardAssemblySystemColorRepository(colorOptions);
            }
        }
    }

    public MultiboardAssemblyDocumentRepository(IMBA_ViewConfiguration source)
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
