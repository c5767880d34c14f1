using System;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// The local history options: how long copies are kept, whether autosaves are kept too and the
    /// global repository they go to.
    /// </summary>
    public interface ILocalHistoryPreferences : IEquatable<ILocalHistoryPreferences>
    {
        int NumberOfDays { get; set; }
        bool AddAutoSaves { get; set; }
        bool UseGlobalRepository { get; set; }
        string GlobalRepositoryPath { get; set; }
        void CopyFrom(ILocalHistoryPreferences localHistoryPreferences);
    }
}
