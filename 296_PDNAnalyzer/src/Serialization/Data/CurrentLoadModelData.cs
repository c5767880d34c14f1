/*
 * Serializes a constant-current load: its load current, its minimum and maximum voltage criteria,
 * and its two terminals. FromObject returns the base data type so the result can be stored with
 * other pin models. ToObject restores the values and resolves the terminals through the update
 * service.
 */
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract]
    class CurrentLoadModelData : PowerGroundLoadCompPinModelData
    {
        [DataMember]
        public double LoadCurrentParameter { get; set; }

        internal static CompPinModelData FromObject(CurrentLoadModel model)
        {
            var data = new CurrentLoadModelData();
            data.MinVoltageCriteria = model.MinVoltageCriteria;
            data.MaxVoltageCriteria = model.MaxVoltageCriteria;
            data.LoadCurrentParameter = model.LoadCurrentParameter;
            data.ToPowerGroundTerminalData(model);
            return data;
        }

        public override CompPinModel ToObject(IPdnaObjectUpdateService service)
        {
            var model = new CurrentLoadModel
            {
                LoadCurrentParameter = this.LoadCurrentParameter,
                MinVoltageCriteria = this.MinVoltageCriteria,
                MaxVoltageCriteria = this.MaxVoltageCriteria,
            };
            UpdateModelTerminal(model, service);
            return model;
        }
    }
}
