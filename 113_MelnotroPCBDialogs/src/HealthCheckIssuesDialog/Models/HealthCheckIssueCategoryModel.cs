/*
 * Immutable pair holding a health-check category's display name and its issue count, both set only
 * by the constructor.
 */
namespace Melnotro.PCB.Dialogs.HealthCheckIssuesDialog.Models
{
    public class HealthCheckIssueCategoryModel
    {
        public HealthCheckIssueCategoryModel(string name, int count)
        {
            Name = name;
            Count = count;
        }

        public string Name { get; }
        public int Count { get; }
    }
}
