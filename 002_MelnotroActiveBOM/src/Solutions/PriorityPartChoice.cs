/*
 * Wraps a catalog part choice and adds the values that solution building works out for it. Pinned,
 * Priority and Currency read and write through to the wrapped choice, so setting them changes that
 * shared object. AvailableQuantity and SupplierPackaging are read-only views of it. The remaining
 * properties are stored only here.
 */
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM.Catalog;

namespace Melnotro.ActiveBOM.Solutions;

internal sealed class PriorityPartChoice: IPriorityPartChoice {

  /// <summary>
  /// The wrapped choice that every pass-through property reads and writes.
  /// </summary>
  private readonly IActiveBomPartChoice partChoice;

  public PriorityPartChoice(IActiveBomPartChoice partChoice) {
    this.partChoice = partChoice;
  }

  public IActiveBomPartChoice PartChoice => partChoice;

  public bool Pinned {
    get => PartChoice.Pinned;
    set => PartChoice.Pinned = value;
  }

  public uint Priority {
    get => PartChoice.Priority;
    set => PartChoice.Priority = value;
  }

  /// <summary>
  /// Stored only on this wrapper. The comparers read RiskLevel, OrderPrice, OrderQuantity and
  /// SupplierIndex to rank choices.
  /// </summary>
  public BomPartChoiceRiskLevel RiskLevel { get; set; }

  public bool UseInBom { get; set; }

  public int TotalQuantity { get; set; }

  public int OrderQuantity { get; set; }

  public int AvailableQuantity => PartChoice.AvailableQuantity;

  public int QuantityPerBoard { get; set; }

  public double UnitPrice { get; set; }

  public double OrderPrice { get; set; }
  public double PricePerBoard { get; set; }
  public string Currency {
    get => PartChoice.Currency;
    set => PartChoice.Currency = value;
  }

  public int SupplierIndex { get; set; }

  public string SupplierPackaging => partChoice.SupplierPackaging;
}
