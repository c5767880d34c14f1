/*
 * Plain record of a category: an identifier, a display name and a description.
 */
namespace Melnotro.Domain.HealthChecks.Contracts.Common
{
    public class HealthCheckCategory
    {
        public string CategoryId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
