using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Common
{
    /// <summary>
    /// An impedance profile offered for a rule, shown by its name. The empty entry (no source
    /// profile) stands for "no profile".
    /// </summary>
    public sealed class ImpedanceProfileViewModel
    {
        private readonly IImpedanceProfileData impedanceProfile;

        public ImpedanceProfileViewModel()
        {
        }

        public ImpedanceProfileViewModel(IImpedanceProfileData impedanceProfile)
        {
            this.impedanceProfile = impedanceProfile;
        }

        /// <summary>
        /// The shared "no profile" entry.
        /// </summary>
        public static ImpedanceProfileViewModel EmptyProfile { get; } = new ImpedanceProfileViewModel();

        public bool IsEmptyValue => impedanceProfile == null;

        public string Name => impedanceProfile?.Name ?? string.Empty;

        public IImpedanceProfileData GetSourceObject() => impedanceProfile;

        public override string ToString() => Name;
    }
}
