/*
 * Maps a section view configuration to SectionViewOptionsDataObject and back, and exposes one
 * plane repository per configured plane. Read copies the section view state and the cutout flip
 * flag into a new data object. Write pushes both values back in the same order.
 */
using System.Collections.Generic;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;
using RT_MBA.ViewConfiguration;

namespace MultiBoardAssembly.DocumentPanel.Services.MultiboardAssemblyConfiguration;

public class MultiboardAssemblySectionViewRepository : MultiboardAssemblyRepositoryBase<SectionViewOptionsDataObject, IMBA_SectionViewConfiguration>, IMultiboardAssemblySectionViewRepository
{
    public IEnumerable<IMultiboardAssemblyRepository<SectionViewPlaneOptionsDataObject>> PlaneRepositories
    {
        get
        {
            // The plane count is read once per enumeration. The getter is lazy, so the source is
            // not queried until the sequence is iterated.
            for (int count = Source.GetState_PlaneCount(), i = 0; i < count; i++)
            {
                var planeOptions = Source.GetState_Plane(i);
                yield return new MultiboardAssemblyPlaneRepository(planeOptions);
            }
        }
    }

    public MultiboardAssemblySectionViewRepository(IMBA_SectionViewConfiguration source) : base(source)
    {
    }

    public override SectionViewOptionsDataObject Read()
    {
        return new SectionViewOptionsDataObject { SectionViewState = Source.GetState_SectionViewState(), IsInvertCuttout = Source.GetState_FlipCutoutZone() };
    }

    public override void Write(SectionViewOptionsDataObject dataObject)
    {
        Source.SetState_SectionViewState(dataObject.SectionViewState);
        Source.SetState_FlipCutoutZone(dataObject.IsInvertCuttout);
    }
}
