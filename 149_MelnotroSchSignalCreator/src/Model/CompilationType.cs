namespace Melnotro.Sch.SignalCreator.Model
{
	/// <summary>
	/// The type of project compilation to consolidate physical designators. Specified in project <see cref="RT_Workspace.TProjectOption"/>s.
	/// </summary>
	public enum CompilationType
	{
		/// <summary>
		/// Physical (the default option): component IDs are used to ensure designators are unique, even if they are not numbered continuously.
		/// </summary>
		ePhysical = 0,
		/// <summary>
		/// Logical: designators are numbered continuously across multiple hierarchies.
		/// </summary>
		eLogical = 1,
		/// <summary>
		/// Part 138's compilation of an electronics system design's implementation (its key
		/// components and interfaces are mapped).
		/// </summary>
		EsdImplementation = 2,
	}
}
