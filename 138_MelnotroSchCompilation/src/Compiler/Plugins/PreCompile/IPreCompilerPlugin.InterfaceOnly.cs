/*
 * Compiler plugin whose Execute gets the input together with a result object the caller supplies.
 */
namespace Melnotro.Sch.Compilation.Compiler.Plugins.PreCompile
{
    public interface IPreCompilerPlugin : ICompilerPlugin
    {
        void Execute(PreCompilerPluginsInput input, PreCompilerPluginsResult result);
    }
}
