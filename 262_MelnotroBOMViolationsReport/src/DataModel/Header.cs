/*
 * A severity heading for the report, pairing display text with its level.
 */
using System.Runtime.Serialization;

namespace Melnotro.BOM.ViolationsReport.DataModel
{
    [DataContract(Name = nameof(Header), Namespace = "")]
    public sealed class Header
    {
        [DataMember(Name = nameof(Name))]
        public string Name { get; set; }

        /// <summary>
        /// Matched against issue levels.
        /// </summary>
        [DataMember(Name = nameof(Level))]
        public IssueLevel Level { get; set; }
    }
}
