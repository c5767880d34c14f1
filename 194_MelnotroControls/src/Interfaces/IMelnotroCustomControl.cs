/*
 * Lets callers switch a control's own extra painting off and on again.
 */
namespace Melnotro.Controls.Interfaces
{
    public interface IMelnotroCustomControl
    {
        void DisableCustomDraw();

        void EnableCustomDraw();
    }
}
