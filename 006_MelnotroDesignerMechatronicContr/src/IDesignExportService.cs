using System.IO;

namespace Melnotro.Designer.Mechatronic.Contracts
{

    /// <summary>
    /// Service for serializing board layout data to physical file
    /// </summary>
    public interface IDesignExportService
    {

        /// <summary>
        /// Serializes provided design data to a current project folder
        /// </summary>
        /// <param name="boardData">Fresh instance of board data to be serialized</param>
        /// <param name="progressData">Serialization progress indicator</param>
        void ExportDesign(IDesignData boardData, Stream targetStream, UiProgressData progressData = null);

        /// <summary>
        /// Multiboard counterpart that reports no progress.
        /// </summary>
        void ExportMBADesign(IMbaDesignData designData, Stream targetStream);

        /// <summary>
        /// Gives a text form of one 3D model's data.
        /// </summary>
        string Get3dBodyModelString(Board3dBodyModelData data);
    }
}
