using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Editors
{
    /// <summary>
    /// The calculator the document's services hand out. It calculates as the transmission line
    /// calculator does, within the transaction that changed the lines.
    /// </summary>
    public class BackgroundTransmissionLineCalculator : TransmissionLineCalculator, IBackgroundTransmissionLineCalculator
    {
        public BackgroundTransmissionLineCalculator(IStackupDocumentInternal document)
            : base(document)
        {
        }
    }
}
