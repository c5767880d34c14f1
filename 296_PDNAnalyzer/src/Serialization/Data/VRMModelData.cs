/*
 * Holds the values that every serialized voltage regulator shares, plus the linear regulator
 * record built on them. The base constructor stores the in and out networks only by name, which
 * SimulatorManagerData.ToObject later uses to relink them. SetModelData writes the electrical
 * limits back but leaves networks and terminals to the caller. LinearVRMModelData adds quiescent
 * current, a power-dissipation limit and three terminals.
 */
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract]
    abstract class VRMModelData : CompPinModelData
    {
        [DataMember] public string InNetwork { get; set; }
        [DataMember] public string OutNetwork { get; set; }

        [DataMember] public double VoltageParameter { get; set; }
        [DataMember] public double ResistanceParameter { get; set; }
        [DataMember] public double MaxCurrentCriteria { get; set; }

        [DataMember] public double MaxPowerPinsCurrentCriteria { get; set; }
        [DataMember] public double MaxGndPinsCurrentCriteria { get; set; }
        
        public VRMModelData(VoltageRegulatorModel model)
        {
            // A regulator without an in or out network stores a null name here. On load,
            // FirstOrDefault then finds only a network whose Name is also null.
            InNetwork = model.InNetwork?.Name;
            OutNetwork = model.OutNetwork?.Name;

            VoltageParameter = model.VoltageParameter;
            ResistanceParameter = model.ResistanceParameter;
            MaxCurrentCriteria = model.MaxCurrentCriteria;

            MaxPowerPinsCurrentCriteria = model.MaxPowerPinsCurrentCriteria;
            MaxGndPinsCurrentCriteria = model.MaxGndPinsCurrentCriteria;
            
        }
        /// <summary>
        /// Does not touch InNetwork or OutNetwork, which SimulatorManagerData.ToObject sets
        /// afterwards.
        /// </summary>
        protected void SetModelData(VoltageRegulatorModel model)
        {
            model.VoltageParameter = VoltageParameter;
            model.ResistanceParameter = ResistanceParameter;
            model.MaxCurrentCriteria = MaxCurrentCriteria;

            model.MaxPowerPinsCurrentCriteria = MaxPowerPinsCurrentCriteria;
            model.MaxGndPinsCurrentCriteria = MaxGndPinsCurrentCriteria;
            
        }
    }

    [DataContract]
    class LinearVRMModelData : VRMModelData
    {
        [DataMember] public double QuiescentCurrentParameter { get; set; }

        [DataMember] public double MaxPowerDissipationCriteria { get; set; }

        [DataMember] public TerminalModelData InTerminal { get; set; }
        [DataMember] public TerminalModelData OutTerminal { get; set; }
        [DataMember] public TerminalModelData RefTerminal { get; set; }

        public LinearVRMModelData(LinearVRMModel model) : base(model)
        {
            QuiescentCurrentParameter = model.QuiescentCurrentParameter;

            MaxPowerDissipationCriteria = model.MaxPowerDissipationCriteria;

            InTerminal = TerminalModelData.FromObject(model.InTerminal);
            OutTerminal = TerminalModelData.FromObject(model.OutTerminal);
            RefTerminal = TerminalModelData.FromObject(model.RefTerminal);
        }
        /// <summary>
        /// Sets the common values first through the one-argument base method, then the linear-only
        /// fields and the in, out and reference terminals. A null terminal record throws here.
        /// </summary>
        protected void SetModelData(LinearVRMModel model, IPdnaObjectUpdateService service)
        {
            SetModelData((VoltageRegulatorModel)model);

            model.QuiescentCurrentParameter = QuiescentCurrentParameter;
            model.MaxPowerDissipationCriteria = MaxPowerDissipationCriteria;

            model.InTerminal = InTerminal.ToObject(service);
            model.OutTerminal = OutTerminal.ToObject(service);
            model.RefTerminal = RefTerminal.ToObject(service);
        }
        /// <summary>
        /// Creates an empty LinearVRMModel and lets SetModelData fill every stored field except the
        /// networks.
        /// </summary>
        public override CompPinModel ToObject(IPdnaObjectUpdateService service)
        {
            var model = new LinearVRMModel();

            SetModelData(model, service);

            return model;
        }

    }




}
