/*
 * Declares a contract for reading the process's current product mode.
 */
namespace Melnotro.Foundation
{
    public interface IProductModeProvider
    {
        ProductMode ProductMode { get; }
    }
}
