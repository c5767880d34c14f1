/*
 * Value types of extra-data parameters, 0 to 5, where Int aliases Integer (3).
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

public enum PartExtraDataParameterDataType
{
  Unknown,
  String,
  Float,
  Integer,
  DateTime,
  Int = Integer,
  Boolean = 5,
}
