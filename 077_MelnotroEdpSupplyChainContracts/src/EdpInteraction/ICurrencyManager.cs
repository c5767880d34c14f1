/*
 * Converts an amount between two currencies, with a nullable result, and lists the currency codes
 * available.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.EdpInteraction;

public interface ICurrencyManager
{
  decimal? Convert(decimal sourceAmount, string sourceCurrency, string targetCurrency);
  IEnumerable<string> GetAvailableCurrencies();
}
