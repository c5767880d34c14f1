using System.IO;
using System.Xml;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Designated for serializing and deserializing board data
    /// </summary>
    public interface IDataSerializationService
    {
        /// <summary>
        /// Serializes a board data 
        /// </summary>
        /// <param name="data">Board data to be serialized</param>
        /// <param name="stream">Stream onto which design is serialized into</param>
        void SaveData(object data, Stream stream);

        /// <summary>
        /// Deserializes a board data
        /// </summary>
        /// <param name="stream">Stream from which design is serialized from</param>
        /// <returns>Fresh instance of the board data</returns>
        object LoadData(Stream stream);

        /// <summary>
        /// Serializes a history entries
        /// </summary>
        /// <param name="records">History entries collection to be serialized</param>
        /// <returns>Serialized records of history entries in Xml format</returns>
        System.Xml.XmlElement SerializeIdxHistoryRecords(HistoryRecord[] records);

        /// <summary>
        /// Deserializes a history entries
        /// </summary>
        /// <param name="xml">Serialized records of history entries in Xml format</param>
        /// <returns>Creates new history records instance</returns>
        HistoryRecord[] DeserializeIdxHistoryRecords(XmlElement xml);
    }

}
