/*
 * Exposes favourite-supplier options through the RT_BOM2 interface, turning the supplier list into
 * a single string separated by '|' characters.
 */
namespace Melnotro.ActiveBOM.Proxy
{
    internal sealed class ProxyActiveBomFavoriteSuppliersOption : RT_BOM2.IActiveBomFavoriteSuppliersOption
    {
        private readonly Options.IFavoriteSuppliersOption option;

        public ProxyActiveBomFavoriteSuppliersOption(Options.IFavoriteSuppliersOption option)
        {
            this.option = option;
        }

        public string GetSuppliers()
        {
            return string.Join('|'.ToString(), option.Suppliers);
        }

        public void SetSuppliers(string value)
        {
            // Empty entries are dropped, so "A||B|" becomes A and B. A null value throws
            // NullReferenceException.
            option.Suppliers = value.Split(new[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
        }

        public bool GetUseSupplierOrder()
        {
            return option.UseSupplierOrder;
        }

        public void SetUseSupplierOrder(bool value)
        {
            option.UseSupplierOrder = value;
        }
    }
}
