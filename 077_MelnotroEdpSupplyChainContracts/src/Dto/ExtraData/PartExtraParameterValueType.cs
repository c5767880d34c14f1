/*
 * Kinds of parameter value, 0 to 7, where Pcn and Reference alias Pcns (4) and ReferenceValue (3).
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

public enum PartExtraParameterValueType
{
  Unknown,

  StringValue,

  AlternativesValue,

  ReferenceValue,

  Pcns,

  ParametricData,
  Number = 6,
  Pcn = Pcns,
  Reference = ReferenceValue,
  DataSheetReferences = 7
}
