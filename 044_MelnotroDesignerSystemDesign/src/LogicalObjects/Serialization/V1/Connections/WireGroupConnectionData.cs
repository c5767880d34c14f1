/*
 * Serialized form of a wire-group connection. It adds no fields of its own and hands all saving
 * and loading to SimpleConnectionData.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.Connections
{
    [LogicalItemTypeSerialization(nameof(WireGroupConnection))]
    internal class WireGroupConnectionData : SimpleConnectionData
    {
        internal static WireGroupConnectionData FromObject(WireGroupConnection obj)
        {
            var item = new WireGroupConnectionData();
            item.GetDataFromObject(obj);
            return item;
        }

        /// <summary>
        /// Restores the connection with its stored Id, resolving module entries through the given
        /// document.
        /// </summary>
        internal override LogicalConnection ToObject(LogicalDocument document)
        {
            var obj = new WireGroupConnection(Id);
            SetDataToObject(obj, document);

            return obj;
        }

        /// <summary>
        /// Only forwards to the base step; there are no wire-group-specific fields to save.
        /// </summary>
        protected void GetDataFromObject(WireGroupConnection obj)
        {
            base.GetDataFromObject(obj);
        }

        protected void SetDataToObject(WireGroupConnection obj, LogicalDocument document)
        {
            base.SetDataToObject(obj, document);
        }
    }
}
