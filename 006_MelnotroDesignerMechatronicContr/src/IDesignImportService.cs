using System.IO;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;


namespace Melnotro.Designer.Mechatronic.Contracts
{


    /// <summary>
    /// Service for importing serialized board data from a physical files
    /// </summary>
    public interface IDesignImportService
    {

        /// <summary>
        /// Deserializes design data from a stream
        /// </summary>
        /// <param name="stream">Stream with serialized data</param>
        /// <param name="importContext">Import context</param>
        /// <returns>Fresh instance of the board data (<see cref="IDesignData"/>)</returns>
        IDesignData ImportDesign(Stream stream, DataImportContext importContext, ServerSettingsLazyCache serverSettingsCache);

        /// <summary>
        /// Multiboard counterpart; it takes no settings cache.
        /// </summary>
        IMbaDesignData ImportMBADesign(Stream targetStream, DataImportContext importContext);
    }
}
