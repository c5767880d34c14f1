/*
 * Holds the settings a PrioritySolutionsFactory reads at construction and on each GetSolutions
 * call, which steer component quantities, limits, pricing, currency, supplier preference, risk
 * filtering and how data age is measured.
 */
using System;
using System.Collections.Generic;
using Melnotro.BOM.Schema;
using Melnotro.BOM.SupplyChain;

namespace Melnotro.ActiveBOM.Solutions
{
   internal sealed class PrioritySolutionsFactoryOptions
   {
      public IBomSchema Schema { get; set; }

      public int SolutionsPerItem { get; set; }

      public int SuppliersPerSolution { get; set; }

      public int ProductionQuantity { get; set; }

      public bool AutoSupplierQuantity { get; set; }

      public string Currency { get; set; }

      /// <summary>
      /// Called with an amount, source currency and target currency; a NaN result means the amount
      /// could not be converted.
      /// </summary>
      public Func<double, string, string, double> ConvertCurrency { get; set; }

      public IEnumerable<PartSourceSelection> PartSources { get; set; }

      public IEnumerable<string> FavoriteSuppliers { get; set; }

      public bool UseFavoriteSuppliersOrder { get; set; }

      public bool FilterOutRiskySolutions { get; set; }

      public bool CheckOutdatedSolutionData { get; set; }

      /// <summary>
      /// When Exist reports a value, ages are counted in days back from this date.
      /// </summary>
      public DateTime DocumentDate { get; set; } 
   }
}
