using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.Services.ConflictResolutions
{
    /// <summary>
    /// Resolves the conflicts a logical document holds.
    /// </summary>
    public interface IConflictResolutionService
    {
        void Resolve(LogicalDocument document);
    }
}
