using Melnotro.Designer.InteractiveProperties.Common;

namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// A data object whose lengths can be shown in a measurement system chosen from outside.
    /// </summary>
    public interface IMeasurementSystemProvider
    {
        void ActualizeMeasurementSystem(MeasurementSystem measurementSystem);
    }
}
