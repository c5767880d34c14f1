/*
 * Describes one stackup layer: its ids, its position flags, its type, and its material values such
 * as dielectric constant, conductivity and thickness. Compare orders layers by InternalLayerId,
 * and Layers uses it to keep its list sorted.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class Layer
{
    /// <summary>
    /// A LayerId equal to this value is excluded from Layers.RealLayerCount.
    /// </summary>
    public const int NotAssignedLayerId = 255;

    public Layer(int internalLayerId, int layerId, string name, bool isFirst, bool isLast, LayerType layerType, bool isArtWorkPositive, bool unusedPinSuppression, bool unusedViaSuppression, bool isEmbedded, double dielectricConstant, double electricalConductivity, string materialName, double thickness)
    {
        InternalLayerId = internalLayerId;
        LayerId = layerId;
        Name = name;
        IsFirst = isFirst;
        IsLast = isLast;
        LayerType = layerType;
        IsArtWorkPositive = isArtWorkPositive;
        UnusedPinSuppression = unusedPinSuppression;
        UnusedViaSuppression = unusedViaSuppression;
        IsEmbedded = isEmbedded;
        DielectricConstant = dielectricConstant;
        ElectricalConductivity = electricalConductivity;
        MaterialName = materialName;
        Thickness = thickness;
    }

    public int InternalLayerId { get; }
    public int LayerId { get; }
    public string Name { get; }
    public bool IsFirst { get; }
    public bool IsLast { get; }
    public LayerType LayerType { get; }
    public bool IsArtWorkPositive { get; }
    public bool UnusedPinSuppression { get; }
    public bool UnusedViaSuppression { get; }
    public bool IsEmbedded { get; }
    public double DielectricConstant { get; }
    public double ElectricalConductivity { get; }
    public string MaterialName { get; }
    public double Thickness { get; }

    /// <summary>
    /// Nulls sort first, then layers sort by InternalLayerId, not LayerId. Example: ids 3 and 1
    /// compare as 1, so the layer with id 1 comes first.
    /// </summary>
    public static int Compare(Layer x, Layer y)
    {
        if (x == null)
        {
            return y == null ? 0 : -1;
        }

        return y == null ? 1 : x.InternalLayerId.CompareTo(y.InternalLayerId);
    }
}
