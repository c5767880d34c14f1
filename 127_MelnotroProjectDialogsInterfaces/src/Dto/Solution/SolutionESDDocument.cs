/*
 * ESD document entry of a Solution; adds nothing to SolutionEntity.
 */
namespace Melnotro.ProjectDialogs.Interfaces.Dto.Solution
{
    public class SolutionESDDocument : SolutionEntity
    {
    }
}
