/*
 * Serializes a component with its pins and turns stored data back into a component matched to the
 * board. ToObject builds a new component and attaches pins converted against that new instance. It
 * then passes the component to the update service, which replaces the reference. With
 * PdnaObjectUpdateService, the result is the board component with the same unique ID or, failing
 * that, the same designator, or null when neither match is unique.
 */
using System.Linq;
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract(Name = "ComponentObject")]
    class ComponentObjectData : PdnaObjectBaseData
    {
        [DataMember]
        public string Designator { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public double Resistance { get; set; }
        [DataMember]
        public int X { get; set; }
        [DataMember]
        public int Y { get; set; }
        [DataMember]
        public PinObjectData[] Pins { get; set; }

        internal static ComponentObjectData FromObject(ComponentObject component)
        {
            return new ComponentObjectData
            {
                UniqueID = component.UniqueID,
                Designator = component.Designator,
                Description = component.Description,
                Value = component.Value,
                Resistance = component.Resistance,
                X = component.X,
                Y = component.Y,
                Pins = component.Pins.Select(x => PinObjectData.FromObject(x)).ToArray()
            };
        }

        /// <summary>
        /// Pins must be non-null here, unlike in TerminalModelData, and each pin receives the
        /// locally built component rather than the board one.
        /// </summary>
        internal ComponentObject ToObject(IPdnaObjectUpdateService service)
        {
            var component = new ComponentObject(UniqueID, Designator, Description, Value);
            component.Resistance = Resistance;
            component.X = X;
            component.Y = Y;
            component.Pins = Pins.Select(x => x.ToObject(component, service)).ToList();
            service.UpdateComponentObject(ref component);
            return component;
        }
    }
}
