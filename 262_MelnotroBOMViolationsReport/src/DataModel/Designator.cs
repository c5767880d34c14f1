/*
 * One designator of a grouped issue, serialized into the report XML for the XSL template.
 */
using System.Runtime.Serialization;

namespace Melnotro.BOM.ViolationsReport.DataModel
{
    [DataContract(Name = nameof(Designator), Namespace = "")]
    public class Designator
    {
        [DataMember(Name = nameof(Name))]
        public string Name { get; set; }

        /// <summary>
        /// Cross-probes only this designator.
        /// </summary>
        [DataMember(Name = nameof(CpCommand))]
        public CrossProbeCommand CpCommand { get; set; }
    }
}
