/*
 * Serializable record for a PassiveModel. It stores the enable flag and resistance itself and
 * leaves the power/ground terminal data to its base class, which ToPowerGroundTerminalData fills
 * on the way out and UpdateModelTerminal applies on the way back.
 */
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract]
    class PassiveModelData : PowerGroundCompPinModelData
    {
        [DataMember] public bool Enable { get; set; }
        [DataMember] public double Resistance { get; set; }

        internal static CompPinModelData FromObject(PassiveModel pinModel)
        {
            var data = new PassiveModelData()
            {
                Enable = pinModel.Enable,
                Resistance = pinModel.Resistance,
            };
            data.ToPowerGroundTerminalData(pinModel);
            return data;
        }

        public override CompPinModel ToObject(IPdnaObjectUpdateService service)
        {
            var model = new PassiveModel()
            {
                Enable = Enable,
                Resistance = Resistance
            };

            // Terminals are restored through the service only after the plain values are set.
            UpdateModelTerminal(model, service);

            return model;
        }
    }
}
