/*
 * Treats an operation mode as a mating mode when it is either MateAssemblies or MateComponents.
 */
using CSharpPlugin.Parts.Matings;
using CSharpPlugin.Parts.StatusBar;

namespace CSharpPlugin.Utils
{
    internal static class OperationModeExtensions
    {
        public static bool IsMatingMode(this OperationMode operationMode)
        {
            return (operationMode == OperationMode.MateAssemblies || operationMode == OperationMode.MateComponents);
        }
    }
}
