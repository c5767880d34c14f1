namespace Melnotro.Requirements.Contracts.Models
{
    /// <summary>
    /// Mapping between an A365 project and a Valispace block.
    /// </summary>
    public class RequirementBlockMappingModel
    {
        /// <summary>
        /// The A365 Project Id.
        /// </summary>
        public string A365ProjectId { get; set; }
        /// <summary>
        /// The A365 Project Name.
        /// </summary>
        public string A365ProjectName { get; set; }
        /// <summary>
        /// The Valispace block Id.
        /// </summary>
        public string ValispaceBlockId { get; set; }
        /// <summary>
        /// The Valispace block Name.
        /// </summary>
        public string ValispaceBlockName { get; set; }
    }
}
