/*
 * Read-only view of one transmission line's settings and results: enabled and differential state,
 * calculation mode and error text, top and bottom reference layer ids, trace geometry, coating
 * geometry and electric parameters. Most measurements are nullable, so a missing value is null
 * rather than zero.
 */
namespace Melnotro.LayerStackManager
{
    using System;

    using Melnotro.Data.Dimensional;
    using Melnotro.ImpedanceCalculator;

    public interface ITransmissionLineData
    {
        TransmissionLineId Id { get; }

        bool IsEnabled { get; }

        bool IsDifferential { get; }

        bool HasPlating { get; }

        bool UseSolderMask { get; }

        TLCalculationMode CalcMode { get; }

        string CalculationError { get; }

        Guid? TopRefLayerId { get; }

        Guid? BottomRefLayerId { get; }

        LengthValue? TraceWidth { get; }

        DimensionlessValue? EtchFactor { get; }

        LengthValue? TraceGap { get; }

        TLElectricParameters ElectricParameters { get; }

        RelativePercentValue? ImpedanceError { get; }

        string TLTypeName { get; }

        bool IsCoated { get; }

        Guid? CoatedLayerId { get; }

        LengthValue? CoatedHeight1 { get; }

        LengthValue? CoatedHeight2 { get; }

        LengthValue? ClearanceToPlane { get; }

        bool IsCoplanar { get; }
    }
}
