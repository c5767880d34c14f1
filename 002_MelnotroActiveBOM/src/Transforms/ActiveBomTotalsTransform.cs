namespace Melnotro.ActiveBOM.Transforms;

using Melnotro.BOM;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Transforms;

/// <summary>
/// Extends base <see cref="TotalsTransform"/> by excluding alternate components from the totals.
/// </summary>
internal sealed class ActiveBomTotalsTransform: TotalsTransform {
  public static IBomSchemaTransform Default => new ActiveBomTotalsTransform();

  public ActiveBomTotalsTransform() {
    // Alternates are dropped before counting, so a part and its alternate never add to the same
    // total.
    IncludeComponentsFilter = c => !c.IsAlternate();
    // Each component stands as its own alternate set, so no grouping of alternates happens here.
    AlternateComponentsGetter = c => c;
    QuantityGetter = c => c.Quantity;
  }

}
