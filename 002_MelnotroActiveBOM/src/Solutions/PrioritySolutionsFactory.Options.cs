using System;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM.Schema;

namespace Melnotro.ActiveBOM.Solutions
{
   internal sealed partial class PrioritySolutionsFactory
   {
      /// <summary>
      /// The factory for a schema, with the options of the schema's manager at this moment.
      /// </summary>
      public static PrioritySolutionsFactory ForSchema(IBomSchema schema)
      {
         var options = schema.Manager.AsActiveBom().Options;
         return WithOptions(new PrioritySolutionsFactoryOptions
         {
            Schema = schema,
            SolutionsPerItem = options.SolutionsPerItem,
            SuppliersPerSolution = options.SuppliersPerSolution,
            ProductionQuantity = options.ProductionQuantity,
            AutoSupplierQuantity = options.AutoSupplierQuantity,
            Currency = options.Currency,
            PartSources = options.FavoriteSuppliers.PartSources,
            FavoriteSuppliers = options.FavoriteSuppliers.Suppliers,
            UseFavoriteSuppliersOrder = options.FavoriteSuppliers.UseSupplierOrder,
            FilterOutRiskySolutions = options.FilterOutRiskySolutions,
            CheckOutdatedSolutionData = options.CheckOutdatedSolutionData,
            DocumentDate = options.DocumentDate
         });
      }

      /// <summary>
      /// The part choice's place among the preferred suppliers and part sources: 0 for all when
      /// there are no preferences, -1 (left out) for a part source turned off, the place of its
      /// supplier (by name) or part source (by GUID), else after all of them.
      /// </summary>
      private int GetPriorityIndex(IActiveBomPartChoice partChoice)
      {
         if (!usePartSourcePreferences)
         {
            return 0;
         }

         if (!string.IsNullOrEmpty(partChoice.ProviderGuid) && disabledPartSource.Contains(partChoice.ProviderGuid))
         {
            return -1;
         }

         int index = favoriteSuppliers.FindIndex(entry => entry.SupplierName != null
            ? string.Equals(entry.SupplierName, partChoice.Supplier, StringComparison.OrdinalIgnoreCase)
            : string.Equals(entry.PartSourceGuid, partChoice.ProviderGuid, StringComparison.OrdinalIgnoreCase));
         return index >= 0 ? index : favoriteSuppliers.Count;
      }
   }
}
