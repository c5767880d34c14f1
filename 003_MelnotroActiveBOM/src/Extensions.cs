/*
 * Tests for and casts to the ActiveBOM manager interface; AsActiveBom throws InvalidCastException
 * on any non-null manager IsActiveBom rejects.
 */
using Melnotro.BOM;

namespace Melnotro.ActiveBOM
{
    public static class Extensions
    {
        public static bool IsActiveBom(this IBomManager manager)
        {
            return manager is IActiveBomManager;
        }

        public static IActiveBomManager AsActiveBom(this IBomManager manager)
        {
            return (IActiveBomManager) manager;
        }
    }
}
