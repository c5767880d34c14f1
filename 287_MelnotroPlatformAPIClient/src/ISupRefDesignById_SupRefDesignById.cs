using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;

namespace Melnotro.PlatformAPIClient
{
    [GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface ISupRefDesignById_SupRefDesignById
    {
        System.Collections.Generic.IReadOnlyList<System.String>? ApplicationIds { get; }
        System.String? BomId { get; }
        System.DateTimeOffset CreatedAt { get; }
        System.String? Description { get; }
        System.Collections.Generic.IReadOnlyList<Melnotro.PlatformAPIClient.ISupRefDesignById_SupRefDesignById_DesignFiles>? DesignFiles { get; }
        System.Collections.Generic.IReadOnlyList<System.String> EvaluationKitIds { get; }
        System.Boolean HasEvalBoard { get; }
        System.String Id { get; }
        System.Boolean IsVerified { get; }
        System.String? PublisherId { get; }
        System.String? SourceUrl { get; }
        System.String? StableName { get; }
        System.String? Subtitle { get; }
        System.String Title { get; }
        System.DateTimeOffset UpdatedAt { get; }
    }
}
