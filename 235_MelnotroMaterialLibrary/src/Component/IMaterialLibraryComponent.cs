/*
 * Declares the material library component's contract: it joins the component, material library and
 * entity UI provider roles, and adds import and export of the user library between the component
 * and files, directories or source definitions, plus a check of a file's format.
 */
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
namespace Melnotro.MaterialLibrary.Component
{
    public interface IMaterialLibraryComponent : IComponent, IMaterialLibrary, IEntityLibraryUIProvider
    {
        IDIContainer GetLibraryContainer();
        void ImportUserLibraryFromSource(ISourceDefinition source);
        void ImportUserLibraryFromFile(string fileName);
        void ExportUserLibraryToSource(ISourceDefinition destination);
        void ExportUserLibraryToFile(string fileName);
        void ImportUserLibraryFromDirectory(string libraryDirectory);
        bool CanImportLibraryFromFile(string fileName);
	}
}
