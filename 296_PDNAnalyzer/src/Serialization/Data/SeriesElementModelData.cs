/*
 * Serializable record for a SeriesElementModel holding voltage, resistance, maximum current and an
 * in and an out terminal. The constructor copies a live model into the record, and ToObject builds
 * a new model and converts each terminal record back through the update service.
 */
using System.Runtime.Serialization;
using PDNA.DataModel;

namespace PDNAnalyzer.Serialization.Data
{
    [DataContract]
    class SeriesElementModelData : CompPinModelData
    {
        [DataMember] public double VoltageParameter { get; set; }
        [DataMember] public double ResistanceParameter { get; set; }
        [DataMember] public double MaxCurrentCriteria { get; set; }
        [DataMember] public TerminalModelData InTerminal { get; set; }
        [DataMember] public TerminalModelData OutTerminal { get; set; }

        public SeriesElementModelData(PDNA.DataModel.SeriesElementModel model)
        {
            VoltageParameter = model.VoltageParameter;
            ResistanceParameter = model.ResistanceParameter;
            MaxCurrentCriteria = model.MaxCurrentCriteria;
            InTerminal = TerminalModelData.FromObject(model.InTerminal);
            OutTerminal = TerminalModelData.FromObject(model.OutTerminal);
        }

        /// <summary>
        /// Unlike the power/ground records, this one does not use UpdateModelTerminal. Each
        /// terminal is converted on its own, so a null InTerminal or OutTerminal makes this throw.
        /// </summary>
        public override CompPinModel ToObject(IPdnaObjectUpdateService service)
        {
            return new PDNA.DataModel.SeriesElementModel()
            {
                VoltageParameter = VoltageParameter,
                ResistanceParameter = ResistanceParameter,
                MaxCurrentCriteria = MaxCurrentCriteria,
                InTerminal = this.InTerminal.ToObject(service),
                OutTerminal = this.OutTerminal.ToObject(service),
            };
        }
    }
}
