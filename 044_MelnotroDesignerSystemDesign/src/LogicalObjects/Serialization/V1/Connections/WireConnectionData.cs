/*
 * Serialized form of a wire connection. It adds no fields and uses SimpleConnectionData for the
 * designator, the parameters and the entries connection.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.Connections
{
    [LogicalItemTypeSerialization(nameof(WireConnection))]
    internal class WireConnectionData : SimpleConnectionData
    {
        internal static WireConnectionData FromObject(WireConnection obj)
        {
            var item = new WireConnectionData();
            item.GetDataFromObject(obj);
            return item;
        }

        /// <summary>
        /// The connection keeps the stored Id, and module entries are found through the given
        /// document.
        /// </summary>
        internal override LogicalConnection ToObject(LogicalDocument document)
        {
            var obj = new WireConnection(Id);
            SetDataToObject(obj, document);

            return obj;
        }

        /// <summary>
        /// Only forwards to the base step; nothing wire-specific is stored.
        /// </summary>
        protected void GetDataFromObject(WireConnection obj)
        {
            base.GetDataFromObject(obj);
        }

        protected void SetDataToObject(WireConnection obj, LogicalDocument document)
        {
            base.SetDataToObject(obj, document);
        }
    }
}
