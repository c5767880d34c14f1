/*
 * Product identity constants: an id string and the name CoDesigner.
 */
namespace Melnotro.Designer.Mechatronic.Contracts.Analitycs;

public static class ProductInfo
{
    public const string ProductId = "YOUR_PRODUCT_ID";
    public const string ProductName = "CoDesigner";
}
