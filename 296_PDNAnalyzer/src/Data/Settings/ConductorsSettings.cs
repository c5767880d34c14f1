/*
 * Groups the conductor settings: a nested conductivity set, a nested drill current set, the via
 * wall thickness and three current density limits. Compare takes the conductivity's verdict and
 * folds in the drill's verdict and the field checks through AddObsolence. ApplyFieldsFrom copies
 * into the existing nested objects, so references held to them stay valid. The constructor and
 * Reset give the same defaults.
 */
using System;
using System.Runtime.Serialization;

namespace PDNAnalyzer.Data.Settings
{
    /// <summary>
    /// The conductors' settings (no file of this part held them; written from their callers): the
    /// metal's conductivity, the via wall thickness (mils), the current density limits of surface
    /// layers, internal layers and vias (A/m^2, the kernel's unit) and the drills' current limits.
    /// Defaults as the other version's settings (part 271) have them.
    /// </summary>
    [DataContract]
    public class ConductorsSettings : SimulationSettingsBase
    {
        [DataMember]
        public ConductivitySettings ConductivitySettings { get; set; }

        /// <summary>
        /// The private setter lets only the constructor replace it; outside code changes its fields
        /// or calls ApplyFieldsFrom.
        /// </summary>
        [DataMember]
        public DrillMaxCurrentSettings DrillMaxCurrentSettings { get; private set; }

        [DataMember]
        public double ViaWallThickness { get; set; }

        [DataMember]
        public double SurfaceLayersMaxCurrentDensity { get; set; }

        [DataMember]
        public double InternalLayersMaxCurrentDensity { get; set; }

        [DataMember]
        public double ViaMaxCurrentDensity { get; set; }

        public ConductorsSettings()
        {
            // The nested objects must exist before Reset, which resets them in place.
            ConductivitySettings = new ConductivitySettings();
            DrillMaxCurrentSettings = new DrillMaxCurrentSettings();
            Reset();
        }

        public void Reset()
        {
            ConductivitySettings.Reset();
            DrillMaxCurrentSettings.Reset();
            ViaWallThickness = PDNAnalyzer.Common.SimulationConstants.DefaultViaWallThickness;
            // 10 * 10 * 1e6 = 1e8 A/m^2, which is 100 A per square millimetre since 1 mm^2 = 1e-6
            // m^2.
            SurfaceLayersMaxCurrentDensity = 10 * 10 * 1e6;
            InternalLayersMaxCurrentDensity = 10 * 10 * 1e6;
            ViaMaxCurrentDensity = 10 * 10 * 1e6;
        }

        /// <summary>The conductivity and the via wall go into the simulation; the limits only into the analysis.</summary>
        public override ObsolescenceType Compare(SimulationSettingsBase settings)
        {
            ConductorsSettings other = settings as ConductorsSettings;
            if (other == null) throw new Exception();

            // Starts from the conductivity's verdict, which is NoObsoleted or
            // NeedFullyRecalculate.
            ObsolescenceType result = ConductivitySettings.Compare(other.ConductivitySettings);
            // Folds in the drill verdict, which is NoObsoleted or NeedAnalize.
            AddObsolence(ref result, DrillMaxCurrentSettings.Compare(other.DrillMaxCurrentSettings));
            // A change in the via wall thickness needs a full recalculation, as a conductivity
            // change does.
            AddObsolence(() => ViaWallThickness != other.ViaWallThickness, ref result, ObsolescenceType.NeedFullyRecalculate);
            AddObsolence(() => SurfaceLayersMaxCurrentDensity != other.SurfaceLayersMaxCurrentDensity
                || InternalLayersMaxCurrentDensity != other.InternalLayersMaxCurrentDensity
                || ViaMaxCurrentDensity != other.ViaMaxCurrentDensity, ref result, ObsolescenceType.NeedAnalize);
            return result;
        }

        public override void ApplyFieldsFrom(SimulationSettingsBase settings)
        {
            ConductorsSettings other = settings as ConductorsSettings;
            if (other == null) throw new Exception();

            // Copies into this instance's own nested objects instead of taking the other's, so
            // later changes to the other instance don't reach this one.
            ConductivitySettings.ApplyFieldsFrom(other.ConductivitySettings);
            DrillMaxCurrentSettings.ApplyFieldsFrom(other.DrillMaxCurrentSettings);
            ViaWallThickness = other.ViaWallThickness;
            SurfaceLayersMaxCurrentDensity = other.SurfaceLayersMaxCurrentDensity;
            InternalLayersMaxCurrentDensity = other.InternalLayersMaxCurrentDensity;
            ViaMaxCurrentDensity = other.ViaMaxCurrentDensity;
        }
    }

    /// <summary>
    /// The current a via may carry by its drill size (mils): a straight line through two template
    /// drills, their sizes and maximum currents.
    /// </summary>
    [DataContract]
    public class DrillMaxCurrentSettings : SimulationSettingsBase
    {
        [DataMember] public double TemplateDrill1Size { get; set; }
        [DataMember] public double TemplateDrill1MaxCurrent { get; set; }
        [DataMember] public double TemplateDrill2Size { get; set; }
        [DataMember] public double TemplateDrill2MaxCurrent { get; set; }

        public DrillMaxCurrentSettings()
        {
            Reset();
        }

        public void Reset()
        {
            // With these defaults both templates lie on the line current = size, e.g. drill 5
            // gives 5.
            TemplateDrill1Size = 1;
            TemplateDrill1MaxCurrent = 1;
            TemplateDrill2Size = 2;
            TemplateDrill2MaxCurrent = 2;
        }

        /// <summary>Two templates of one size give the first one's current.</summary>
        public double GetMaxAvailCurrentForDrill(double drillSize)
        {
            // Equal sizes would make the slope divide by zero, so the first current is returned
            // whatever drillSize is.
            if (TemplateDrill2Size == TemplateDrill1Size)
                return TemplateDrill1MaxCurrent;
            double slope = (TemplateDrill2MaxCurrent - TemplateDrill1MaxCurrent) / (TemplateDrill2Size - TemplateDrill1Size);
            // Also extrapolates outside the template range and can go negative, e.g. templates
            // (10, 1) and (20, 3) give slope 0.2, so drill 15 gives 2 and drill 0 gives -1.
            return TemplateDrill1MaxCurrent + (drillSize - TemplateDrill1Size) * slope;
        }

        public override ObsolescenceType Compare(SimulationSettingsBase settings)
        {
            DrillMaxCurrentSettings other = settings as DrillMaxCurrentSettings;
            if (other == null) throw new Exception();

            ObsolescenceType result = ObsolescenceType.NoObsoleted;
            // Any template change needs only a new analysis, not a new simulation.
            AddObsolence(() => TemplateDrill1Size != other.TemplateDrill1Size || TemplateDrill1MaxCurrent != other.TemplateDrill1MaxCurrent
                || TemplateDrill2Size != other.TemplateDrill2Size || TemplateDrill2MaxCurrent != other.TemplateDrill2MaxCurrent,
                ref result, ObsolescenceType.NeedAnalize);
            return result;
        }

        public override void ApplyFieldsFrom(SimulationSettingsBase settings)
        {
            DrillMaxCurrentSettings other = settings as DrillMaxCurrentSettings;
            // Copying from null or another settings type throws.
            if (other == null) throw new Exception();

            TemplateDrill1Size = other.TemplateDrill1Size;
            TemplateDrill1MaxCurrent = other.TemplateDrill1MaxCurrent;
            TemplateDrill2Size = other.TemplateDrill2Size;
            TemplateDrill2MaxCurrent = other.TemplateDrill2MaxCurrent;
        }
    }
}
