using EDP;
using RT_Library;
using RT_Workspace;
using SelsaRix.Serializer.Model;

namespace GalroZo.Source_Code.Adapters
{
    /// <summary>
    /// Renders the schematic symbol of a placed component, taken from its source schematic
    /// library, as a thumbnail file.
    /// </summary>
    internal class MelnotroSchThumbnailAdapter : CADFileReference
    {
        private readonly string _libraryReference;
        private readonly string _sourceLibraryName;

        public MelnotroSchThumbnailAdapter(IComponent component) : base(null, CADReferenceDataType.Thumbnail, true)
        {
            _libraryReference = component.DM_LibraryReference();
            _sourceLibraryName = component.DM_SourceLibraryName();
            // Without a library reference Name stays unset and no file is drawn.
            if (!string.IsNullOrEmpty(_libraryReference))
            {
                this.Name = $"{_libraryReference}.png";
            }
        }

        protected override string CreateFileInternaly(string filePath)
        {
            if (string.IsNullOrWhiteSpace(this.Name))
            {
                return null;
            }

            // The symbol's library is looked up by the source library name, among file,
            // integrated and database libraries.
            var libraryPath = EDP.Utils.LoadIntegratedLibraryManager()?.FindDatafileEntityDatafilePath(
                TLibIdentifierKind.eLibIdentifierKind_Any, _sourceLibraryName, _libraryReference, "SCHLIB", true);
            return SchSymbolDrawer.Draw(filePath, _libraryReference, libraryPath);
        }
    }
}
