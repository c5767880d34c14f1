/*
 * Ranks wrapped part choices. Default orders by risk level, then by price, order quantity, stock,
 * supplier position and supplier part number. DefaultNoBest does the same but ranks Best and
 * Acceptable equally. SupplierIndex groups choices by risk (with Best and Acceptable equal), then
 * by SupplierIndex, and breaks ties with Default. Each comparer is built once, on first access,
 * through Lazy.
 */
namespace Melnotro.ActiveBOM.Solutions;

using Melnotro.BOM.Catalog;
using System;
using System.Collections.Generic;

/// <summary>
/// Comparer for priority part choice indices as they appear in accordance of BOM options.
/// </summary>
public static class PriorityPartChoiceComparer {
  private static readonly Lazy<IComparer<IPriorityPartChoice>> defaultComparer = new Lazy<IComparer<IPriorityPartChoice>>(GetDefaultComparer);
  private static readonly Lazy<IComparer<IPriorityPartChoice>> defaultNoBestComparer = new Lazy<IComparer<IPriorityPartChoice>>(GetDefaultNoBestComparer);
  public static IComparer<IPriorityPartChoice> Default { get => defaultComparer.Value; }
  public static IComparer<IPriorityPartChoice> DefaultNoBest { get => defaultNoBestComparer.Value; }
  /// <summary>
  /// Building the SupplierIndex comparer does not build Default, but its ties call Default.Compare,
  /// which creates Default on first use.
  /// </summary>
  private static readonly Lazy<IComparer<IPriorityPartChoice>> priorityComparer = new Lazy<IComparer<IPriorityPartChoice>>(GetPriorityComparer);
  public static IComparer<IPriorityPartChoice> Priority { get => priorityComparer.Value; }
  private static readonly Lazy<IComparer<IPriorityPartChoice>> supplierIndexComparer = new Lazy<IComparer<IPriorityPartChoice>>(GetSupplierIndexComparer);
  public static IComparer<IPriorityPartChoice> SupplierIndex { get => supplierIndexComparer.Value; }

  private static IComparer<IPriorityPartChoice> GetDefaultComparer() => Comparer<IPriorityPartChoice>.Create((x, y) => {
    // Lower enum values sort first.
    var result = (int)x.RiskLevel - (int)y.RiskLevel;
    if (result != 0) {
      return result;
    }

    return ComparePartChoices(x, y);
  });


  private static IComparer<IPriorityPartChoice> GetDefaultNoBestComparer() => Comparer<IPriorityPartChoice>.Create((x, y) => {
    // NoBest turns Best into Acceptable, so a Best choice and an Acceptable choice tie here and
    // are ranked by price and the later keys.
    var result = (int)x.RiskLevel.NoBest() - (int)y.RiskLevel.NoBest();
    if (result != 0) {
      return result;
    }

    return ComparePartChoices(x, y);
  });

  /// <summary>
  /// Compares the two Priority values by subtracting them.
  /// </summary>
  private static IComparer<IPriorityPartChoice> GetPriorityComparer() => Comparer<IPriorityPartChoice>.Create((x, y) => (int)(x.Priority - y.Priority));

  private static IComparer<IPriorityPartChoice> GetSupplierIndexComparer() => Comparer<IPriorityPartChoice>.Create((x, y) => {
    var result = (int)x.RiskLevel.NoBest() - (int)y.RiskLevel.NoBest();
    if (result != 0) {
      return result;
    }

    result = x.SupplierIndex - y.SupplierIndex;
    if (result != 0) {
      return result;
    }

    return Default.Compare(x, y);
  });

  private static int ComparePartChoices(IPriorityPartChoice x, IPriorityPartChoice y) {
    // An unpriced (0) order sorts after any priced one. For example, prices 0 and 5 become
    // double.MaxValue and 5, the sign is +1, and the 5 choice comes first.
    var result = Math.Sign(x.OrderPrice.ZeroToMax() - y.OrderPrice.ZeroToMax());

    if (result != 0) {
      return result;
    }

    // After ZeroToMax both values are at least 1, so this subtraction cannot overflow. A zero
    // quantity sorts last.
    result = x.OrderQuantity.ZeroToMax() - y.OrderQuantity.ZeroToMax();

    if (result != 0) {
      return result;
    }

    // The operands are reversed, so the choice with more stock sorts first.
    result = y.AvailableQuantity - x.AvailableQuantity;

    if (result != 0) {
      return result;
    }

    // A missing PartChoice counts as position -1.
    result = (x.PartChoice?.SupplierPosition ?? -1) - (y.PartChoice?.SupplierPosition ?? -1);

    if (result != 0) {
      return result;
    }

    // This is the final ordinal tie-break. string.Compare sorts a null part number before any
    // non-null one.
    result = string.Compare(
      ((IBomPartChoice)x.PartChoice)?.SupplierPartNo,
      ((IBomPartChoice)y.PartChoice)?.SupplierPartNo,
      StringComparison.Ordinal);

    return result;
  }
}
