/*
 * An immutable pair of an amount and a currency code, with the amount stored as a double.
 */
namespace Melnotro.SupplyChain.Views
{
    public struct MoneyValue
    {
        public MoneyValue(double amount, string currencyCode)
        {
            Amount = amount;
            CurrencyCode = currencyCode;
        }

        /// <summary>
        /// The decimal is converted to double and can lose precision past about 15 significant
        /// digits.
        /// </summary>
        public MoneyValue(decimal amount, string currencyCode) : this((double) amount, currencyCode)
        {
        }

        public double Amount { get; }
        public string CurrencyCode { get; }
    }
}
