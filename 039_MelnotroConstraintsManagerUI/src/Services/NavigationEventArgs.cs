/*
 * Common empty base type for the navigation event argument classes.
 */
using System;

namespace Melnotro.ConstraintsManager.UI.Services
{
    public abstract class NavigationEventArgs: EventArgs
    {
    }
}
