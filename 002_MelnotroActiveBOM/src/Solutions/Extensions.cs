/*
 * Helpers for the solutions code: casts from the solution and part-choice interfaces to their
 * concrete classes, a mapping that turns non-positive numbers into the type's maximum so they sort
 * last, and a risk-level mapping that treats Best as Acceptable.
 */
namespace Melnotro.ActiveBOM.Solutions;

using Melnotro.ActiveBOM.Catalog;

public static class Extensions {

  internal static PrioritySolution AsObject(this IPrioritySolution solution) {
    // A direct cast, so any other implementation of the interface throws InvalidCastException.
    return (PrioritySolution)solution;
  }

  internal static PriorityPartChoice AsObject(this IPriorityPartChoice partChoice) {
    return (PriorityPartChoice)partChoice;
  }

  internal static int ZeroToMax(this int number) {
    if (number <= 0) {
      // Treat 0 lasts the same as infinite
      return int.MaxValue;
    }

    return number;
  }

  internal static double ZeroToMax(this double number) {
    // Writing the test as a negation also maps NaN to double.MaxValue, which a plain "number <= 0"
    // test would let through.
    if (!(number > 0)) {
      // Treat 0 lasts the same as infinite
      return double.MaxValue;
    }

    return number;
  }

  internal static BomPartChoiceRiskLevel NoBest(this BomPartChoiceRiskLevel riskLevel) {
    return riskLevel == BomPartChoiceRiskLevel.Best ?
      BomPartChoiceRiskLevel.Acceptable :
      riskLevel;
  }
}
