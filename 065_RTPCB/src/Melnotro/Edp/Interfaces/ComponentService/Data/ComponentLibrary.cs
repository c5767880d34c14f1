/*
 * Immutable holder pairing a library's guid and name with its RT_IntegratedLibrary.ILibraryData,
 * exposed through IComponentLibrary.
 */
using RT_IntegratedLibrary;

namespace Melnotro.Edp.Interfaces.ComponentService.Data
{
    public class ComponentLibrary : IComponentLibrary
    {
        /// <summary>
        /// Arguments are stored as given, without checks, so null values pass through.
        /// </summary>
        public ComponentLibrary(string guid, string name, RT_IntegratedLibrary.ILibraryData libraryData)
        {
            Guid = guid;
            Name = name;
            LibraryData = libraryData;
        }

        public string Guid { get; private set; }

        public string Name { get; private set; }

        public RT_IntegratedLibrary.ILibraryData LibraryData { get; private set; }
    }
}
