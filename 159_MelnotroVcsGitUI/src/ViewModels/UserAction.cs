using System.ComponentModel;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Contracts.Models;
using DevExpress.Mvvm;

namespace Melnotro.Vcs.Git.UI.ViewModels
{
    /// <summary>
    /// Describes what action the user wants for each conflicted file.
    /// </summary>
    public enum UserAction
    {
        /// <summary>
        /// The empty description leaves None blank when it is shown, so a file with no choice made
        /// displays no label.
        /// </summary>
        [Description("")]
        None,

        [Description("Keep local")]
        KeepLocal,

        [Description("Prefer repository version")]
        PreferRepository,
    }
}
