/*
 * Describes a named pin on a layer at a point. Like LineSection, it has a mutable index (-1 until
 * set) and a negative flag (false until set). The flag chooses between Pin and NegativePin in
 * GetElementType.
 */
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using Newtonsoft.Json;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class PinSection : IPinSection
{
    [JsonConstructor]
    public PinSection(string layerName, string name, Point point)
    {
        LayerName = layerName;
        Name = name;
        Point = point;
    }

    private int index = -1;
    private bool isNegativeLine = false;

    public string LayerName { get; }
    public string Name { get; }
    public IPoint Point { get; }

    public int GetIndex()
    {
        return index;
    }

    public void SetIndex(int i)
    {
        index = i;
    }

    public bool GetIsNegativeLine()
    {
        return isNegativeLine;
    }

    /// <summary>
    /// Returns the value just assigned, matching LineSection.SetIsNegativeLine.
    /// </summary>
    public bool SetIsNegativeLine(bool value)
    {
        return isNegativeLine = value;
    }

    public ElementType GetElementType()
    {
        if (!isNegativeLine)
        {
            return ElementType.Pin;
        }
        else
        {
            return ElementType.NegativePin;
        }
    }
}
