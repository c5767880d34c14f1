/*
 * Read-only view of a component library: a GUID string, a name, and its RT_IntegratedLibrary
 * library data.
 */
namespace Melnotro.Edp.Interfaces.ComponentService
{
    public interface IComponentLibrary
    {
        public string Guid { get; }
        public string Name { get; }
        public RT_IntegratedLibrary.ILibraryData LibraryData { get; }
    }
}
