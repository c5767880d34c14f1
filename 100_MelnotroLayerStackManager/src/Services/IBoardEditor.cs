/*
 * Edits the board structure of branches, branch sections and section stacks, each addressed by its
 * own id type. Most changes come as a Can query paired with an action taking matching ids, so a
 * caller can test before deleting or inserting. IsBranchConnection and IsAnyStacksInBranchAssigned
 * also return, through an out string, a list of affected objects or stacks.
 */
namespace Melnotro.LayerStackManager.Services
{
    using System;

    public interface IBoardEditor
    {
        void UpdateBranch(IBranchData branchData);

        IBranch InsertBranch(Guid? refSectionId, Guid? refStartSectionId, Guid? refSectionStackId);

        bool CanDeleteBranchSection(BranchSectionId branchSectionId);

        void DeleteBranchSection(BranchSectionId branchSectionId);

        /// <summary>
        /// Takes a nullable section and reference layer, a layer count and an insert direction, and
        /// returns the resulting IBranchSection.
        /// </summary>
        IBranchSection InsertLayerStack(Guid selectedBranchId, Guid? sectionId, LayerId? refLayer, int layersCount, LayerStackInsertDirection direction);

        void UpdateBranchSectionStack(BranchSectionId branchSectionId, IBranchSectionStackData section);

        Guid? UpdateBranchSectionStackSubStack(BranchSectionId branchSectionId, Guid? templateId, IBranchSectionStackData stack);

        void DeleteBranchStackSection(BranchSectionId branchSectionId, BranchSectionStackId branchSectionStackId);

        bool CanDeleteBranchStackSection(BranchSectionId branchSectionId, BranchSectionStackId branchSectionStackId);

        void UpdateSourceStackName(Guid stackId, string name);

        void UpdateBranchSectionName(BranchSectionId id, string name);

        /// <summary>
        /// Omitting stackId passes null for it.
        /// </summary>
        void DeleteBranch(BranchSectionId branchSectionId, BranchSectionStackId? stackId = default);

        bool IsBranchConnection(BranchSectionId branchSectionId, out string affectedObjectList);

        /// <summary>
        /// Unlike CanInsertLayerStack, the reference layer is required here and the direction is
        /// optional, defaulting to null.
        /// </summary>
        bool CanInsertRawLayerStack(Guid branchId, Guid sectionId, LayerId refLayerId, int layersCount, LayerStackInsertDirection? direction = default);

        bool CanInsertLayerStack(Guid branchId, Guid sectionId, LayerId? refLayerId, int layersCount, LayerStackInsertDirection direction);

        bool CanMergeOrAddLayerStack(Guid branchId, Guid sectionId, LayerId? refLayerId, int layersCount);

        bool IsAnyStacksInSectionAssigned(BranchSectionId branchSectionId);

        bool IsStackAssigned(BranchSectionId branchSectionId, BranchSectionStackId branchSectionStackId);

        bool IsAnyStacksInBranchAssigned(Guid? selectedBranchId, out string affectedStacks);
    }
}
