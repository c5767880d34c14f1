/*
 * Runs ExecuteInternal again on each Execute until it returns true, and after that skips it for
 * the life of the instance.
 */
namespace Melnotro.Sch.Compilation.Compiler.Plugins.PostCompile
{
	public abstract class OneTimePostCompilerPlugin : IPostCompilerPlugin
	{
		private bool executed;

		#region Public Methods and Operators

		public abstract string Name { get; }

		public void Execute(PostCompilerPluginsInput input)
		{
			if (!this.executed)
			{
				this.executed = this.ExecuteInternal(input);
			}
		}

		protected abstract bool ExecuteInternal(PostCompilerPluginsInput input);

		#endregion
	}
}
