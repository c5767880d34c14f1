/*
 * Serializable record for a ResisterLoadModel. It copies the resistance and both voltage criteria
 * in each direction and relies on the base class for terminals, filling them with
 * ToPowerGroundTerminalData when saving and restoring them with UpdateModelTerminal when loading.
 */
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract]
    class ResisterLoadModelData : PowerGroundLoadCompPinModelData
    {
        [DataMember] public double ResistanceParameter { get; set; }

        internal static CompPinModelData FromObject(ResisterLoadModel model)
        {
            var data = new ResisterLoadModelData()
            {
                ResistanceParameter = model.ResistanceParameter,
                MinVoltageCriteria = model.MinVoltageCriteria,
                MaxVoltageCriteria = model.MaxVoltageCriteria

            };

            data.ToPowerGroundTerminalData(model);

            return data;
        }

        public override CompPinModel ToObject(IPdnaObjectUpdateService service)
        {
            var model = new ResisterLoadModel
            {
                ResistanceParameter = ResistanceParameter,
                MinVoltageCriteria = MinVoltageCriteria,
                MaxVoltageCriteria = MaxVoltageCriteria
            };

            // Terminals are restored after the values are set. NetworkModelData.ToObject calls
            // this method with its shared update service.
            UpdateModelTerminal(model, service);
            
            return model;
        }
    }
}
