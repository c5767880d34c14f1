/*
 * Hands out a schematic violations checker through one method.
 */
namespace Melnotro.Sch.Core.Validation;
public interface IProjectValidatorProvider
{
    ISchViolationsChecker GetChecker();
}
