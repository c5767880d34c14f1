/*
 * Holds the two unit-system strings, "mil" and "mm", as compile-time constants.
 */
namespace Melnotro.Altimade.Contracts
{
    public class DefaultUnitSystems
    {
        public const string Mils = "mil";
        public const string MMs = "mm";
    }
}
