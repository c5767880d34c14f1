using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Internal;

namespace Melnotro.PlatformAPIClient
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class SolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects_DesProject : global::System.IEquatable<SolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects_DesProject>, global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects_DesProject, global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects
    {
        public SolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects_DesProject(
            global::Melnotro.PlatformAPIClient.DesProjectType projectType,
            string projectId,
            string? name)
        {
            ProjectType = projectType;
            ProjectId = projectId;
            Name = name;
        }

        public global::Melnotro.PlatformAPIClient.DesProjectType ProjectType { get; }

        public string ProjectId { get; }

        public string? Name { get; }

        public virtual bool Equals(SolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects_DesProject? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return ProjectType.Equals(other.ProjectType) &&
                   ProjectId.Equals(other.ProjectId) &&
                   (Name is null && other.Name is null || Name is not null && Name.Equals(other.Name));
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((SolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects_DesProject)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= 397 * ProjectType.GetHashCode();
                hashCode ^= 397 * ProjectId.GetHashCode();
                if (Name is not null)
                {
                    hashCode ^= 397 * Name.GetHashCode();
                }

                return hashCode;
            }
        }
    }
}
