/*
 * Root of the serialized connection classes, adding the designator to the parametrized-object
 * fields. FromObject dispatches on the connection's runtime type to one of five concrete data
 * classes, and throws NotImplementedException for any other type. Each subclass saves by running
 * the base fill step first and then its own, and loads through its ToObject, which rebuilds the
 * object with its stored Id.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.Connections
{
    [LogicalItemTypeSerialization(nameof(LogicalConnection))]
    internal abstract class LogicalConnectionData : ParametrizedObjectData
    {
        public string Designator { get; set; }

        /// <summary>
        /// A more specific type would have to be listed before the type it derives from, since the
        /// first matching case wins.
        /// </summary>
        internal static LogicalConnectionData FromObject(LogicalConnection obj)
        {
            return obj switch
            {
                DirectConnection directConnection => DirectConnectionData.FromObject(directConnection),
                WireConnection wireConnection => WireConnectionData.FromObject(wireConnection),
                WireGroupConnection wireGroupConnection => WireGroupConnectionData.FromObject(wireGroupConnection),
                CableConnection cableConnection => CableConnectionData.FromObject(cableConnection),
                HarnessConnection harnessConnection => HarnessConnectionData.FromObject(harnessConnection),
                _ => throw new NotImplementedException($"{nameof(FromObject)} for {obj.GetType()}.")
            };
        }

        /// <summary>
        /// Loading entry point for connections that only need the document to resolve references.
        /// </summary>
        internal abstract LogicalConnection ToObject(LogicalDocument document);

        /// <summary>
        /// Parametrized-object data is copied first, then the designator.
        /// </summary>
        protected void GetDataFromObject(LogicalConnection obj)
        {
            base.GetDataFromObject(obj);
            Designator = obj.Designator;
        }

        /// <summary>
        /// Mirrors GetDataFromObject: base fields first, then the designator.
        /// </summary>
        protected void SetDataToObject(LogicalConnection obj)
        {
            base.SetDataToObject(obj);
            obj.Designator = Designator;
        }
    }
}
