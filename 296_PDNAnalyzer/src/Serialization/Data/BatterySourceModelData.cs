/*
 * Carries a BatterySourceModel's five numeric settings and its two terminals in a form
 * DataContractSerializer can write and read. FromObject copies the values out and stores the
 * terminals through the base class. ToObject builds a new model from the stored values and
 * rebuilds its terminals through the given update service.
 */
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract]
    class BatterySourceModelData : PowerGroundCompPinModelData
    {
        [DataMember]
        public double VoltageParameter { get; set; }
        [DataMember]
        public double ResistanceParameter { get; set; }
        [DataMember]
        public double MaxCurrentCriteria { get; set; }
        [DataMember]
        public double MaxPowerPinsCurrentCriteria { get; set; }
        [DataMember]
        public double MaxGndPinsCurrentCriteria { get; set; }

        internal static BatterySourceModelData FromObject(BatterySourceModel voltageSourceModel)
        {
            var data = new BatterySourceModelData();
            data.VoltageParameter = voltageSourceModel.VoltageParameter;
            data.ResistanceParameter = voltageSourceModel.ResistanceParameter;
            data.MaxCurrentCriteria = voltageSourceModel.MaxCurrentCriteria;
            data.MaxPowerPinsCurrentCriteria = voltageSourceModel.MaxPowerPinsCurrentCriteria;
            data.MaxGndPinsCurrentCriteria = voltageSourceModel.MaxGndPinsCurrentCriteria;
            data.ToPowerGroundTerminalData(voltageSourceModel);
            return data;
        }

        /// <summary>
        /// Terminals are resolved after the numeric values, and both must be present in the stored
        /// data.
        /// </summary>
        public override CompPinModel ToObject(IPdnaObjectUpdateService service)
        {
            var model = new BatterySourceModel();
            model.VoltageParameter = this.VoltageParameter;
            model.ResistanceParameter = this.ResistanceParameter;
            model.MaxCurrentCriteria = this.MaxCurrentCriteria;
            model.MaxPowerPinsCurrentCriteria = this.MaxPowerPinsCurrentCriteria;
            model.MaxGndPinsCurrentCriteria = this.MaxGndPinsCurrentCriteria;
            UpdateModelTerminal(model, service);
            return model;
        }
    }
}
