using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// The copper layer models of the export (in no file; written from CollectLayerModels' calls):
    /// a layer's model and a copper body saved to the export folder.
    /// </summary>
    internal partial class PcbExporter
    {
        /// <summary>The model of a copper layer: its name, platform id and thickness.</summary>
        private BoardCopperLayer GetBoardLayerModel(BoardLayer layer)
        {
            return new BoardCopperLayer(layer.Name, layer.PlatformLayerID, layer.Thickness, null);
        }

        /// <summary>
        /// Saves a copper body into the export folder (made when missing) under its hash, as
        /// prefix + hash + extension; a body already saved there is not written again.
        /// </summary>
        private void SaveModelToDisk(IPCB_CopperBody body, string extension, string prefix, Action<string> saveMethod, out string fileName, ref string exportPath)
        {
            Directory.CreateDirectory(exportPath);
            fileName = Path.Combine(exportPath, prefix + body.GetState_Hash() + extension);
            if (!File.Exists(fileName))
            {
                saveMethod(fileName);
            }
        }
    }
}
