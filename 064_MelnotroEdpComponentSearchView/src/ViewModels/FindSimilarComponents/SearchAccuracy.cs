/*
 * Match levels for a find-similar filter, numbered explicitly from Any (0) to Different (3).
 */
namespace Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;

public enum SearchAccuracy
{
    Any = 0,
    Same = 1,
    Similar = 2,
    Different = 3
}
