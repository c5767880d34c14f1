namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

public enum PartExtraDataParameterPaidLevel
{
  /// <summary>
  /// Unknown is 0 and so the value of an unset field.
  /// </summary>
  Unknown,
  Basic,
  Paid,
  // The levels under the names the BOM repository (022) reads them by.
  Enterprise,
  Free = Basic,
  Premium = Paid,
  Purchased = Paid,
  Demo = 4
}
