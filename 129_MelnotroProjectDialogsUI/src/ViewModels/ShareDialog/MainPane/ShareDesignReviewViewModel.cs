/*
 * Loads one project's design reviews and the address of their page. LoadAsync replaces the list,
 * turning a null answer into an empty list, then raises change notices for both properties
 * together because their private setters raise none.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog.MainPane
{
    /// <summary>The design reviews of the project, and the page of them.</summary>
    public class ShareDesignReviewViewModel : NotifyPropertyChangedBase
    {
        private readonly IProjectsProvider projectsProvider;

        public ShareDesignReviewViewModel(IProjectsProvider projectsProvider)
        {
            this.projectsProvider = projectsProvider;
        }

        public List<DesignReviewItem> DesignReviews { get; private set; } = new List<DesignReviewItem>();

        public System.Uri DesignReviewsUrl { get; private set; }

        public async Task LoadAsync(string projectGuid)
        {
            // Awaited before the URL is fetched, so both notices go out only after the list has
            // arrived.
            DesignReviews = await projectsProvider.GetDesignReviewsAsync(projectGuid) ?? new List<DesignReviewItem>();
            DesignReviewsUrl = projectsProvider.GetDesignReviewsUrl(projectGuid);
            OnPropertyChanged(nameof(DesignReviews));
            OnPropertyChanged(nameof(DesignReviewsUrl));
        }
    }
}
