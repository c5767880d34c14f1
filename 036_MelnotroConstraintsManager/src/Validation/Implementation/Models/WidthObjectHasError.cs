/*
 * Tells which width value has an error: None is 0, and Minimum to Maximum are 1 to 3.
 */
namespace Melnotro.ConstraintsManager.Validation.Implementation.Models
{
    public enum WidthObjectHasError
    {
        None                = 0,
        Minimum             = 1,
        Preffered           = 2,
        Maximum             = 3
    }
}
