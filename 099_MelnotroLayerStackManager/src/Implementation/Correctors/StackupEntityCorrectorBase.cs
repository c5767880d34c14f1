using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    /// <summary>
    /// Base of the correctors that bring an edited stackup entity back into a valid state.
    /// </summary>
    public abstract class StackupEntityCorrectorBase
    {
        protected StackupEntityCorrectorBase(IStackupDocumentInternal document)
        {
            Document = document;
        }

        protected IStackupDocumentInternal Document { get; }
    }
}
