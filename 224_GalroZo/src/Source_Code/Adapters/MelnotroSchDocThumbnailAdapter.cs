using EDP;
using Rt_Schematic;
using SelsaRix.Serializer.Model;

namespace GalroZo.Source_Code.Adapters
{
    /// <summary>
    /// Renders the symbol of a schematic component (placed on a sheet or loaded from a library)
    /// as a thumbnail file, drawn from the library the component names.
    /// </summary>
    internal class MelnotroSchDocThumbnailAdapter : CADFileReference
    {
        private readonly string _libraryReference;
        private readonly string _libraryIdentifier;
        private readonly RT_Library.TLibIdentifierKind _libraryIdentifierKind;

        public MelnotroSchDocThumbnailAdapter(ISch_Component component) : base(null, CADReferenceDataType.Thumbnail, true)
        {
            _libraryReference = component.GetState_LibReference();
            _libraryIdentifier = component.GetState_LibraryIdentifier();
            _libraryIdentifierKind = component.GetState_LibIdentifierKind();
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

            var libraryPath = EDP.Utils.LoadIntegratedLibraryManager()?.FindDatafileEntityDatafilePath(
                _libraryIdentifierKind, _libraryIdentifier, _libraryReference, "SCHLIB", true);
            return SchSymbolDrawer.Draw(filePath, _libraryReference, libraryPath);
        }
    }
}
