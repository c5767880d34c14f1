/*
 * Contract for a top-level page identified by a ViewMode. It has a title, async loading,
 * unloading, code-based updates and access to the main view model.
 */
using System;
using System.Threading.Tasks;
using Melnotro.License.FrameViews.Models;

namespace Melnotro.License.FrameViews.Infrastructure.ViewModels
{
    public interface IContentViewModel
         : IViewModel
    {
        ViewMode Id { get; }
        String Title { get; }

        Task LoadData();
        void UnloadData();

        IMainViewModel MainViewModel { get; }
        Task UpdateData(long updateCode);
    }
}
