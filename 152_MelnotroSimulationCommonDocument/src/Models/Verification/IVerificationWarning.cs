namespace Melnotro.Simulation.Common.DocumentViews.Models.Verification
{
    /// <summary>
    /// A warning of the verification step: the schematic it was found on and its messages.
    /// </summary>
    public interface IVerificationWarning
    {
        SCHInterfaces.ISchDocument SchDocument { get; }

        Messenger.Messages Messages { get; }

        int Count { get; }
    }
}
