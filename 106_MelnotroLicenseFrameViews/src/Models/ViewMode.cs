/*
 * Identifies the top-level page, sign-in or licenses; IContentViewModel.Id holds it.
 */
namespace Melnotro.License.FrameViews.Models
{
    public enum ViewMode
    {
        SignIn,
        Licenses
    }
}
