using System;
using SchLibGenerationTool.Model;

namespace SchLibGenerationTool.Common.Raters;

/// <summary>
/// Manual has no rater and falls to the exception branch.
/// </summary>
public class PinRaterFactory
{
    /// <summary>
    /// Возвращает стратегию определения расположения выводов по их номерам
    /// </summary>
    /// <param name="pinLayoutStyle">Тип схемы расположения выводов</param>
    /// <param name="pinNumber">Общее количество выводов</param>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public static PinRaterBase Create(PinLayoutStyles pinLayoutStyle, int pinNumber)
    {
        return pinLayoutStyle switch
        {
            PinLayoutStyles.DualInLine => new DualInLinePinRater(pinNumber),
            PinLayoutStyles.Connector => new ConnectorPinRater(pinNumber),
            PinLayoutStyles.ConnectorZigZag => new ConnectorZigZagPinRater(pinNumber),
            PinLayoutStyles.QuadSide => new QuadSidePinRater(pinNumber),
            PinLayoutStyles.SingleInLine => new SingleInLinePinRater(pinNumber),
            _ => throw new ArgumentOutOfRangeException($"PinLayoutStyles does not contain {pinLayoutStyle} implementation")
        };
    }
}
