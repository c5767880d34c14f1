/*
 * Compiler plugin whose Execute receives a PostCompilerPluginsInput and returns nothing.
 */
namespace Melnotro.Sch.Compilation.Compiler.Plugins.PostCompile
{
    public interface IPostCompilerPlugin : ICompilerPlugin
    {
        void Execute(PostCompilerPluginsInput input);
    }
}
