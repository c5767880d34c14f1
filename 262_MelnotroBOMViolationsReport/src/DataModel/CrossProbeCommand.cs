using System.Runtime.Serialization;

namespace Melnotro.BOM.ViolationsReport.DataModel
{
    /// <summary>
    /// A cross-probe command, split into its command name and its parameter string.
    /// </summary>
    [DataContract(Name = nameof(CrossProbeCommand), Namespace = "")]
    public sealed class CrossProbeCommand
    {
        /// <summary>
        /// The same command name is used for every instance. Parameters holds Filename and
        /// Designators in quoted list form.
        /// </summary>
        [DataMember(Name = nameof(CommandName))]
        public string CommandName { get; set; }

        [DataMember(Name = nameof(Parameters))]
        public string Parameters { get; set; }
    }
}
