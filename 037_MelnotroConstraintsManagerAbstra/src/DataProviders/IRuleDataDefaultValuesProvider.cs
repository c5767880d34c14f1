/*
 * Contract with one method that sets values on the passed rule data.
 */
namespace Melnotro.ConstraintsManager.Abstractions.DataProviders
{
    public interface IRuleDataDefaultValuesProvider
    {
        void SetValues(IRuleData ruleData);
    }
}
