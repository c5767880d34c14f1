using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Internal;

namespace Melnotro.PlatformAPIClient
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public class SupRefDesignById_SupRefDesignById_SupRefDesign : global::System.IEquatable<SupRefDesignById_SupRefDesignById_SupRefDesign>, global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById_SupRefDesign, global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById
    {
        public SupRefDesignById_SupRefDesignById_SupRefDesign(
            global::System.Collections.Generic.IReadOnlyList<string?> applicationIds,
            string? bomId,
            global::System.DateTimeOffset createdAt,
            string description,
            global::System.Collections.Generic.IReadOnlyList<string?> evaluationKitIds,
            bool hasEvalBoard,
            string id,
            bool isVerified,
            string publisherId,
            string? sourceUrl,
            string stableName,
            string? subtitle,
            string title,
            global::System.DateTimeOffset updatedAt,
            global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById_DesignFiles?> designFiles)
        {
            ApplicationIds = applicationIds;
            BomId = bomId;
            CreatedAt = createdAt;
            Description = description;
            EvaluationKitIds = evaluationKitIds;
            HasEvalBoard = hasEvalBoard;
            Id = id;
            IsVerified = isVerified;
            PublisherId = publisherId;
            SourceUrl = sourceUrl;
            StableName = stableName;
            Subtitle = subtitle;
            Title = title;
            UpdatedAt = updatedAt;
            DesignFiles = designFiles;
        }

        public global::System.Collections.Generic.IReadOnlyList<string?> ApplicationIds { get; }

        public string? BomId { get; }

        public global::System.DateTimeOffset CreatedAt { get; }

        public string Description { get; }

        public global::System.Collections.Generic.IReadOnlyList<string?> EvaluationKitIds { get; }

        public bool HasEvalBoard { get; }

        public string Id { get; }

        public bool IsVerified { get; }

        public string PublisherId { get; }

        public string? SourceUrl { get; }

        public string StableName { get; }

        public string? Subtitle { get; }

        public string Title { get; }

        public global::System.DateTimeOffset UpdatedAt { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById_DesignFiles?> DesignFiles { get; }

        public virtual bool Equals(SupRefDesignById_SupRefDesignById_SupRefDesign? other)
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

            return ComparisonHelper.SequenceEqual(ApplicationIds, other.ApplicationIds) &&
                (BomId is null && other.BomId is null ||
                (BomId is not null && BomId.Equals(other.BomId))) &&
                CreatedAt.Equals(other.CreatedAt) &&
                Description.Equals(other.Description) &&
                ComparisonHelper.SequenceEqual(EvaluationKitIds, other.EvaluationKitIds) &&
                object.Equals(HasEvalBoard, other.HasEvalBoard) &&
                Id.Equals(other.Id) &&
                object.Equals(IsVerified, other.IsVerified) &&
                PublisherId.Equals(other.PublisherId) &&
                (SourceUrl is null && other.SourceUrl is null ||
                (SourceUrl is not null && SourceUrl.Equals(other.SourceUrl))) &&
                StableName.Equals(other.StableName) &&
                (Subtitle is null && other.Subtitle is null ||
                (Subtitle is not null && Subtitle.Equals(other.Subtitle))) &&
                Title.Equals(other.Title) &&
                UpdatedAt.Equals(other.UpdatedAt) &&
                ComparisonHelper.SequenceEqual(DesignFiles, other.DesignFiles);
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

            return Equals((SupRefDesignById_SupRefDesignById_SupRefDesign)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                foreach (var item in ApplicationIds)
                {
                    hashCode ^= 397 * item.GetHashCode();
                }

                if (BomId is not null)
                {
                    hashCode ^= 397 * BomId.GetHashCode();
                }

                hashCode ^= 397 * CreatedAt.GetHashCode();
                hashCode ^= 397 * Description.GetHashCode();
                foreach (var item in EvaluationKitIds)
                {
                    hashCode ^= 397 * item.GetHashCode();
                }

                hashCode ^= 397 * HasEvalBoard.GetHashCode();
                hashCode ^= 397 * Id.GetHashCode();
                hashCode ^= 397 * IsVerified.GetHashCode();
                hashCode ^= 397 * PublisherId.GetHashCode();
                if (SourceUrl is not null)
                {
                    hashCode ^= 397 * SourceUrl.GetHashCode();
                }

                hashCode ^= 397 * StableName.GetHashCode();
                if (Subtitle is not null)
                {
                    hashCode ^= 397 * Subtitle.GetHashCode();
                }

                hashCode ^= 397 * Title.GetHashCode();
                hashCode ^= 397 * UpdatedAt.GetHashCode();
                foreach (var item in DesignFiles)
                {
                    if (item is not null)
                    {
                        hashCode ^= 397 * item.GetHashCode();
                    }
                }

                return hashCode;
            }
        }
    }
}
