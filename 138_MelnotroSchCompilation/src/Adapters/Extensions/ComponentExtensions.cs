/*
 * Classifies a component by taking the designator prefix that ConnectionUtils.GetDesignatorPrefix
 * derives from its physical designator and checking it, ignoring case, against a list of prefixes
 * the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Utils;

namespace Melnotro.Sch.Compilation.Adapters.Extensions;

public static class ComponentExtensions
{
    public static bool IsSourceOrDestinationComponent(this RT_Workspace.IComponent component, IEnumerable<string> sourceOrDestinationComponentPossibleDesignatorPrefixes)
    {
        var designatorPrefix = ConnectionUtils.GetDesignatorPrefix(component.DM_PhysicalDesignator(), 0);

        return sourceOrDestinationComponentPossibleDesignatorPrefixes.Contains(designatorPrefix, StringComparer.OrdinalIgnoreCase);
    }

    public static bool IsDiscreteComponent(this RT_Workspace.IComponent component, IEnumerable<string> discreteComponentPossibleDesignatorPrefixes)
    {
        // A part with fewer than two pins is rejected before its designator is read, so a one-pin
        // part is never discrete, even when its prefix is listed.
        if (component.DM_PinCount() < 2)
            return false;

        var designatorPrefix = ConnectionUtils.GetDesignatorPrefix(component.DM_PhysicalDesignator(), 0);

        return discreteComponentPossibleDesignatorPrefixes.Contains(designatorPrefix, StringComparer.OrdinalIgnoreCase);
    }
}
