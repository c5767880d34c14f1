/*
 * Describes one verification item of a requirement: its ID, name, status and last run ID.
 */
namespace Melnotro.Requirements.Contracts.Models
{
    public class RequirementVerificationItemModel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public VerificationStatus Status { get; set; }

        public string LastItemRunId { get; set; }

        /// <summary>
        /// Returns a new instance with the same four values, so setting properties on the copy
        /// leaves this one unchanged.
        /// </summary>
        public RequirementVerificationItemModel Clone()
        {
            return new RequirementVerificationItemModel()
            {
                Id = this.Id,
                Name = this.Name,
                Status = Status,
                LastItemRunId = this.LastItemRunId,
            };
        }
    }
}
