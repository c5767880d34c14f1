/*
 * Electrical net set values, mostly strings: topology, impedance bounds, total length and delay
 * bounds, via count, stub and via stub lengths, routing layers, back drill oversize, and minus and
 * plus tolerance.
 */
namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IElectricalNetsConstraintSetEntity : IConstraintSetEntity
{
    string Topology();
    string MinImpedance();
    string MaxImpedance();

    string MinTotalLength();
    string MaxTotalLength();

    string MinTotalDelay();
    string MaxTotalDelay();
    /// <summary>
    /// One of three members here that return a bool rather than a string; the others are
    /// UseTopLayer and UseBotLayer.
    /// </summary>
    bool UseLengthDelayUnits();

    string MaxViaCount();

    string MaxStubLength();
    string RoutingLayers();
    string MaxViaStubLength();
    string BackDrillOverSize();

    string MinusTolerance();
    string PlusTolerance();

    bool UseTopLayer();
    bool UseBotLayer();
}
