/*
 * Three string choices; each value equals its constant's name.
 */
namespace Workflow
{
    internal static class DefaultPCBTypes
    {
        public const string PCB = "PCB";
        public const string MultiBoardAssembly = "MultiBoardAssembly";
        public const string Prompt = "Prompt";
    }
}
