/*
 * AP203 has value 0, so ConfigurationModel.StepType defaults to it.
 */
namespace SelsaRix.ConfigurationStore.Enums
{
    public enum StepType
    {
        AP203,
        AP214
    }
}
