/*
 * Describes the board entity for one branch section stack and how its stacks compare. Settable
 * members hold names, template, parent and own layer, material usage and left and right
 * intrusions, each side with a flag linking its top and bottom values; read-only members report
 * match status, selection and the lists of choices for parent layer, layer and sub stack.
 */
namespace Melnotro.LayerStackManager.Integrations.Board
{
    using System;

    using Melnotro.Data.Dimensional;

    public enum BoardStacksMatchStatus
    {
        Match,
        StacksMismatch,
        CriticalMaterialMismatch,
        NotCriticalMaterialMismatch
    }

    public interface ILayerStackBoardEntity
    {
        string BranchName { get; set; }
        string SectionName { get; set; }
        Guid? TemplateId { get; set; }
        string StackName { get; set; }
        string Description { get; set; }

        LayerId? ParentLayerId { get; set; }

        LayerId? LayerId { get; set; }
        MaterialUsage MaterialUsage { get; set; }

        bool IsLeftIntrusionsLinked { get; set; }
        LengthValue IntrusionLeftTop { get; set; }
        LengthValue IntrusionLeftBottom { get; set; }

        bool IsRightIntrusionsLinked { get; set; }
        LengthValue IntrusionRightTop { get; set; }
        LengthValue IntrusionRightBottom { get; set; }

        BoardStacksMatchStatus MatchStatus { get; }
        bool HasParent { get; }
        bool IsRootForSection { get; }
        SubStackSource StackSource { get; }

        SubStackLayerItem[] AvailableParentLayers { get; }
        SubStackLayerItem[] AvailableLayers { get; }

        SubStackItem[] AvailableSubStacks { get; }

        bool IsSectionSelected { get; }

        bool IsStackSelected { get; }

        int SharedLayers { get; }

        bool RealisticRatio { get; set; }
    }
}
