namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The transmission line calculator that the document's services hand out.
/// </summary>
public interface IBackgroundTransmissionLineCalculator : ITransmissionLineCalculator
{
}
