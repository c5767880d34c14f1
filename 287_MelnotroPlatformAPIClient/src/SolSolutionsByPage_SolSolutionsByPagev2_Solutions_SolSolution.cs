using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Internal;

namespace Melnotro.PlatformAPIClient
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class SolSolutionsByPage_SolSolutionsByPagev2_Solutions_SolSolution : global::System.IEquatable<SolSolutionsByPage_SolSolutionsByPagev2_Solutions_SolSolution>, global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SolSolution, global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions
    {
        public SolSolutionsByPage_SolSolutionsByPagev2_Solutions_SolSolution(
            string id,
            string name,
            string? description,
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments> attachments,
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments> esdDocuments,
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects> softwareProjects,
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects> hardwareProjects)
        {
            Id = id;
            Name = name;
            Description = description;
            Attachments = attachments;
            EsdDocuments = esdDocuments;
            SoftwareProjects = softwareProjects;
            HardwareProjects = hardwareProjects;
        }

        public string Id { get; }

        public string Name { get; }

        public string? Description { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_Attachments> Attachments { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_EsdDocuments> EsdDocuments { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_SoftwareProjects> SoftwareProjects { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISolSolutionsByPage_SolSolutionsByPagev2_Solutions_HardwareProjects> HardwareProjects { get; }

        public virtual bool Equals(SolSolutionsByPage_SolSolutionsByPagev2_Solutions_SolSolution? other)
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

            return Id.Equals(other.Id) &&
                   Name.Equals(other.Name) &&
                   (Description is null && other.Description is null || Description is not null && Description.Equals(other.Description)) &&
                   ComparisonHelper.SequenceEqual(Attachments, other.Attachments) &&
                   ComparisonHelper.SequenceEqual(EsdDocuments, other.EsdDocuments) &&
                   ComparisonHelper.SequenceEqual(SoftwareProjects, other.SoftwareProjects) &&
                   ComparisonHelper.SequenceEqual(HardwareProjects, other.HardwareProjects);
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

            return Equals((SolSolutionsByPage_SolSolutionsByPagev2_Solutions_SolSolution)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= 397 * Id.GetHashCode();
                hashCode ^= 397 * Name.GetHashCode();
                if (Description is not null)
                {
                    hashCode ^= 397 * Description.GetHashCode();
                }

                foreach (var item in Attachments)
                {
                    hashCode ^= 397 * item.GetHashCode();
                }

                foreach (var item in EsdDocuments)
                {
                    hashCode ^= 397 * item.GetHashCode();
                }

                foreach (var item in SoftwareProjects)
                {
                    hashCode ^= 397 * item.GetHashCode();
                }

                foreach (var item in HardwareProjects)
                {
                    hashCode ^= 397 * item.GetHashCode();
                }

                return hashCode;
            }
        }
    }
}
