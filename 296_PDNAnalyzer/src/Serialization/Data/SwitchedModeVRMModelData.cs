/*
 * Serializable records for switched-mode regulators. The abstract base copies the efficiency
 * settings, the fixed current and the four input and output terminals on top of the common VRM
 * values. The plain variant adds nothing, while the sense variant also keeps two sense terminals.
 * Loading goes through layered SetModelData overloads, each of which restores its own fields after
 * calling the one for its parent type.
 */
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract]
    abstract class SwitchedModeVRMModelDataBase : VRMModelData
    {
        [DataMember] public bool EnableEfficiency { get; set; }
        [DataMember] public double EfficiencyParameter { get; set; }
        [DataMember] public double FixedCurrentParameter { get; set; }

        [DataMember] public TerminalModelData InPlusTerminal { get; set; }
        [DataMember] public TerminalModelData InMinusTerminal { get; set; }
        
        [DataMember] public TerminalModelData OutPlusTerminal { get; set; }
        [DataMember] public TerminalModelData OutMinusTerminal { get; set; }

        /// <summary>
        /// The VRMModelData constructor runs first and copies the network names and the shared
        /// electrical limits.
        /// </summary>
        public SwitchedModeVRMModelDataBase(SwitchedModeVRMModelBase model) : base(model)
        {
            EnableEfficiency = model.EnableEfficiency;
            EfficiencyParameter = model.EfficiencyParameter;
            FixedCurrentParameter = model.FixedCurrentParameter;

            InPlusTerminal = TerminalModelData.FromObject(model.InPlusTerminal);
            InMinusTerminal = TerminalModelData.FromObject(model.InMinusTerminal);

            OutPlusTerminal = TerminalModelData.FromObject(model.OutPlusTerminal);
            OutMinusTerminal = TerminalModelData.FromObject(model.OutMinusTerminal);
        }
        
        /// <summary>
        /// Restores the common VRM values through the one-argument base method, then the efficiency
        /// settings and all four terminals. A null terminal record makes the matching ToObject call
        /// throw.
        /// </summary>
        protected void SetModelData(SwitchedModeVRMModelBase model, IPdnaObjectUpdateService service)
        {
            SetModelData((VoltageRegulatorModel)model);

            model.EnableEfficiency = EnableEfficiency;
            model.EfficiencyParameter = EfficiencyParameter;
            model.FixedCurrentParameter = FixedCurrentParameter;

            model.InPlusTerminal = InPlusTerminal.ToObject(service);
            model.InMinusTerminal = InMinusTerminal.ToObject(service);

            model.OutPlusTerminal = OutPlusTerminal.ToObject(service);
            model.OutMinusTerminal = OutMinusTerminal.ToObject(service);
        }
    }

    [DataContract]
    class SwitchedModeVRMModelData : SwitchedModeVRMModelDataBase
    {
        /// <summary>
        /// Adds no fields, so the base constructor does all the copying.
        /// </summary>
        public SwitchedModeVRMModelData(SwitchedModeVRMModel model) : base(model)
        {
        }

        /// <summary>
        /// Builds an empty model and fills it through the inherited SetModelData.
        /// </summary>
        public override CompPinModel ToObject(IPdnaObjectUpdateService service)
        {
            var model = new SwitchedModeVRMModel();

            SetModelData(model, service);

            return model;
        }
    }

    [DataContract]
    class SwitchedModeSenseVRMModelData : SwitchedModeVRMModelDataBase
    {
        [DataMember] public TerminalModelData SensePlusTerminal { get; set; }
        [DataMember] public TerminalModelData SenseMinusTerminal { get; set; }
        
        public SwitchedModeSenseVRMModelData(SwitchedModeSenseVRMModel model) : base(model)
        {
            SensePlusTerminal = TerminalModelData.FromObject(model.SensePlusTerminal);
            SenseMinusTerminal = TerminalModelData.FromObject(model.SenseMinusTerminal);

        }
        /// <summary>
        /// ToObject below passes a SwitchedModeSenseVRMModel, so this overload is chosen over the
        /// inherited one. It delegates to base first, so the power terminals are set before the
        /// sense pair, and a null sense record throws.
        /// </summary>
        protected void SetModelData(SwitchedModeSenseVRMModel model, IPdnaObjectUpdateService service)
        {
            base.SetModelData(model, service);

            model.SensePlusTerminal = SensePlusTerminal.ToObject(service);
            model.SenseMinusTerminal = SenseMinusTerminal.ToObject(service);
        }

        public override CompPinModel ToObject(IPdnaObjectUpdateService service)
        {
            var model = new SwitchedModeSenseVRMModel();

            SetModelData(model, service);

            return model;
        }
    }
}
