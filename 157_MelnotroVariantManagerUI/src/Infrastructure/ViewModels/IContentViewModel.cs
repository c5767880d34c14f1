/*
 * A content view identified by a ViewMode. It has a title, an asynchronous load, a synchronous
 * unload, an outdated flag and a settable main view model reference.
 */
namespace Melnotro.VariantManager.UI.Infrastructure.ViewModels
{
    using System.Threading.Tasks;
    using Melnotro.VariantManager.UI.Models.Enums;
    using Melnotro.VariantManager.UI.ViewModels;

    public interface IContentViewModel : IViewModel
    {
        ViewMode Id { get; }

        string Title { get; }

        Task LoadData();

        void UnloadData();

        bool IsOutdated { get; set; }

        IMainViewModel MainViewModel { get; set; }
    }
}
