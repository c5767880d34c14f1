/*
 * Holds display data for a part's lifecycle status: short and full names, an attention level, and
 * tooltip text. It can be built from a ManufacturerLifecycleStatusId, through LifecycleStatusUtils
 * and the attention-level extension, or from explicit values. Assigning a non-empty Lifecycles
 * collection overwrites the names and attention from the entry at the risk level chosen by
 * LifecyclesHelper and also fills ExtendedText. SetCustomNames replaces only the two names.
 */
using Melnotro.Controls.Wpf;
using System.Collections.ObjectModel;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Edp.SupplyChain.Contracts.Helpers;
using System.Linq;
using Melnotro.SupplyChain.Views.Helpers;

namespace Melnotro.SupplyChain.Views.ViewModels
{
    public class LifecycleStatusViewModel : NotifyPropertyChangedBase
    {
        private string shortName;
        private AttentionLevel attention;
        private string fullName;
        private string extendedText;
        private ObservableCollection<ProviderPartLifecycleInfo> lifecycles;

        public LifecycleStatusViewModel(ManufacturerLifecycleStatusId id) : this(
            LifecycleStatusUtils.GetShortDisplayName(id),
            id.GetLifecycleAttentionLevel(),
            LifecycleStatusUtils.GetDisplayName(id))
        { }

        public LifecycleStatusViewModel(string shortName, AttentionLevel attention, string fullName)
        {
            ShortName = shortName;
            Attention = attention;
            FullName = fullName;
        }

        public string ShortName
        {
            get { return shortName; }
            private set { Set(ref shortName, value); }
        }
        public AttentionLevel Attention
        {
            get { return attention; }
            private set { Set(ref attention, value); }
        }
        public string FullName
        {
            get { return fullName; }
            private set { Set(ref fullName, value); }
        }

        /// <summary>
        /// Set only in the Lifecycles setter, so it stays null until a non-empty collection is
        /// assigned.
        /// </summary>
        public string ExtendedText
        {
            get { return extendedText; }
            private set { Set(ref extendedText, value); }
        }

        public ObservableCollection<ProviderPartLifecycleInfo> Lifecycles
        {
            get { return lifecycles; }
            set
            {
                Set(ref lifecycles, value);
                // A null or empty collection is stored but leaves the names, attention and text as
                // they were; later edits to the collection recompute nothing, because only this
                // setter does the work.
                if(value?.Any() == true)
                {
                    ExtendedText = LifecyclesHelper.GetLifecyclesTooltip(Lifecycles);
                    var highestLifecyclesRiskLevel = LifecyclesHelper.GetLifecyclesRiskLevel(Lifecycles);
                    Attention = highestLifecyclesRiskLevel.GetLifecycleAttentionLevel();
                    // The first entry whose RiskLevel equals the returned level supplies both
                    // names; if no entry matches, both names become null.
                    var entryLifecyclesRiskLevel = Lifecycles.FirstOrDefault(lc => lc.RiskLevel == highestLifecyclesRiskLevel)?.DisplayName;
                    ShortName = entryLifecyclesRiskLevel;
                    FullName = entryLifecyclesRiskLevel;
                }
            }
        }

        /// <summary>
        /// Attention and ExtendedText are left alone, and a later non-empty Lifecycles assignment
        /// overwrites these names.
        /// </summary>
        public void SetCustomNames(string shortname, string fullname)
        {
            ShortName = shortname;
            FullName = fullname;
        }
    }
}
