using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Comparison.Interfaces
{
    /// <summary>
    /// Describe pattern for comparison operation
    /// </summary>
    public enum ComparisonPattern
    {
        /// <summary>
        /// Display names are the labels shown for each pattern. NotEqual is the default pattern of
        /// IComparator.Compare.
        /// </summary>
        [Display(Name = "Not Equal To")]
        NotEqual,
        [Display(Name = "More Than")]
        MoreThan,
        [Display(Name = "Less Than")]
        LessThan,
        [Display(Name = "Not Found")]
        NotFound,

        // The kinds that the views of part 039 name and no kind above stands for.
        FullDifference
    }
}
