/*
 * Renders a component's PCB footprint to an image file used as a thumbnail reference. The
 * constructor takes the component's first implementation and its footprint name, and names the
 * file after the footprint with a ".png" suffix. If the component has no implementation or no
 * footprint, the adapter stays unnamed and CreateFileInternaly returns null. Otherwise
 * CreateFileInternaly finds the footprint's PCBLIB data file through the implementation and draws
 * it at the given path with the PCBLIB model editor.
 */
using EDP;
using SelsaRix.Serializer.Model;
using SCH;
using Rt_Util;
using RT_Workspace;

namespace GalroZo.Source_Code.Models
{
    internal class MelnotroFootprintThumbnailAdapter : CADFileReference
    {
        private string _footprint;
        private IComponentImplementation _componentImpl;

        public MelnotroFootprintThumbnailAdapter(IComponent component) : base(null, CADReferenceDataType.Thumbnail, true)
        {
            var implCount = component.DM_ImplementationCount();
            if (implCount <= 0)
            {
                return;
            }
            _componentImpl = component.DM_Implementations(0);
            _footprint = component.DM_Footprint();
            if (string.IsNullOrEmpty(_footprint))
            {
                return;
            }
            this.Name = $"{_footprint}.png";
        }

        protected override string CreateFileInternaly(string filePath)
        {
            if (_componentImpl == null)
            {
                return null;
            }
            if (string.IsNullOrWhiteSpace(this.Name))
            {
                return null;
            }

            var dataFile = (string)null;
            // The data file path comes back through the ref argument; if it is still null or empty
            // afterwards, nothing is drawn and the method returns null.
            _componentImpl.DM_DatafileFullPath(0, _footprint, "PCBLIB", ref dataFile);

            if (!string.IsNullOrEmpty(dataFile))
            {
                var modelType = EDP.Utils.LoadModelTypeManager().ModelTypeFromName("PCBLIB");
                var modelEditor = modelType.Editor();
                modelEditor.DrawModelToMetaFile(filePath, _footprint, dataFile, TPaintColorMode.ePaintColorMode_FullColor, TPaintScaleMode.ePaintScaleMode_AutoScale);
                return filePath;
            }

            return null;
        }
    }
}
