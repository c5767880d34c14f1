/*
 * Internal contract for controls whose custom drawing can be turned off and back on.
 */
namespace Melnotro.Controls.Interfaces
{
    internal interface IMelnotroCustomControl
    {
        void DisableCustomDraw();
        void EnableCustomDraw();
    }
}
