/*
 * A numbered part together with an observable collection of its pin mappings.
 */
using System.Collections.ObjectModel;

namespace SimModel.Models.Parts;

public class PartModel
{
    public PartModel(int partNumber)
    {
        PartNumber = partNumber;
    }

    public int PartNumber { get; }

    public ObservableCollection<PinModel> Pins { get; } = new();
}
