using System.Collections.Generic;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
    /// <summary>
    /// The view modes the BOM document shows, each with its own visible columns.
    /// </summary>
    public static class BomViewModes
    {
        public static IReadOnlyList<ActiveBomViewMode> All { get; } =
            new[] { ActiveBomViewMode.Base, ActiveBomViewMode.Flat, ActiveBomViewMode.Variants };
    }
}
