/*
 * Serialized form of a direct connection. It adds no fields of its own and relies on
 * SimpleConnectionData for the designator, parameters and entries connection.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.Connections
{
    [LogicalItemTypeSerialization(nameof(DirectConnection))]
    internal class DirectConnectionData : SimpleConnectionData
    {
        internal static DirectConnectionData FromObject(DirectConnection obj)
        {
            var item = new DirectConnectionData();
            item.GetDataFromObject(obj);
            return item;
        }

        /// <summary>
        /// Creates the connection with the stored Id and fills it, resolving entry ids through the
        /// given document.
        /// </summary>
        internal override LogicalConnection ToObject(LogicalDocument document)
        {
            var obj = new DirectConnection(Id);
            SetDataToObject(obj, document);

            return obj;
        }

        /// <summary>
        /// Only forwards to the base step; a direct connection has no extra state to save.
        /// </summary>
        protected void GetDataFromObject(DirectConnection obj)
        {
            base.GetDataFromObject(obj);
        }

        protected void SetDataToObject(DirectConnection obj, LogicalDocument document)
        {
            base.SetDataToObject(obj, document);
        }
    }
}
