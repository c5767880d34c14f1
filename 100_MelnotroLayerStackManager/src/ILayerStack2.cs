/*
 * Mutating operations for a stack: renaming it and toggling its flex flag.
 */
namespace Melnotro.LayerStackManager
{
    public interface ILayerStack2
    {
        void SetName(string value);

        void SetIsFlex(bool value);
    }
}
