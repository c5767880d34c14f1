namespace Melnotro.Sch.Compilation.Compiler.Plugins.PreCompile;

/// <summary>
/// If for some reason you need your plugin to be executed only once (per
/// <see cref="ProjectContainer"/> instance) use this abstract class to achieve this.
/// </summary>
/// <remarks>
/// <see cref="ProjectContainer"/> is live as long as a project file is opened. Note that a project can be closed
/// without actually close the project file (i.e. so called version change). Then the same
/// <see cref="ProjectContainer"/> is used to compile a new version of the project.
/// </remarks>
public abstract class OneTimeRunPreCompilerPlugin : IPreCompilerPlugin
{
    /// <summary>
    /// Holds only after ExecuteInternal reports success; a false result lets the next call try
    /// again.
    /// </summary>
    private bool executed;

    public abstract string Name { get; }

    protected abstract bool ExecuteInternal(PreCompilerPluginsInput input, PreCompilerPluginsResult result);

    /// <summary>
    /// Will execute the plugin only if it wasn't executed before. Consequent calls will have no effect.
    /// </summary>
    /// <param name="input">Plugin input.</param>
    /// <param name="result">Plugin result.</param>
    public void Execute(PreCompilerPluginsInput input, PreCompilerPluginsResult result)
    {
        if (!executed)
        {
            executed = ExecuteInternal(input, result);
        }
    }
}
