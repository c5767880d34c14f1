/*
 * Builds parameter layer names by adding "_TOP" or "_BOTTOM" to four layer classes, pairs each top
 * name with its bottom name, and maps every such name to its opposite side.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Importers.Allegro.AllegroFile;

public class AllegroParameterLayers
{
    private const string TopLayerSuffix = "_TOP";
    private const string BottomLayerSuffix = "_BOTTOM";

    public const string ComponentValue = "COMPONENT_VALUE";
    public const string DeviceType = "DEVICE_TYPE";
    public const string UserPart = "USER_PART";
    public const string Tolerance = "TOLERANCE";

    public static readonly string[] LayerClasses =
    [
        ComponentValue,
        DeviceType,
        UserPart,
        Tolerance,
    ];

    /// <summary>
    /// Static initializers run in textual order, so LayerClasses must stay above this field, and
    /// this field above MirrorLayerMap.
    /// </summary>
    public static readonly (string Top, string Bottom)[] LayerPairs =
        LayerClasses
            .Select(layerClass => (GetTopLayer(layerClass), GetBottomLayer(layerClass)))
            .ToArray();

    /// <summary>
    /// Each pair is entered both ways, so "TOLERANCE_TOP" maps to "TOLERANCE_BOTTOM" and back.
    /// </summary>
    private static readonly Dictionary<string, string> MirrorLayerMap = LayerPairs
        .SelectMany(pair => new[] { (pair.Top, pair.Bottom), (pair.Bottom, pair.Top) })
        .ToDictionary(pair => pair.Item1, pair => pair.Item2);

    public static bool IsParameterLayer(string layerName)
    {
        return MirrorLayerMap.ContainsKey(layerName);
    }

    public static string GetMirrorLayer(string layerName)
    {
        // Throws KeyNotFoundException for a name that IsParameterLayer rejects.
        return MirrorLayerMap[layerName];
    }

    public static string GetTopLayer(string layerClass)
    {
        return layerClass + TopLayerSuffix;
    }

    public static string GetBottomLayer(string layerClass)
    {
        return layerClass + BottomLayerSuffix;
    }
}
