using System.Runtime.Serialization;

namespace Melnotro.BOM.ViolationsReport.DataModel
{
    /// <summary>
    /// The primary data structure for HTML report generation.
    /// It is serialized to XML and transformed by the XSL template.
    /// </summary>
    [DataContract(Name = nameof(BomViolationsReport), Namespace = "")]
    public sealed class BomViolationsReport
    {
        /// <summary>
        /// Date and Time come from one DateTime reading, so they always agree. Both use the current
        /// culture's short patterns.
        /// </summary>
        [DataMember(Name = nameof(Date))]
        public string Date { get; set; }

        [DataMember(Name = nameof(Time))]
        public string Time { get; set; }
        
        /// <summary>
        /// Time spent preparing the report data, set just before the data is returned.
        /// </summary>
        [DataMember(Name = nameof(ElapsedTime))]
        public string ElapsedTime { get; set; }

        [DataMember(Name = nameof(Filename))]
        public string Filename { get; set; }

        /// <summary>
        /// The templates folder, so that the template can reference other files kept there.
        /// </summary>
        [DataMember(Name = nameof(ResourcePath))]
        public string ResourcePath { get; set; }

        [DataMember(Name = nameof(Violations))]
        public BomViolations Violations { get; set; }
    }
}
