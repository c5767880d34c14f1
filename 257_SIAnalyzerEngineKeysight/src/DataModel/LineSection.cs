/*
 * Pairs a single-line model with its result and adds two mutable values: an index that starts at
 * -1 and a negative-line flag that starts at false. The flag alone decides whether GetElementType
 * returns MicrostripLine or NegativeMicrostripLine.
 */
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using Newtonsoft.Json;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class LineSection : ILineSection
{
    [JsonConstructor]
    public LineSection(LineSectionModel lineSectionModel, LineSectionResult lineSectionResult)
    {
        LineSectionModel = lineSectionModel;
        LineSectionResult = lineSectionResult;
    }

    private int index = -1;
    private bool isNegativeLine = false;

    public ILineSectionModel LineSectionModel { get; }
    public ILineSectionResult LineSectionResult { get; }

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
    /// The assignment expression is returned, so callers get back the flag value they just set.
    /// </summary>
    public bool SetIsNegativeLine(bool value)
    {
        return isNegativeLine = value;
    }

    /// <summary>
    /// The answer depends on the flag's current value, so set the flag before reading the type.
    /// </summary>
    public ElementType GetElementType()
    {
        if (!isNegativeLine)
        {
            return ElementType.MicrostripLine;
        }
        else
        {
            return ElementType.NegativeMicrostripLine;
        }
    }
}
