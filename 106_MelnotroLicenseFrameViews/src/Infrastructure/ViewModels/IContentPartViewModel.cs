/*
 * Contract for a section inside a content view. It has a title, one main command with its label,
 * load, unload and code-based update, and a link to its parent view.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Melnotro.License.FrameViews.Infrastructure.ViewModels
{
    public interface IContentPartViewModel
    {
        String Title { get; }
        ICommand MainCommand { get; }
        String MainCommandName { get; }
        Task LoadData();
        void UnloadData();
        IContentViewModel ParentViewModel { get; }
        Task UpdateData(long updateCode);
    }
}
