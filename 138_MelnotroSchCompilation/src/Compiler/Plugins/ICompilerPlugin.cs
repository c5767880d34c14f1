namespace Melnotro.Sch.Compilation.Compiler.Plugins
{
    /// <summary>
    /// Common base of pre- and post-compile plugins; only the name is shared.
    /// </summary>
    public interface ICompilerPlugin
    {
        /// <summary>
        /// Name of the plugin.
        /// Its value is used for monitoring and logging purposes.
        /// </summary>
        string Name
        {
            get;
        }
    }
}
