/*
 * The internal constructor limits direct subclasses to this assembly.
 */
namespace Melnotro.Infrastructure.Validators
{
    public abstract class BaseValidator
    {
        internal BaseValidator()
        {
        }
    }
}
