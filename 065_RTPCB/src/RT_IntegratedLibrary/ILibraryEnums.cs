namespace RT_IntegratedLibrary;

public enum TLibraryType : int
{
   eLibIntegrated = 0,
   eLibSource     = 1,
   eLibDatafile   = 2,
   eLibDatabase   = 3,
   /// <summary>
   /// eLibNone sits between real kinds at 4, so a range check from First to Last does not exclude
   /// it.
   /// </summary>
   eLibNone       = 4,
   eLibQuery      = 5,
   eLibMelnotro     = 6,
   eLibDesignItems= 7,
   eLibVault      = 8,
   eLibSimLib     = 9,
   eLibSimMdl     = 10,
   eLibSimCkt     = 11,
   eLibSimCir     = 12,
   eLibSourceSchematicLibrary = 13,
   ltPCB3DLibrary = 14,
   // The names another version of the host gives the kinds above.
   ltIntegrated = eLibIntegrated,
   ltSourced = eLibSource,
   ltDatafile = eLibDatafile,
   ltDatabase = eLibDatabase,
   ltSimulation = eLibSimLib,
   ltMixedSim = eLibSimMdl,
   ltMixedSim24 = eLibSimCkt,
   ltMixedSimNetlist = eLibSimCir,
   eLibraryType_PCBLibrary = eLibSource,
   eLibraryType_PSpiceLib = eLibSimLib,
   eLibraryType_Simulation = eLibSimMdl,
   eLibraryType_SPICESubCircuitModel = eLibSimCkt,
   eLibraryType_XSpiceLib = eLibSimCir,
};

/// <summary>
/// Values run 0 to 3 with no gaps.
/// </summary>
public enum TModelEditContext : int
{
   eModelEditContext_Schematic = 0,
   eModelEditContext_Library   = 1,
   eModelEditContext_MelnotroLibrary = 2,
   eModelEditContext_DesignItemManager = 3,
   eProject = 4
};

/// <summary>
/// First and Last bound the declared TLibraryType values, 0 through 14, so a loop from First to
/// Last visits each one once. Last must move if a value is added after ltPCB3DLibrary.
/// </summary>
public static class TLibraryTypeConsts
{
   public const TLibraryType First = TLibraryType.eLibIntegrated;
   public const TLibraryType Last = TLibraryType.ltPCB3DLibrary;
}

public static class TModelEditContextConsts
{
   public const TModelEditContext First = TModelEditContext.eModelEditContext_Schematic;
   public const TModelEditContext Last = TModelEditContext.eProject;
}
