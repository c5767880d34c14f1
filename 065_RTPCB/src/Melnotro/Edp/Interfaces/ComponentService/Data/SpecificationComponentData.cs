/*
 * A SpecificationComponent that wraps a RT_IntegratedLibrary.ILibraryComponentData, set once in
 * the constructor and read-only afterwards.
 */
namespace Melnotro.Edp.Interfaces.ComponentService.Data
{
    public class SpecificationComponentData : SpecificationComponent
    {
        public SpecificationComponentData(RT_IntegratedLibrary.ILibraryComponentData componentData)
        {
            ComponentData = componentData;
        }

        public RT_IntegratedLibrary.ILibraryComponentData ComponentData { get; private set; }
    }
}
