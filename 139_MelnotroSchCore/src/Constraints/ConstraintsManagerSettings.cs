/*
 * Holds the constraint manager's settings, which here are only the unit system name, and copies
 * them to and from Dto.ConstraintsManagerSettings. The class is sealed and its copy constructor
 * private, so instances come only from the public constructor, CreateFromDto or Clone.
 */
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public sealed class ConstraintsManagerSettings : IConstraintsManagerSettings
    {
        public string UnitSystem { get; set; }

        public ConstraintsManagerSettings()
        {
            UnitSystem = string.Empty;
        }

        private ConstraintsManagerSettings(IConstraintsManagerSettings settings)
        {
            UnitSystem = settings.UnitSystem;
        }

        public static ConstraintsManagerSettings CreateFromDto(Dto.ConstraintsManagerSettings instance)
        {
            ConstraintsManagerSettings result = new ConstraintsManagerSettings();
            result.ImportFromDto(instance);
            return result;
        }

        private void ImportFromDto(Dto.ConstraintsManagerSettings instance)
        {
            // A null DTO leaves the empty default, so CreateFromDto(null) still returns usable
            // settings.
            if (instance == null)
            {
                return;
            }

            // Not coalesced: a DTO whose unit system is null yields null here, unlike the empty
            // string a fresh instance holds.
            UnitSystem = instance.UnitSystem;
        }

        public ConstraintsManagerSettings Clone()
        {
            return new ConstraintsManagerSettings(this);
        }

        public Dto.ConstraintsManagerSettings CreateDtoInstance()
        {
            Dto.ConstraintsManagerSettings result = new Dto.ConstraintsManagerSettings();
            ExportToDto(result);
            return result;
        }

        private void ExportToDto(Dto.ConstraintsManagerSettings instance)
        {
            instance.UnitSystem = UnitSystem;
        }
    }
}
