/*
 * Edits impedance profiles: insert a default profile of a type or one from data, move, update,
 * delete and export, each action paired with a Can check; all but export take the same arguments.
 * The reference profile id is nullable when inserting but required when moving.
 */
namespace Melnotro.LayerStackManager.Services
{
    using System;

    using Melnotro.Infrastructure.Validation;

    public interface IImpedanceProfileEditor : IStackupEntityEditor
    {
        bool CanInsertDefaultImpedanceProfile(ImpedanceProfileType type, Guid? refImpedanceProfileId, bool insertBefore);
        /// <summary>
        /// Only the profile type is needed for a default profile, while InsertImpedanceProfile
        /// takes full profile data.
        /// </summary>
        IImpedanceProfile InsertDefaultImpedanceProfile(ImpedanceProfileType type, Guid? refImpedanceProfileId, bool insertBefore);

        bool CanInsertImpedanceProfile(IImpedanceProfileData impedanceProfile, Guid? refImpedanceProfileId, bool insertBefore);
        IImpedanceProfile InsertImpedanceProfile(IImpedanceProfileData impedanceProfile, Guid? refImpedanceProfileId, bool insertBefore);

        bool CanMoveImpedanceProfile(Guid impedanceProfileId, Guid refImpedanceProfileId, bool insertBefore);
        void MoveImpedanceProfile(Guid impedanceProfileId, Guid refImpedanceProfileId, bool insertBefore);

        bool CanUpdateImpedanceProfile(IImpedanceProfileData impedanceProfileData);
        void UpdateImpedanceProfile(IImpedanceProfileData impedanceProfile);

        bool CanDeleteImpedanceProfile(Guid impedanceProfileId);
        void DeleteImpedanceProfile(Guid impedanceProfileId);
        
        bool CanExportImpedanceProfile(Guid impedanceProfileId);
        void ExportImpedanceProfile(Guid impedanceProfileId, string solutionFullName);
    }
}
