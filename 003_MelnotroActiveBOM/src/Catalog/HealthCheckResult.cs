/*
 * One health check's outcome: the check's id, its issue level, a tag and message.
 */
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Catalog
{
    public class HealthCheckResult
    {
        public string HealthCheckId { get; set; }
        public IssueLevel HealthCheckLevel { get; set; }
        public string Tag { get; set; }
        public string Message { get; set; }
    }
}
