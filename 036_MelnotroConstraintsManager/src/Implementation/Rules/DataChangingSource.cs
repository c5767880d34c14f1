/*
 * Two change sources: Internal is 0 and External is 1.
 */
namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public enum DataChangingSource
    {
        Internal,
        External
    }
}
