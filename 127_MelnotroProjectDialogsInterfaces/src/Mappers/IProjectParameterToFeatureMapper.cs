/*
 * Exposes the simple sync parameter and checks whether a parameter array contains it.
 */
namespace Melnotro.ProjectDialogs.Interfaces.Mappers;

public interface IProjectParameterToFeatureMapper
{
    Dto.ManagedProjectParameter SimpleSyncParameter { get; }
    bool HasSimpleSyncParameter(Dto.ManagedProjectParameter[] parameters);
}
