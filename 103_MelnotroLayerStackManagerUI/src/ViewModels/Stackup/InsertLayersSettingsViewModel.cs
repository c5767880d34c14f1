/*
 * Holds the user's choices for inserting layers: count, layer type, whether to add a dielectric,
 * and insert position. Each change raises a property notification.
 */
using Melnotro.Infrastructure.Data;

namespace Melnotro.LayerStackManager.UI.ViewModels.Stackup;

public class InsertLayersSettingsViewModel : ObservableObject
{
    private InsertLayerPosition insertPosition;
    /// <summary>
    /// Defaults to 1 and never drops below it, because the setter clamps.
    /// </summary>
    private int layersCount = 1;
    private bool addDielectric = true;
    private InsertLayerTypes layerType = InsertLayerTypes.Signal;

    public int LayersCount
    {
        get => this.layersCount;
        set
        {
            // Zero or negative input is stored as 1. Setting 0 or -3 gives LayersCount 1.
            if (value <= 0)
                value = 1;

            SetAndNotify(ref this.layersCount, value, nameof(LayersCount));
        }
    }

    public bool AddDielectric
    {
        get => this.addDielectric;
        set => SetAndNotify(ref this.addDielectric, value, nameof(AddDielectric));
    }

    public InsertLayerTypes LayerType
    {
        get => this.layerType;
        set => SetAndNotify(ref this.layerType, value, nameof(LayerType));
    }
    public InsertLayerPosition InsertLayerPosition
    {
        get => this.insertPosition;
        set => SetAndNotify(ref this.insertPosition, value, nameof(InsertLayerPosition));
    }
}
