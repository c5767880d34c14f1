using RT_SupplierManager;
using System;
using System.Collections.Generic;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.SupplyChain.Contracts.EdpInteraction;

namespace Melnotro.Edp.SupplyChain
{
    public class CurrencyManager : ICurrencyManager
    {
        /// <summary>
        /// Returns null when the supplier manager reports NaN for the conversion; equal currency
        /// codes, compared ignoring case, skip conversion and return the amount unchanged.
        /// </summary>
        public decimal? Convert(decimal sourceAmount, string sourceCurrency, string targetCurrency)
        {
            EnsureInitialized();

            if (sourceCurrency.Equals(targetCurrency, StringComparison.OrdinalIgnoreCase))
            {
                return sourceAmount;
            }

            // The amount goes through double for the call, so decimal precision beyond double's
            // can be lost.
            var result = supplierManager.ConvertCurrency(System.Convert.ToDouble(sourceAmount), sourceCurrency, targetCurrency);

            if (double.IsNaN(result))
            {
                return null;
            }

            return System.Convert.ToDecimal(result);
        }

        public IEnumerable<string> GetAvailableCurrencies()
        {
            EnsureInitialized();
            var currencies = new DXP.ADStrings();
            supplierManager.FillCurrencyList(currencies);
            return Extensions.GetEnumerable(currencies.GetCount(), currencies.GetItem);
        }

        /// <summary>
        /// Initialization state is static, so it runs at most once per process for all instances;
        /// the flag is set only after the supplier manager is obtained, so a failure here is retried.
        /// </summary>
        private static void EnsureInitialized()
        {
            lock (initializationLock)
            {
                if (isInitialized)
                {
                    return;
                }

                DXP.GlobalVars.Client.StartServer("IntegratedLibrary");
                supplierManager = EDP.Utils.GetSupplierManager();
                isInitialized = true;
            }
        }

        // ReSharper disable once InconsistentNaming
        private static bool isInitialized;

        private static ISupplierManager supplierManager;

        private static readonly object initializationLock = new object();
    }
}
