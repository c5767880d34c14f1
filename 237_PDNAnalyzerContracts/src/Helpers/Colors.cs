/*
 * Layer colors as fixed #RRGGBB hex strings, in a Light set and a Dark set with one constant per
 * layer group. Because these are const, their values are compiled into each caller, so changing
 * one means rebuilding every caller.
 */
namespace PDNAnalyzer.Contracts.Helpers;

public static class Colors
{
    #region Constants

    #region LayerColors
    public const string LightDefaultLayerColor =        "#DBD8C5";

    /// <summary>
    /// Overlay and solder mask share one value, and the Dark set repeats this pairing.
    /// </summary>
    public const string LightOverlayLayerColor =        "#8DBD8A";
    public const string LightSolderMaskLayerColor =     "#8DBD8A";
    /// <summary>
    /// Surface finish holds the same value in both sets.
    /// </summary>
    public const string LightSurfaceFinishLayerColor =  "#888888";

    public const string LightElectricLayerColor =       "#D4B383";

    /// <summary>
    /// Isolation and prepreg repeat the Light default value, while core has its own value.
    /// </summary>
    public const string LightIsolationLayerColor =      "#DBD8C5";
    public const string LightPrepregLayerColor =        "#DBD8C5";
    public const string LightCoreLayerColor =           "#A8A696";
    /// <summary>
    /// Adhesive, plating, stiffener, misc and marking hold the same values in both sets.
    /// </summary>
    public const string LightAdhesiveLayerColor =       "#847E7E";

    public const string LightPlatingLayerColor =        "#AB7948";

    public const string LightStiffenerLayerColor =      "#BF9C7B";
    public const string LightMiscLayerColor =           "#BBBBBB";
    public const string LightMarkingLayerColor =        "#AABBBB";

    /// <summary>
    /// #807C69
    /// </summary>
    public const string DarkDefaultLayerColor =         "#807C69";

    /// <summary>
    /// "#276738"
    /// </summary>
    public const string DarkOverlayLayerColor =         "#276738";
    /// <summary>
    /// "#276738"
    /// </summary>
    public const string DarkSolderMaskLayerColor =      "#276738";
    public const string DarkSurfaceFinishLayerColor =   "#888888";

    /// <summary>
    /// "#C97E4D"
    /// </summary>
    public const string DarkElectricLayerColor =        "#C97E4D";

    /// <summary>
    /// "#807C69"  - DarkDefaultLayerColor
    /// </summary>
    public const string DarkIsolationLayerColor =       "#807C69";
    /// <summary>
    /// Prepreg matches the Dark default, as isolation does, while core has its own value.
    /// </summary>
    public const string DarkPrepregLayerColor =         "#807C69";
    public const string DarkCoreLayerColor =            "#5A5648";
    public const string DarkAdhesiveLayerColor =        "#847E7E";

    /// <summary>
    /// "#AB7948"
    /// </summary>
    public const string DarkPlatingLayerColor =         "#AB7948";

    /// <summary>
    /// "#BF9C7B"
    /// </summary>
    public const string DarkStiffenerLayerColor =       "#BF9C7B";
    /// <summary>
    /// "#BBBBBB"
    /// </summary>
    public const string DarkMiscLayerColor =            "#BBBBBB";
    /// <summary>
    /// "#AABBBB"
    /// </summary>
    public const string DarkMarkingLayerColor =         "#AABBBB";


    #endregion

    #endregion

}
