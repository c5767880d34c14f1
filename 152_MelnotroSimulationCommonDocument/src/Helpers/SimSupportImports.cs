/*
 * Lazily gets the "SIM" server module and the objects derived from it, and caches them in static
 * fields. The other three properties all go through SimServerModule. A null result is not stored,
 * so the next access tries the lookup again. For example, if the server cannot start, every access
 * retries the lookup and the start.
 */
using Rt_AdvSim;
using RT_IntegratedLibrary;


namespace Melnotro.Simulation.Common.DocumentViews.Helpers;

internal class SimSupportImports
{
  private static ISimSupportServerModule simServerModule;
  private static ISimProfileManager simProfileManager;
  private static ISimModelCache simModelCacheManager;
  private static IModelEditor4 modelEditor;

  public static ISimSupportServerModule SimServerModule => (SimSupportImports.simServerModule ?? (SimSupportImports.simServerModule = SimSupportImports.GetOrCreateSimSupportServerModule()));

  public static ISimProfileManager SimProfileManager => SimSupportImports.simProfileManager ?? (SimSupportImports.simProfileManager = SimSupportImports.SimServerModule?.GetSimProfileManager());

  public static ISimModelCache SimModelCacheManager => SimSupportImports.simModelCacheManager ?? (SimSupportImports.simModelCacheManager = SimSupportImports.SimServerModule?.GetSimModelCacheManager());

  public static IModelEditor4 ModelEditor => (SimSupportImports.modelEditor ?? (SimSupportImports.modelEditor = SimSupportImports.SimServerModule as IModelEditor4));

  private static ISimSupportServerModule GetOrCreateSimSupportServerModule()
  {
    ISimSupportServerModule supportServerModule = SimSupportImports.GetSimSupportServerModule();
    // The server is started only when the first lookup finds no module. If StartServer returns
    // false, null is returned.
    if (supportServerModule == null && DXP.GlobalVars.Client.StartServer("SIM"))
      supportServerModule = SimSupportImports.GetSimSupportServerModule();
    return supportServerModule;
  }

  private static ISimSupportServerModule GetSimSupportServerModule() => DXP.GlobalVars.Client.GetServerModuleByName("SIM") as ISimSupportServerModule;
}
