/*
 * Default provider that forwards to the static RuntimeEnvironment cache.
 */
namespace Melnotro.Foundation
{
    public class ProductModeProvider : IProductModeProvider
    {
        public ProductMode ProductMode => RuntimeEnvironment.ProductMode;
    }
}
