/*
 * Serialized form of a harness connection. It adds no fields and delegates to
 * CompoundConnectionData for saving and loading. Loading takes an entries map and a map from
 * compound connections to their data objects, and it passes both to the base step unchanged.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.Connections
{
    [LogicalItemTypeSerialization(nameof(HarnessConnection))]
    internal class HarnessConnectionData : CompoundConnectionData
    {
        internal static HarnessConnectionData FromObject(HarnessConnection obj)
        {
            var item = new HarnessConnectionData();
            item.GetDataFromObject(obj);
            return item;
        }

        /// <summary>
        /// Builds the connection with the stored Id; the two maps are handed to the base step as
        /// they are.
        /// </summary>
        internal override LogicalConnection ToObject(LogicalDocument document, Dictionary<int, ConnectionEntry> entries, Dictionary<CompoundConnection, CompoundConnectionData> connectionDatas)
        {
            var obj = new HarnessConnection(Id);
            SetDataToObject(obj, document, entries, connectionDatas);

            return obj;
        }

        /// <summary>
        /// Nothing beyond the compound-connection fields is saved for a harness.
        /// </summary>
        protected void GetDataFromObject(HarnessConnection obj)
        {
            base.GetDataFromObject(obj);
        }

        /// <summary>
        /// Only forwards to the base step; a harness connection has no fields of its own to
        /// restore.
        /// </summary>
        protected void SetDataToObject(HarnessConnection obj, LogicalDocument document, Dictionary<int, ConnectionEntry> entries, Dictionary<CompoundConnection, CompoundConnectionData> connectionDatas)
        {
            base.SetDataToObject(obj, document, entries, connectionDatas);
        }
    }
}
