/*
 * Exposes the global primitive parameters manager. It is fetched from the entry point's global
 * variables on the first call and shared by every later call, with the Lazy created in thread-safe
 * mode.
 */
using System;
using Datalib;
using Melnotro.Pcb.DataModel.Wrappers;
using PrimitiveParameterTypes;

namespace Melnotro.Pcb.DataModel.Common;

public static class PrimitiveParameters
{
  private static readonly Lazy<IPrimitiveParametersManager> PrimitiveParametersLazy = new(() => EntryPoint.Instance.GetGlobalVariables().GetPrimitiveParametersManager(), true);

  /// <summary>
  /// Getter for the PrimitiveParametersManager for global access
  /// </summary>
  /// <returns></returns>
  public static IPrimitiveParametersManager PrimitiveParametersManager()
  {
    return PrimitiveParametersLazy.Value;
  }
}
