/*
 * Declares transmission-line editing: queries on whether a line can be used for signal or for
 * signal plating, a checked update of line data, and retrieval of a line's data as a concrete
 * TransmissionLineData.
 */
namespace Melnotro.LayerStackManager.Services;

public interface ITransmissionLineEditor : IStackupEntityEditor
{
    #region Transmission line editing

    bool CanUseForSignal(TransmissionLineId transmissionLineId);

    bool CanUseForSignalPlating(TransmissionLineId transmissionLineId);

    bool CanUpdateTransmissionLine(ITransmissionLineData transmissionLineData);

    void UpdateTransmissionLine(ITransmissionLineData transmissionLineData);

    TransmissionLineData GetTransmissionLineData(TransmissionLineId transmissionLineId);

    #endregion Transmission line editing
}
