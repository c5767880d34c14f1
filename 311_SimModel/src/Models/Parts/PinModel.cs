/*
 * Maps one schematic pin to one model pin and holds the names each side can choose from; every
 * change to either pin runs PinChanged.
 */
using Melnotro.Controls.Wpf;

namespace SimModel.Models.Parts;

public class PinModel : NotifyPropertyChangedBase
{
    /// <summary>
    /// Defaults to an empty action so the setters can invoke it safely, including the assignments
    /// in the constructor before any handler is attached.
    /// </summary>
    public Action PinChanged { get; set; } = () => { };

    public PinModel(string schPin, string modelPin)
    {
        SchPin = schPin;
        ModelPin = modelPin;
        
        AvailableSchPinNames = new ObservableCollectionEx<string>();
        AvailableModelPinNames = new ObservableCollectionEx<string>();
    }

    private string schPin;
    public string SchPin
    {
        get => schPin;
        set => SetAndRun(ref schPin, value, PinChanged);
    }

    private string modelPin;
    public string ModelPin
    {
        get => modelPin;
        set => SetAndRun(ref modelPin, value, PinChanged);
    }

    public ObservableCollectionEx<string> AvailableSchPinNames { get; }

    public ObservableCollectionEx<string> AvailableModelPinNames { get; }
}
