/*
 * Converts a PinObject to a serializable record and back, keeping its ID, designator, descriptor,
 * net name, name and X/Y position. The owning component is not stored, so ToObject needs it passed
 * in. The rebuilt pin is then handed to the update service, which can replace it through its ref
 * parameter.
 */
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract (Name = "PinObject")]
    class PinObjectData : PdnaObjectBaseData
    {
        [DataMember] public string Designator { get; set; }
        [DataMember] public string Descriptor { get; set; }
        [DataMember] public string Net { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public int X { get; set; }
        [DataMember] public int Y { get; set; }

        internal static PinObjectData FromObject(PinObject pinObject)
        {
            return new PinObjectData()
            {
                UniqueID = pinObject.UniqueID,
                Designator = pinObject.Designator,
                Descriptor = pinObject.Descriptor,
                Net = pinObject.Net,
                Name = pinObject.Name,
                X = pinObject.X,
                Y = pinObject.Y
            };
        }

        internal PinObject ToObject(ComponentObject component, IPdnaObjectUpdateService service)
        {
            // Name is not a constructor argument, so it is set through the initializer after
            // construction.
            var  pinObject =  new PinObject(component, Designator, Net, Descriptor, UniqueID, X, Y)
            {
                Name = Name
            };

            service.UpdatePinObject(ref pinObject);

            return pinObject;
        }
    }
}
