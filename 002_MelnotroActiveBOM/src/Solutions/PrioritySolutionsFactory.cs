/*
 * Builds, caches and ranks priority solutions for a catalog item using one options object fixed at
 * construction. GetSolutions sums the item's component quantity from the schema and wraps each
 * item solution in a PrioritySolution. That solution's part choices are scored for risk, priced
 * for the production quantity and converted to the document currency. The part choices and then
 * the solutions are ordered, and UseInBom is cleared beyond the per-solution and per-item limits.
 * Results are cached per item and variant for the factory's lifetime, so later calls on the same
 * factory return the stored list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;
using Melnotro.BOM.SupplyChain;

namespace Melnotro.ActiveBOM.Solutions
{
   internal sealed partial class PrioritySolutionsFactory
   {
      /// <summary>
      /// Each entry holds either a favorite supplier name or an enabled part source GUID; the
      /// constructor leaves the other one null.
      /// </summary>
      private class PriorityEntry
      {
         public string SupplierName { get; }

         public string PartSourceGuid { get; }

         public PriorityEntry(string supplierName, string partSourceGuid)
         {
            PartSourceGuid = partSourceGuid;
            SupplierName = supplierName;
         }
      }

      /// <summary>
      /// Part choice data older than this many days, as measured by GetPartChoiceAge, raises risk
      /// to Medium.
      /// </summary>
      private const int PartChoiceOutdateAgeDays = 30;

      /// <summary>
      /// The key is the item and variant pair, and a null variant is a key of its own.
      /// </summary>
      private readonly Dictionary<Tuple<IActiveBomCatalogItem, string>, IEnumerable<IPrioritySolution>> solutionsCache =
         new Dictionary<Tuple<IActiveBomCatalogItem, string>, IEnumerable<IPrioritySolution>>();

      private readonly PrioritySolutionsFactoryOptions options;

      private readonly List<PriorityEntry> favoriteSuppliers;

      /// <summary>
      /// GUIDs of part sources switched off in the options, matched without regard to case.
      /// </summary>
      private readonly HashSet<string> disabledPartSource;

      private readonly bool usePartSourcePreferences;

      private PrioritySolutionsFactory(PrioritySolutionsFactoryOptions options)
      {
         this.options = options;
         favoriteSuppliers = new List<PriorityEntry>();
         disabledPartSource = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

         bool noPreferences = options.FavoriteSuppliers.NullOrNothing() && options.PartSources.NullOrNothing();
         usePartSourcePreferences = !noPreferences;

         if (!options.FavoriteSuppliers.NullOrNothing())
         {
            IEnumerable<PriorityEntry> suppliers = options.FavoriteSuppliers.Select(name => new PriorityEntry(supplierName: name, partSourceGuid: null));
            favoriteSuppliers.AddRange(suppliers);
         }

         // Goes from lowest to highest priority index, so each insert lands at its index minus
         // one, clamped to the list bounds. Disabled sources are only recorded, never inserted.
         if (!options.PartSources.NullOrNothing())
         foreach (var partSourcePreference in options.PartSources.OrderBy(item => item.PriorityIndex))
         {
            if (!partSourcePreference.Enabled)
            {
               disabledPartSource.Add(partSourcePreference.PartSource.Guid);
               continue;
            }

            PriorityEntry priorityEntry = new PriorityEntry(supplierName: null, partSourceGuid: partSourcePreference.PartSource.Guid);

            // Worked example: with favorites [A, B], a source with PriorityIndex 1 goes to
            // position 0, giving [S1, A, B]. A source with PriorityIndex 5 is clamped to Count 3
            // and appended, giving [S1, A, B, S5]. An index of 0 or less lands at the front.
            int insertPosition = Math.Min(favoriteSuppliers.Count, Math.Max(0, partSourcePreference.PriorityIndex - 1));
            favoriteSuppliers.Insert(insertPosition, priorityEntry);
         }
      }

      public static PrioritySolutionsFactory WithOptions(PrioritySolutionsFactoryOptions options)
      {
         var factory = new PrioritySolutionsFactory(options);

         return factory;
      }

      public IEnumerable<IPrioritySolution> GetSolutions(IActiveBomCatalogItem catalogItem, string variant = null)
      {
         // A null item yields an empty sequence and is not cached.
         if (catalogItem == null)
         {
            return Enumerable.Empty<IPrioritySolution>();
         }

         IEnumerable<IPrioritySolution> solutions;
         Tuple<IActiveBomCatalogItem, string> key = Tuple.Create(catalogItem, variant);
         if (!solutionsCache.TryGetValue(key, out solutions))
         {
            // The quantity and the sorting are computed only on a cache miss.
            int componentQuantity = GetComponentQuantity(catalogItem, variant);
            solutions = SortSolutions(catalogItem.Solutions.Select(s => GetSolution(s, componentQuantity)));
            solutionsCache.Add(key, solutions);
         }

         return solutions;
      }

      public IBomSchema Schema => options.Schema;

      private Func<double, string, string, double> ConvertCurrency => options.ConvertCurrency;

      private int GetComponentQuantity(IActiveBomCatalogItem catalogItem, string variant)
      {
         IEnumerable<IBomComponent> components = Schema.Components.Where(c => c.CatalogItem == catalogItem);

         // An empty variant counts the same as null and uses each component's plain Quantity.
         if (!string.IsNullOrEmpty(variant))
         {
            return components.Sum(c => c.QuantityForVariant[variant]);
         }

         return components.Sum(c => c.Quantity);
      }

      // order use by priority [used solutions, better ranked solutions, solutions with supplier with best part, no part choice]
      private IEnumerable<IPrioritySolution> SortSolutions(IEnumerable<IPrioritySolution> solutions)
      {
         List<IPrioritySolution> solutionsList = solutions.ToList();
         solutionsList.Sort(PrioritySolutionComparer.Default);

         int numberOfUsedSolutions = 0;
         foreach (IPrioritySolution solution in solutionsList)
         {
            // Short-circuiting means the counter advances only for used solutions. Because the
            // comparer puts used solutions first, the first SolutionsPerItem of them keep
            // UseInBom. With a limit of 2 and three used solutions, the third is switched off.
            solution.AsObject().UseInBom = !solution.Solution.NotUsed && ++numberOfUsedSolutions <= options.SolutionsPerItem;
            if (!solution.UseInBom)
            {
               // A solution left out of the BOM takes all of its part choices out with it.
               foreach (IPriorityPartChoice partChoice in solution.PartChoices)
               {
                  partChoice.AsObject().UseInBom = false;
               }
            }
         }

         return solutionsList;
      }

      private IPrioritySolution GetSolution(IActiveBomSolution solution, int componentQuantity)
      {
         return new PrioritySolution(solution, GetSolutionPartChoices(solution, componentQuantity));
      }

      private IEnumerable<IPriorityPartChoice> GetSolutionPartChoices(IActiveBomSolution solution, int componentQuantity)
      {
         // The whole part choice list is passed in so that ages can be measured against sibling
         // part choices. Part choices with a negative SupplierIndex are dropped.
         IEnumerable<IPriorityPartChoice> priorityPartChoices = solution.PartChoices.Select(partChoice => GetSolutionPartChoice(partChoice, componentQuantity, solution.PartChoices)).Where(p => p.SupplierIndex >= 0);

         // With filtering on, Medium-risk part choices are removed unless they are pinned.
         IEnumerable<IPriorityPartChoice> filteredPriorityPartChoices = options.FilterOutRiskySolutions ? priorityPartChoices.Where(p => p.RiskLevel != BomPartChoiceRiskLevel.Medium || p.Pinned) : priorityPartChoices;

         return SortPartChoices(filteredPriorityPartChoices);
      }

      private IPriorityPartChoice GetSolutionPartChoice(IActiveBomPartChoice partChoice, int componentQuantity, IEnumerable<IActiveBomPartChoice> partChoices)
      {
         // Total quantity is the per-board count times the boards produced; for example, 4 per
         // board times 250 boards gives 1000.
         int totalQuantity = componentQuantity * options.ProductionQuantity;
         int dataAgeInDays = GetPartChoiceAge(partChoice, partChoices);

         // Risk is High for a lost part. It is Medium when there is no stock, no price break, or
         // data older than 30 days, and Low otherwise. Pricing below can still raise it to Medium.
         PriorityPartChoice priorityPartChoice = new PriorityPartChoice(partChoice)
         {
            // assume that it's risky if the lifecycle is not active
            RiskLevel = partChoice.Lost ? BomPartChoiceRiskLevel.High : 
            partChoice.AvailableQuantity <= 0 || partChoice.PriceBreak.Count == 0 || dataAgeInDays > PartChoiceOutdateAgeDays ? BomPartChoiceRiskLevel.Medium : BomPartChoiceRiskLevel.Low,
            UseInBom = true,
            TotalQuantity = totalQuantity,
            QuantityPerBoard = componentQuantity,
            SupplierIndex = GetPriorityIndex(partChoice)
         };

         // Pricing runs only for a positive total; an order price of about zero afterwards marks
         // the part choice Medium.
         if (totalQuantity > 0)
         {
            CalculatePartChoicePriceAndQuantity(priorityPartChoice);
            if (priorityPartChoice.OrderPrice.AlmostEquals(0))
            {
               priorityPartChoice.RiskLevel = BomPartChoiceRiskLevel.Medium;
            }
         }

         return priorityPartChoice;
      }

      private int GetPartChoiceAge(IActiveBomPartChoice partChoice, IEnumerable<IActiveBomPartChoice> partChoices)
      {
         // A part choice with no known age counts as 0 days old.
         var age = partChoice.AgeInDays() ?? 0;


         // With this option set, the raw age is used. Otherwise the age is measured from the
         // document date, or relative to the freshest sibling.
         if (options.CheckOutdatedSolutionData)
         {
            return age;
         }

         if (options.DocumentDate.Exist())
         {
            age = GetPartChoiceAgeFromDocumentDateInDays(partChoice);
         }
         else
         {
            // Ages are made relative to the freshest sibling: ages 40, 10 and 35 become 30, 0 and
            // 25. None of them then exceeds 30, so none is marked Medium for age.
            var minAge = partChoices != null ? partChoices.Min(p => p.AgeInDays() ?? 0) : 0;
            age -= minAge;
         }

         return age;
      }

      private int GetPartChoiceAgeFromDocumentDateInDays(IActiveBomPartChoice partChoice)
      {
         // With no update timestamp, age from the document date is 0.
         if (!partChoice.LastUpdatedAt.HasValue)
         {
            return 0;
         }

         // Only whole calendar days count, since both dates have their time of day removed.
         return (options.DocumentDate.Date - partChoice.LastUpdatedAt.Value.Date).Days;
      }

      private IEnumerable<IPriorityPartChoice> SortPartChoices(IEnumerable<IPriorityPartChoice> partChoices)
      {
         List<IPriorityPartChoice> sortedPartChoices = partChoices.ToList();

         // sort the part choices and pick the best part choice for the first
         sortedPartChoices.Sort(PriorityPartChoiceComparer.DefaultNoBest);
         // The best part choice is picked from the DefaultNoBest order, before any supplier
         // reordering. It keeps its NoRisk level even if the next sort moves it.
         SetBestPartChoice(sortedPartChoices);

         // sort them by the priority if configured
         if (options.UseFavoriteSuppliersOrder)
         {
            sortedPartChoices.Sort(PriorityPartChoiceComparer.SupplierIndex);
         }

         List<IPriorityPartChoice> nonPinnedPartChoices = new List<IPriorityPartChoice>(sortedPartChoices.Where(p => !p.Pinned));
         List<IPriorityPartChoice> pinnedPartChoices = new List<IPriorityPartChoice>(sortedPartChoices.Where(p => p.Pinned));
         pinnedPartChoices.Sort(PriorityPartChoiceComparer.Priority);

         List<IPriorityPartChoice> orderedPartChoices = new List<IPriorityPartChoice>();
         // Each slot from 1 to Count is filled by a pinned part choice whose Priority equals that
         // slot, or else by the next non-pinned one, which is given that slot as its Priority. For
         // pinned P at priority 2 and non-pinned A and B, the result is A=1, P, B=3. Once the
         // non-pinned choices run out, the remaining pinned ones fill the rest in Priority order.
         for (uint i = 1; i <= sortedPartChoices.Count; ++i)
         {
            IPriorityPartChoice nextPinnedPartChoice = pinnedPartChoices.FirstOrDefault();
            if (nextPinnedPartChoice != null && (nextPinnedPartChoice.Priority == i || nonPinnedPartChoices.Nothing()))
            {
               pinnedPartChoices.RemoveAt(0);

               orderedPartChoices.Add(nextPinnedPartChoice);
            }
            else
            {
               IPriorityPartChoice nextNonPinnedPartChoice = nonPinnedPartChoices.First();
               nonPinnedPartChoices.RemoveAt(0);

               nextNonPinnedPartChoice.Priority = i;
               orderedPartChoices.Add(nextNonPinnedPartChoice);
            }
         }

         // mark part choices to not include in bom
         foreach (IPriorityPartChoice priorityPartChoice in orderedPartChoices)
         {
            // Part choices whose priority is above SuppliersPerSolution stay in the list but are
            // kept out of the BOM.
            if (priorityPartChoice.Priority <= options.SuppliersPerSolution)
            {
               continue;
            }
            priorityPartChoice.AsObject().UseInBom = false;
         }
         return orderedPartChoices;
      }

      private void SetBestPartChoice(List<IPriorityPartChoice> sortedPartChoices)
      {
         int bestPartChoiceIndex = FindBestPartChoiceIndex(sortedPartChoices);
         if (bestPartChoiceIndex == -1)
         {
            return;
         }

         IPriorityPartChoice partChoice = sortedPartChoices[bestPartChoiceIndex];
         // The chosen part choice is marked NoRisk and moved to the front.
         partChoice.AsObject().RiskLevel = BomPartChoiceRiskLevel.NoRisk;

         // move the best part choice to the first
         if (bestPartChoiceIndex > 0)
         {
            sortedPartChoices.RemoveAt(bestPartChoiceIndex);
            sortedPartChoices.Insert(0, partChoice);
         }
      }

      private int FindBestPartChoiceIndex(List<IPriorityPartChoice> sortedPartChoices)
      {
         // The first part choice in the current order with Low risk and stock covering its order
         // quantity; -1 when none qualifies.
         return sortedPartChoices.FindIndex(p => p.RiskLevel == BomPartChoiceRiskLevel.Low && p.AvailableQuantity >= p.OrderQuantity);
      }

      private void CalculatePartChoicePriceAndQuantity(IPriorityPartChoice partChoice)
      {
         string documentCurrency = options.Currency;

         int quantity;
         double unitPrice;
         if (options.AutoSupplierQuantity)
         {
            CalculatePriceAndQuantity_Auto(partChoice.PartChoice, partChoice.TotalQuantity, out unitPrice, out quantity);
         }
         else
         {
            CalculatePriceAndQuantity(partChoice.PartChoice, partChoice.TotalQuantity, out unitPrice, out quantity);
         }

         // When no usable price is found, the order quantity and prices are left as they are.
         if (double.IsNaN(unitPrice) || unitPrice <= 0)
         {
            return;
         }

         // Conversion happens only when both currencies are known and differ ignoring case. If the
         // rate cannot be found, prices stay in the part choice's own currency.
         if (!string.IsNullOrWhiteSpace(documentCurrency) && !string.IsNullOrWhiteSpace(partChoice.Currency)
            && !documentCurrency.Equals(partChoice.Currency, StringComparison.OrdinalIgnoreCase))
         {
            double exchangeRate = GetCurrencyExchangeRate(partChoice.Currency, documentCurrency);
            if (!double.IsNaN(exchangeRate))
            {
               unitPrice *= exchangeRate;
               partChoice.AsObject().Currency = documentCurrency;
               foreach (var priceBreak in partChoice.PartChoice.PriceBreak)
               {
                  // The underlying part choice's price breaks are rescaled in place, so they hold
                  // document-currency prices afterwards.
                  priceBreak.UnitPrice *= exchangeRate;
               }
            }
         }

         partChoice.AsObject().OrderQuantity = quantity;
         partChoice.AsObject().UnitPrice = unitPrice;
         // For example, 1000 at 0.12 gives an order price of 120, and 4 per board gives 0.48 per
         // board.
         partChoice.AsObject().OrderPrice = unitPrice * quantity;
         partChoice.AsObject().PricePerBoard = unitPrice * partChoice.QuantityPerBoard;
      }

      private void CalculatePriceAndQuantity(IActiveBomPartChoice partChoice, int totalQuantity, out double unitPrice, out int quantity)
      {
         // This takes the last break in list order whose quantity the total reaches. With breaks
         // 1, 100 and 1000 and a total of 250, that is the 100 tier, and exactly 250 are ordered.
         // A total below every break yields NaN and 0.
         IBomPriceBreak priceBreak = partChoice.PriceBreak.LastOrDefault(p => p.Quantity <= totalQuantity);
         if (priceBreak != null)
         {
            unitPrice = priceBreak.UnitPrice;
            quantity = totalQuantity;
         }
         else
         {
            unitPrice = double.NaN;
            quantity = 0;
         }
      }

      private void CalculatePriceAndQuantity_Auto(IActiveBomPartChoice partChoice, int totalQuantity, out double unitPrice, out int quantity)
      {
         unitPrice = double.NaN;
         quantity = 0;

         var priceBreaks = partChoice.PriceBreak;
         var availableQuantity = partChoice.AvailableQuantity;
         bool isInStock = availableQuantity >= totalQuantity;

         // Trace with breaks (1, 1.00), (100, 0.50) and (1000, 0.10), a total of 250, and enough
         // stock. Step 0 picks 250 at 1.00. Step 1 picks 250 at 0.50, then finds that 1000 at 0.10
         // (100) costs less than 250 at 0.50 (125) and switches to it. Step 2 stops because 1000
         // exceeds 250.
         for (int i = 0; i < priceBreaks.Count; ++i)
         {
            // Once a quantity is chosen, the loop stops at a tier above the need, or when the part
            // is in stock but the stock cannot cover the chosen quantity.
            if (quantity > 0 && ((priceBreaks[i].Quantity > totalQuantity) || (isInStock && availableQuantity < quantity)))
            {
               break;
            }

            // Below the first tier, the order is rounded up to that tier's minimum: breaks
            // starting at 10 with a total of 5 order 10.
            quantity = quantity == 0 && priceBreaks[i].Quantity > totalQuantity ? priceBreaks[i].Quantity : totalQuantity;
            unitPrice = priceBreaks[i].UnitPrice;

            if ((i + 1 >= priceBreaks.Count) || !(priceBreaks[i].Quantity < totalQuantity) || !(priceBreaks[i + 1].Quantity > totalQuantity))
            {
               continue;
            }

            int biggerPriceBreakQuantity = priceBreaks[i + 1].Quantity;
            double biggerPriceBreakUnitPrice = priceBreaks[i + 1].UnitPrice;

            // When the need is in stock, a larger tier is ignored if the stock cannot supply it.
            if (isInStock && biggerPriceBreakQuantity > availableQuantity)
            {
               continue;
            }

            if (quantity * unitPrice > biggerPriceBreakQuantity * biggerPriceBreakUnitPrice)
            {
               quantity = biggerPriceBreakQuantity;
               unitPrice = biggerPriceBreakUnitPrice;
            }
         }
      }

      private double GetCurrencyExchangeRate(string fromCurrency, string toCurrency)
      {
         // Converting one unit of currency yields the exchange rate itself; NaN signals that no
         // rate is available.
         double exchangeRate = 1;
         if (!TryConvertCurrency(ref exchangeRate, fromCurrency, toCurrency))
         {
            return double.NaN;
         }

         return exchangeRate;
      }

      private bool TryConvertCurrency(ref double amount, string fromCurrency, string toCurrency)
      {
         // Without a conversion delegate, no rate is available and prices keep their own currency.
         if (ConvertCurrency == null)
         {
            return false;
         }

         double convertedAmount = ConvertCurrency(amount, fromCurrency, toCurrency);
         if (double.IsNaN(convertedAmount))
         {
            return false;
         }

         amount = convertedAmount;
         return true;
      }
   }
}
