/*
 * Supply information for an item linked to a vault. It holds the vault, item and revision
 * identities with their text, the component type and folder, the lifecycle state and its flags. It
 * keeps item-level and revision-level parameters in separate lists.
 */
namespace Melnotro.BOM.Catalog
{
    public interface IBomVaultSupplyInfo : IBomSupplyInfo
    {
        string VaultGuid { get; set; }
        string VaultName { get; set; }

        string ItemGuid { get; set; }
        string ItemHrid { get; set; }

        string RevisionGuid { get; set; }
        string RevisionId { get; set; }
        string RevisionHrid { get; set; }
        string RevisionDescription { get; set; }
        string RevisionComment { get; set; }
        string RevisionNote { get; set; }
        bool IsRevisionUpToDate { get; set; }

        string ComponentType { get; set; }
        string Folder { get; set; }

        /// <summary>
        /// The lifecycle state comes as a guid, a Hrid and a color, plus whether it is the initial
        /// state and whether it applies.
        /// </summary>
        string LifeCycleStateGuid { get; set; }
        string LifeCycleStateHrid { get; set; }
        string LifeCycleStateColor { get; set; }
        bool IsInitialLifeCycleState { get; set; }
        bool IsApplicableLifeCycleState { get; set; }

        IParameterList ItemParameters { get; set; }
        IParameterList RevisionParameters { get; set; }

        bool HasRevisionData { get; set; }
        bool IsActive { get; set; }
    }
}
