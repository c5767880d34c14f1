/*
 * Empty base type for the snapshots that navigable objects return and later receive.
 */
namespace Melnotro.ConstraintsManager.UI.Services
{
    public abstract class NavigationObject
    {
    }
}
