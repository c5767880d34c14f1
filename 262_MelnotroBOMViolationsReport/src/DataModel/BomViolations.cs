/*
 * Holds the report's violation section, with the fixed severity headers and grouped issues,
 * serialized for the XSL template.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melnotro.BOM.ViolationsReport.DataModel
{
    [DataContract(Name = nameof(BomViolations), Namespace = "")]
    public sealed class BomViolations
    {
        [DataMember(Name = nameof(Headers))]
        public List<Header> Headers { get; set; }

        /// <summary>
        /// Added in the generator's sorted group order.
        /// </summary>
        [DataMember(Name = nameof(Issues))]
        public List<ViolationsIssue> Issues { get; set; }
    }
}
