/*
 * Holds a single name and value pair for display, with flags for relevance and favourite status
 * and an optional shared appearance object.
 */
using System.Diagnostics;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Parameters
{
    [DebuggerDisplay("{Name}, {Value}")]
    public class ParameterViewModel : ParameterBaseViewModel, INamedParameter, IClipboardData
    {
        protected SharedAppearanceViewModel SharedAppearance { get; set; }
        public bool IsMostRelevant { get; set; }
        public virtual bool IsFavorite { get; set; }

        public ParameterViewModel(string name, string value, SharedAppearanceViewModel sharedAppearanceViewModel = null) : base(name, value)
        {
            SharedAppearance = sharedAppearanceViewModel;
        }

        public override string ToString()
        {
            // This includes the favourite flag, which the clipboard text leaves out.
            return $"{Name}\t{Value}\t{IsFavorite}";
        }

        public string GetClipboardData()
        {
            // Tab-separated so that pasted lines split into name and value columns.
            return Name + "\t" + Value;
        }

        /// <summary>
        /// The explicit interface member returns the base Name, so both views of the name stay the
        /// same.
        /// </summary>
        string INamedParameter.Name => Name;
    }
}
