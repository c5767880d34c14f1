/*
 * Types of task property fields, given explicit numbers so that each value stays fixed, with
 * Unsupported as zero and the default.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public enum PropertyType
    {
        Unsupported = 0,
        Text = 1,
        Number = 2,
        Document = 3,
        User = 4,
        Select = 5,
        Project = 6,
        Status = 7,
        DateTime = 8,
        Multiselect = 9,
        MultiselectCheckbox = 10,
        IssueLink = 11,
        Radio = 12
    }
}
