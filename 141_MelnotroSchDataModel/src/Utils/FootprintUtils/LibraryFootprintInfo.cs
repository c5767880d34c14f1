/*
 * Immutable result of a footprint library search: the footprint name, the library path found for
 * it and that library's source path, each set once in the constructor.
 */
namespace Melnotro.Sch.DataModel.Utils.FootprintUtils
{
    public class LibraryFootprintInfo
    {
        public LibraryFootprintInfo(string name, string libraryPath, string librarySource)
        {
            Name = name;
            LibraryPath = libraryPath;
            LibrarySource = librarySource;
        }

        public string Name { get; }
        public string LibraryPath { get; }
        public string LibrarySource { get; }
    }
}
