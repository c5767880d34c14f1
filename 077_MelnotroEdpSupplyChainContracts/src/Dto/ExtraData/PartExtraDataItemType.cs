namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

public enum PartExtraDataItemType
{
  /// <summary>
  /// Unknown is the implicit 0, so an unset field reads as Unknown.
  /// </summary>
  Unknown,
  Parameter,
  Alternatives,
  ReferenceValue,
  Pcns,
  ParametricData,
}
