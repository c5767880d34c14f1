/*
 * Root view-model contract. It exposes the repository, reports whether data is loaded, and holds
 * the current content view, which can be replaced.
 */
using Melnotro.License.FrameViews.Repositories;

namespace Melnotro.License.FrameViews.Infrastructure.ViewModels
{
    public interface IMainViewModel
    {
        IRepository Repository { get; }
        void Initialize(object options = null);
        bool IsLoaded { get; }
        IContentViewModel CurrentView { get; set; }
        void LoadData();
        void UnloadData();
    }
}
