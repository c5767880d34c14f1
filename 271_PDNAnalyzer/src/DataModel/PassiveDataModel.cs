/*
 * Models a passive part between a power and a ground terminal, with a resistance and an Enable
 * flag that starts true; it reports DeviceType.Passive.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.DataModel.Interfaces;

namespace PDNAnalyzer.DataModel;

internal class PassiveDataModel : PowerGroundComponentPinDataModel, IPassiveDataModel, IResistanceSource
{
    public PassiveDataModel()
    {
        Enable = true;
    }

    /// <inheritdoc />
    public bool Enable { get; set; }

    /// <inheritdoc />
    public double Resistance { get; set; }

    /// <inheritdoc />
    public override DeviceType DeviceType => DeviceType.Passive;
}
