/*
 * The two UI color themes, light and dark.
 */
namespace Melnotro.License.FrameViews
{
    public enum ThemeTypes
    {
        Light,
        Dark
    }
}
