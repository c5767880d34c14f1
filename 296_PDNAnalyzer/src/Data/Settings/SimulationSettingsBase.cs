using System;
using System.Runtime.Serialization;

namespace PDNAnalyzer.Data.Settings
{
    /// <summary>
    /// The base of the simulation's settings groups (no file of this part held it; written from the
    /// groups and their callers): a group compares itself with an edited copy, telling how far a
    /// change outdates the results (nothing, the picture, the analysis of the results, the
    /// simulation itself), and takes an edited copy's fields over.
    /// </summary>
    [DataContract]
    public abstract class SimulationSettingsBase
    {
        /// <summary>How far a settings change outdates the results, in growing order.</summary>
        public enum ObsolescenceType
        {
            NoObsoleted,
            NeedRefreshVisual,
            NeedAnalize,
            NeedFullyRecalculate
        }

        public abstract ObsolescenceType Compare(SimulationSettingsBase settings);

        public abstract void ApplyFieldsFrom(SimulationSettingsBase settings);

        /// <summary>The total is only ever raised: to the added kind when that outdates more.</summary>
        public static void AddObsolence(ref ObsolescenceType total, ObsolescenceType added)
        {
            if (added > total)
                total = added;
        }

        /// <summary>Raises the total to the kind when the field compared has changed.</summary>
        protected static void AddObsolence(Func<bool> changed, ref ObsolescenceType total, ObsolescenceType added)
        {
            if (changed())
                AddObsolence(ref total, added);
        }
    }
}
