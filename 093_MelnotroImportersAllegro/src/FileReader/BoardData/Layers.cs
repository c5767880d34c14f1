/*
 * Holds a sorted list of layers together with derived totals. Each constructor that takes layers,
 * and each Add, calls Update, which re-sorts by InternalLayerId and recomputes Thickness and
 * RealLayerCount. The indexer and enumeration therefore follow the sorted order, not the insertion
 * order.
 */
using System.Collections;
using Melnotro.Importers.Allegro.FileReader.Utils;

namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class Layers : IEnumerable<Layer>
{
    /// <summary>
    /// Always sorted by Layer.Compare, because every path that adds layers ends in Update.
    /// </summary>
    private List<Layer> layers;

    public double Thickness { get; private set; }

    public int Count => layers.Count;

    public int RealLayerCount { get; private set; }

    public Layer this[int index] => layers[index];

    public Layers()
    {
        layers = new List<Layer>();
    }

    public Layers(IEnumerable<Layer> layers)
    {
        // The input sequence is copied, so later changes to it are not seen here.
        this.layers = new List<Layer>(layers);
        Update();
    }

    public void Add(Layer layer)
    {
        layers.Add(layer);
        // Re-sorts the whole list on each Add, so the index of an existing layer can shift.
        Update();
    }

    /// <summary>
    /// Linear scan by LayerId that returns the first match in sorted order, or null when none
    /// matches.
    /// </summary>
    public Layer TryGetLayerById(int id)
    {
        for (var i = 0; i < layers.Count; i++)
        {
            var layer = layers[i];
            if (layer.LayerId == id) return layer;
        }

        return null;
    }

    public Layer GetLayerById(int id)
    {
        // Throws InvalidOperationException instead of returning null.
        return TryGetLayerById(id) ?? throw new InvalidOperationException($"Unknown layer id {id}");
    }

    public IEnumerator<Layer> GetEnumerator()
    {
        return layers.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return layers.GetEnumerator();
    }

    /// <summary>
    /// Returns the first flagged layer in sorted order and throws if no layer is flagged.
    /// </summary>
    public Layer GetFirstLayer()
    {
        for (var i = 0; i < layers.Count; i++)
        {
            var layer = layers[i];
            if (layer.IsFirst) return layer;
        }

        throw new InvalidOperationException("No first layer defined");
    }

    public Layer GetLastLayer()
    {
        for (var i = 0; i < layers.Count; i++)
        {
            var layer = layers[i];
            if (layer.IsLast) return layer;
        }

        throw new InvalidOperationException("No last layer defined");
    }

    private void Update()
    {
        layers.Sort(Layer.Compare);
        // Sums every layer, including unassigned ones.
        Thickness = layers.Sum(x => x.Thickness);
        // Example: four layers, one of them with LayerId 255, give Count 4 and RealLayerCount 3.
        RealLayerCount = layers.Count(l => l.LayerId != Layer.NotAssignedLayerId);
    }
}
