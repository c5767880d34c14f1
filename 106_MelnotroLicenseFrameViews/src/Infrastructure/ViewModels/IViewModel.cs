/*
 * Base contract: every view model can be initialized with optional, untyped options.
 */
namespace Melnotro.License.FrameViews.Infrastructure.ViewModels
{
    public interface IViewModel
    {
        void Initialize(object options = null);
    }
}
