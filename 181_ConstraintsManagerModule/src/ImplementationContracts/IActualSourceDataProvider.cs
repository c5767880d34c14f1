using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.Module.ImplementationContracts
{
    /// <summary>
    /// What the source board holds now (read again, not cached): its pad/via templates, layer
    /// stacks and impedance profiles, which the synchronizer compares with the document's.
    /// </summary>
    public interface IActualSourceDataProvider
    {
        IReadOnlyList<IPadViaTemplateData> GetAvailableTemplates();

        IReadOnlyList<ILayerStackData> GetAvailableLayerStacks();

        IReadOnlyList<IImpedanceProfileData> GetAvailableImpedanceProfile();
    }
}
