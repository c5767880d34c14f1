/*
 * Non-generic base so that accessors of differing generic types can share one dictionary.
 */
namespace Melnotro.Infrastructure.ObjectPropertyAccession
{
    public abstract class BasePropertyAccessor
    {
    }
}
