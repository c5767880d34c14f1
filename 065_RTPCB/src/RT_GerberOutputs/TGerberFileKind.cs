/*
 * Lists the kinds of Gerber and drill file that the settings interfaces use to key drill plot
 * flags, mirror flags and file names.
 */
namespace RT_GerberOutputs
{
    /// <summary>
    /// The 21 members take values 0 to 20 by position, with gfkUndefined as 0, the default. Unlike
    /// the other enums here, this one has no First and Last constants.
    /// </summary>
    public enum TGerberFileKind
    {
        gfkUndefined,
        gfkCopper,
        gfkSoldermask,
        gfkKeepOut,
        gfkPasteMask,
        gfkMechanical,
        gfkDrillDrawing,
        gfkDrillGuide,
        gfkProfile,
        gfkNPTH,
        gfkPTH,
        gfkBlindViaHoles,
        gfkOverlay,
        gfkPadMaster,
        gfkBackdrills,
        gfkMicroVias,
        /// <summary>
        /// These last entries use other naming patterns, but their values still follow position.
        /// Inserting any member before them shifts their values too.
        /// </summary>
        gk_OTHER,
        gk_COMPONENT_LAYER,
        eFileKind_KAT3_Plated_Drill,
        eFileKind_KAT3_NPlated_Drill,
        eFileKind_KAT3_Fab_Drill
    }
}
