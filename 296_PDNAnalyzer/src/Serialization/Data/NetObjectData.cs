/*
 * Converts a NetObject to a serializable record and back. FromObject copies four values across,
 * and ToObject builds a fresh NetObject from the stored ID and name before passing it to the
 * update service.
 */
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract (Name = "NetObject")]
    class NetObjectData : PdnaObjectBaseData
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public int Connections { get; set; }
        [DataMember] public bool ConnectWithPolyAndPlanes { get; set; }

        internal static NetObjectData FromObject(NetObject net)
        {
            return new NetObjectData
            {
                Name = net.Name,
                UniqueID = net.UniqueID,
                Connections = net.Connections,
                ConnectWithPolyAndPlanes = net.ConnectWithPolyAndPlanes
            };
        }

        internal NetObject ToObject(IPdnaObjectUpdateService updateService)
        {
            var netObject = new NetObject(UniqueID, Name)
            {
                Connections = Connections,
                ConnectWithPolyAndPlanes = ConnectWithPolyAndPlanes,
            };

            // The ref parameter lets the service put a different NetObject in its place, so the
            // caller gets whatever the service leaves here, not necessarily the instance built
            // above.
            updateService.UpdateNetObject(ref netObject);

            return netObject;
        }
    }
}
