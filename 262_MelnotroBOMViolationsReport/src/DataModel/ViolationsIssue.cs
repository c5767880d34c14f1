/*
 * One violation group of issues sharing level and description, serialized for the XSL template.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melnotro.BOM.ViolationsReport.DataModel
{
    [DataContract(Name = nameof(ViolationsIssue), Namespace = "")]
    public class ViolationsIssue
    {
        [DataMember(Name = nameof(Name))]
        public string Name { get; set; }

        [DataMember(Name = nameof(Level))]
        public IssueLevel Level { get; set; }
        
        /// <summary>
        /// Distinct, non-blank designators in natural string order, each with its own command.
        /// </summary>
        [DataMember(Name = nameof(Designators))]
        public List<Designator> Designators { get; set; }

        /// <summary>
        /// Probes all designators together.
        /// </summary>
        [DataMember(Name = nameof(CpCommand))]
        public CrossProbeCommand CpCommand { get; set; }
    }
}
