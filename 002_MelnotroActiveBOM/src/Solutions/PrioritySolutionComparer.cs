/*
 * Provides one shared comparer, built lazily on first use, that sorts priority solutions best
 * first. Ties are broken in stages: used before unused, higher rank first, a solution with
 * priority part choices before one without, and then by each solution's first part choice. When
 * both part choice lists are empty, the solutions' first part choices with manufacturer data are
 * compared instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;

namespace Melnotro.ActiveBOM.Solutions
{
   public static class PrioritySolutionComparer
   {
      public static IComparer<IPrioritySolution> Default => defaultComparer.Value;

      private static readonly Lazy<IComparer<IPrioritySolution>> defaultComparer = new Lazy<IComparer<IPrioritySolution>>(GetDefaultComparer);

      private static IComparer<IPrioritySolution> GetDefaultComparer()
      {
         return Comparer<IPrioritySolution>.Create((IPrioritySolution x, IPrioritySolution y) =>
         {
            // prefer a used solution above an unused one
            if (!x.Solution.NotUsed && y.Solution.NotUsed)
            {
               return -1;
            }

            if (x.Solution.NotUsed && !y.Solution.NotUsed)
            {
               return 1;
            }

            // prefer better ranked solution
            int valueToReturn;
            // A positive explicit Rank takes precedence over the vault rank, and a missing vault
            // rank counts as 0.
            int xRank = x.Solution.Rank > 0 ? (int)x.Solution.Rank : x.Solution.VaultRank ?? 0;
            int yRank = y.Solution.Rank > 0 ? (int)y.Solution.Rank : y.Solution.VaultRank ?? 0;
            // Subtracting x from y puts the higher rank first: with ranks 3 for x and 5 for y, the
            // result is 2 and y sorts ahead.
            valueToReturn = yRank - xRank;
            if (valueToReturn != 0)
            {
               return valueToReturn;
            }

            // prefer the solution with supplier with the best part
            valueToReturn = y.PartChoices.Any().ToInt() - x.PartChoices.Any().ToInt();
            if (valueToReturn != 0)
            {
               return valueToReturn;
            }

            // order by part choice for same cases
            IPriorityPartChoice xBestPartChoice = x.PartChoices.FirstOrDefault();
            IPriorityPartChoice yBestPartChoice = y.PartChoices.FirstOrDefault();
            if (xBestPartChoice == null && yBestPartChoice == null)
            {
               var xFirstPartChoice = x.Solution.FirstPartChoiceWithManufacturerData;
               var yFirstPartChoice = y.Solution.FirstPartChoiceWithManufacturerData;

               return BomPartChoiceComparer.Default.Compare(xFirstPartChoice, yFirstPartChoice);
            }

            // This is a reference check on the two first entries; the same instance ends the
            // comparison as equal.
            if (xBestPartChoice == yBestPartChoice)
            {
               return 0;
            }

            if (xBestPartChoice == null)
            {
               return -1;
            }

            if (yBestPartChoice == null)
            {
               return 1;
            }

            // The DefaultNoBest comparer is the same one SortPartChoices uses to order part
            // choices within a solution.
            return PriorityPartChoiceComparer.DefaultNoBest.Compare(xBestPartChoice, yBestPartChoice);
         });
      }
   }
}
