/*
 * Keeps the constraint data's file version, a minor version number and an optional info string,
 * and copies it to and from Dto.ConstraintsManagerFileVersion. A fresh instance starts at minor
 * version 6 with no info text.
 */
namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintsManagerFileVersion
    {
        public int MinorVersion { get; set; }

        public string FileVersionInfo { get; set; }

        public ConstraintsManagerFileVersion()
        {
            MinorVersion = 6;
            FileVersionInfo = null;
        }

        public ConstraintsManagerFileVersion(ConstraintsManagerFileVersion other)
        {
            MinorVersion = other.MinorVersion;
            FileVersionInfo = other.FileVersionInfo;
        }

        public static ConstraintsManagerFileVersion CreateFromDto(Dto.ConstraintsManagerFileVersion instance)
        {
            ConstraintsManagerFileVersion result = new ConstraintsManagerFileVersion();
            result.ImportFromDto(instance);
            return result;
        }

        private void ImportFromDto(Dto.ConstraintsManagerFileVersion instance)
        {
            // A null DTO keeps the constructor defaults, so CreateFromDto(null) yields minor
            // version 6 and a null info string rather than throwing.
            if (instance == null)
            {
                return;
            }

            MinorVersion = instance.MinorVersion;
            FileVersionInfo = instance.FileVersionInfo;
        }

        public ConstraintsManagerFileVersion Clone()
        {
            return new ConstraintsManagerFileVersion(this);
        }

        public Dto.ConstraintsManagerFileVersion CreateDtoInstance()
        {
            // Builds the DTO directly from the two properties, with no separate ExportToDto step.
            return new Dto.ConstraintsManagerFileVersion
            {
                MinorVersion = MinorVersion,
                FileVersionInfo = FileVersionInfo,
            };
        }
    }
}
