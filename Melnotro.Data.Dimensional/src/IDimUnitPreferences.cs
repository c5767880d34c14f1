using System.Collections.Generic;

namespace Melnotro.Data.Dimensional
{
    /// <summary>The unit and rounding one dimension is shown in, as read (see DimUnitPreferences).</summary>
    public interface IDimUnitPreferences
    {
        Dimension Dimension { get; }

        bool AutoUnitSelection { get; }

        DimUnitId? DimUnitId { get; }

        UnitSystem? System { get; }

        int ExponentialThreshold { get; }

        Dictionary<UnitSystem, DimUnitAutoPrecision> AutoPrecisions { get; }
    }
}
