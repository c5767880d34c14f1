/*
 * Result contracts pairing a Success flag with an Error exception; the covariant generic form adds
 * Data but does not derive from the non-generic one.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto;

public interface IResult
{
  bool Success { get; }
  Exception Error { get; }
}

public interface IResult<out T>
{
  bool Success { get; }
  Exception Error { get; }
  T Data { get; }
}
