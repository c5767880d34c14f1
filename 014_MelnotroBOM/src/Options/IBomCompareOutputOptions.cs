/*
 * Whether a comparison's output shows added and removed parameters.
 */
namespace Melnotro.BOM.Options
{
    public interface IBomCompareOutputOptions
    {
        bool ShowAddedParameters { get; set; }
        bool ShowRemovedParameters { get; set; }
    }
}
