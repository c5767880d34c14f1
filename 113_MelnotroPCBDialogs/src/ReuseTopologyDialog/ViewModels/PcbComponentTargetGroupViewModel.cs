/*
 * Holds the tree-row state of one group of target components tied to a target block. It keeps
 * checked, expanded and selected flags, plus whether any component in the group can be replaced.
 * ShowReplaceableIcon is computed from two of these flags, so the OnPropertyChanged override
 * announces it again whenever either of them changes.
 */
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.ReuseTopologyDialog.Repositories;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.ViewModels
{
    public class PcbComponentTargetGroupViewModel : NotifyPropertyChangedBase
    {
        private bool isExpanded = true;
        private bool isSelected;
        private bool isChecked;
        /// <summary>
        /// Set to true by each PcbComponentTargetViewModel constructor that receives at least one
        /// candidate.
        /// </summary>
        private bool hasReplaceableComponent;

        public PcbComponentTargetGroupViewModel(int num, ITargetBlock targetBlock)
        {
            Num = num;
            TargetBlock = targetBlock;
        }

        public int Num { get; }

        public ITargetBlock TargetBlock { get; }

        public bool IsChecked
        {
            get => isChecked;
            set => Set(ref isChecked, value);
        }

        public bool IsExpanded
        {
            get => isExpanded;
            set => Set(ref isExpanded, value);
        }

        public bool IsSelected
        {
            get => isSelected;
            set => Set(ref isSelected, value);
        }

        /// <summary>
        /// True only when the group is collapsed and has a replaceable component; expanding the
        /// group turns it false.
        /// </summary>
        public bool ShowReplaceableIcon => !IsExpanded && HasReplaceableComponent;

        public bool HasReplaceableComponent
        {
            get => hasReplaceableComponent;
            set => Set(ref hasReplaceableComponent, value);
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName is nameof(IsExpanded) or nameof(HasReplaceableComponent))
            {
                RaisePropertyChanged(nameof(ShowReplaceableIcon));
            }
        }
    }
}
