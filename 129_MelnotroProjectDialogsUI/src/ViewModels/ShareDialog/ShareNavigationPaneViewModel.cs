/*
 * Maps each share category to its pane, fixed at construction. SelectedPane is looked up from
 * SelectedCategory on every read, so the category setter re-raises it only when the category
 * really changes.
 */
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog.Enums;
using Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog.MainPane;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog
{
    /// <summary>What the share dialog shares: the project, a snapshot of it or its design reviews.</summary>
    public class ShareNavigationPaneViewModel : NotifyPropertyChangedBase
    {
        private ShareCategoryType selectedCategory;

        public ShareNavigationPaneViewModel(ShareProjectViewModel project, ShareSnapshotViewModel snapshot, ShareDesignReviewViewModel designReview)
        {
            Panes = new Dictionary<ShareCategoryType, NotifyPropertyChangedBase>
            {
                [ShareCategoryType.Project] = project,
                [ShareCategoryType.Snapshot] = snapshot,
                [ShareCategoryType.DesignReview] = designReview,
            };
        }

        public IReadOnlyDictionary<ShareCategoryType, NotifyPropertyChangedBase> Panes { get; }

        public ShareCategoryType SelectedCategory
        {
            get => selectedCategory;
            set
            {
                if (Set(ref selectedCategory, value))
                    OnPropertyChanged(nameof(SelectedPane));
            }
        }

        /// <summary>
        /// Indexes the dictionary directly: a category with no pane, the enum's default value
        /// included if it isn't one of the three keys, throws KeyNotFoundException.
        /// </summary>
        public NotifyPropertyChangedBase SelectedPane => Panes[SelectedCategory];
    }
}
