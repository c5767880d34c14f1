/*
 * Defines the serialized base for every pin model, plus shared power and ground terminal data. The
 * KnownType list lets DataContractSerializer write and read each listed subclass wherever a
 * CompPinModelData is declared. A new subclass must be added to this list, or it cannot be read
 * back through the base type.
 */
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [KnownType(typeof(BatterySourceModelData))]
    [KnownType(typeof(CurrentLoadModelData))]
    [KnownType(typeof(ResisterLoadModelData))]
    [KnownType(typeof(PassiveModelData))]
    [KnownType(typeof(LinearVRMModelData))]
    [KnownType(typeof(SwitchedModeVRMModelData))]
    [KnownType(typeof(SwitchedModeSenseVRMModelData))]
    [KnownType(typeof(SeriesElementModelData))]
    [DataContract(Name = "CompPinModel")]
    abstract class CompPinModelData
    {
        public abstract CompPinModel ToObject(IPdnaObjectUpdateService service);
    }

    [DataContract]
    abstract class PowerGroundCompPinModelData : CompPinModelData
    {
        [DataMember]
        public TerminalModelData PowerTerminal { get; set; }
        [DataMember]
        public TerminalModelData GroundTerminal { get; set; }

        /// <summary>
        /// Both of the model's terminals must be non-null, because each one is passed directly to
        /// TerminalModelData.FromObject.
        /// </summary>
        protected void ToPowerGroundTerminalData(PowerGroundCompPinModel model)
        {
            this.PowerTerminal = TerminalModelData.FromObject(model.PowerTerminal);
            this.GroundTerminal = TerminalModelData.FromObject(model.GroundTerminal);
        }

        /// <summary>
        /// Both stored terminals must be present, because each is converted directly; the service
        /// decides which live objects they point to.
        /// </summary>
        protected void UpdateModelTerminal(PowerGroundCompPinModel model, IPdnaObjectUpdateService service)
        {
            model.PowerTerminal = this.PowerTerminal.ToObject(service);
            model.GroundTerminal = this.GroundTerminal.ToObject(service);
        }
    }
}
