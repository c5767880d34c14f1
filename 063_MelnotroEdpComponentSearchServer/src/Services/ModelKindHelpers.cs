/*
 * Extension methods that translate a `ModelKind` into either a display label or a search-index
 * content type. Both switch over the same five kinds and throw `ArgumentOutOfRangeException` for
 * any other value, so a new kind needs a case in each.
 */
using System;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services
{
    internal static class ModelKindHelpers
    {
        public static string GetReadableName(this ModelKind kind)
        {
            switch (kind)
            {
                case ModelKind.Footprints:
                    return "Footprints";
                case ModelKind.Symbols:
                    return "Symbols";
                case ModelKind.Simulations:
                    return "Simulations";
                case ModelKind.HarnessWirings:
                    return "Harness Wirings";
                case ModelKind.HarnessLayouts:
                    return "Harness Layouts";
                default:
                    throw new ArgumentOutOfRangeException(nameof(kind));
            }
        }

        /// <summary>
        /// Returns singular names that differ from the display labels, e.g. `Simulations` maps to
        /// "Simulation Model" rather than "Simulations".
        /// </summary>
        public static string GetSearchIndexContentType(this ModelKind kind)
        {
            switch (kind)
            {
                case ModelKind.Footprints:
                    return "Footprint";
                case ModelKind.Symbols:
                    return "Symbol";
                case ModelKind.Simulations:
                    return "Simulation Model";
                case ModelKind.HarnessWirings:
                    return "Harness Wiring";
                case ModelKind.HarnessLayouts:
                    return "Harness Layout";
                default:
                    throw new ArgumentOutOfRangeException(nameof(kind));
            }
        }
    }
}
