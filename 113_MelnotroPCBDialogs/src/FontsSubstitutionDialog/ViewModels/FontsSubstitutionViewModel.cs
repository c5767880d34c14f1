using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Dialogs.FontsSubstitutionDialog.ViewModels
{
    /// <summary>
    /// The fonts substitution dialog: a row per font the board uses and this machine lacks, each
    /// taking a replacement from the fonts available, and whether the choice applies to all
    /// documents.
    /// </summary>
    public class FontsSubstitutionViewModel : NotifyPropertyChangedBase
    {
        private bool isReplaceForAll;

        public FontsSubstitutionViewModel(IEnumerable<string> unavailableFonts, IEnumerable<string> availableFonts)
        {
            AvailableFonts = availableFonts.ToList();
            Substitutions = new ObservableCollection<FontSubstitution>(unavailableFonts.Select(font => new FontSubstitution(font)));
        }

        public IReadOnlyList<string> AvailableFonts { get; }

        public ObservableCollection<FontSubstitution> Substitutions { get; }

        public bool IsReplaceForAll
        {
            get => isReplaceForAll;
            set => Set(ref isReplaceForAll, value);
        }

        /// <summary>The replacement chosen for each unavailable font (fonts given none are left out).</summary>
        public Dictionary<string, string> GetSubstitutionFonts()
            => Substitutions.Where(x => !string.IsNullOrEmpty(x.Replacement)).ToDictionary(x => x.UnavailableFont, x => x.Replacement);

        /// <summary>One unavailable font and the font that replaces it.</summary>
        public class FontSubstitution : NotifyPropertyChangedBase
        {
            private string replacement;

            public FontSubstitution(string unavailableFont) => UnavailableFont = unavailableFont;

            public string UnavailableFont { get; }

            public string Replacement
            {
                get => replacement;
                set => Set(ref replacement, value);
            }
        }
    }
}
