/*
 * Pairs an ActiveBOM solution with its ordered part choices and a UseInBom flag that the factory
 * sets after sorting. Equality and hash code depend only on the wrapped solution, so two instances
 * over the same solution count as equal even when their part choices or flags differ.
 */
using System;
using System.Collections.Generic;
using Melnotro.ActiveBOM.Catalog;

namespace Melnotro.ActiveBOM.Solutions
{
   internal sealed class PrioritySolution : IPrioritySolution, IEquatable<IPrioritySolution>
   {
      public PrioritySolution(IActiveBomSolution solution, IEnumerable<IPriorityPartChoice> partChoices)
      {
         Solution = solution;
         PartChoices = partChoices;
      }

      public IActiveBomSolution Solution { get; }

      public IEnumerable<IPriorityPartChoice> PartChoices { get; }

      public bool UseInBom { get; set; }

      public bool Equals(IPrioritySolution other)
      {
         // A null argument, or one with a null Solution, compares the solution against null.
         return ((object)Solution).Equals(other?.Solution);
      }

      public override bool Equals(object other)
      {
         // Compares the wrapped solution with the argument's solution.
         return Equals(other as IPrioritySolution);
      }

      public override int GetHashCode()
      {
         return ((object)Solution).GetHashCode();
      }
   }
}
