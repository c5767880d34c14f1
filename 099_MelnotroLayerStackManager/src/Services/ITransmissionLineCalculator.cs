namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// Computes the impedance of the document's transmission lines and tells which lines a signal
/// layer can use.
/// </summary>
public interface ITransmissionLineCalculator
{
    bool CanUseForSignal(TransmissionLineId transmissionLineId);

    bool CanUseForSignalPlating(TransmissionLineId transmissionLineId);

    void Recalculate(TransmissionLineId transmissionLineId);

    void PostProcessDataChanges(IStackupDataTransactionContext transactionContext);
}
