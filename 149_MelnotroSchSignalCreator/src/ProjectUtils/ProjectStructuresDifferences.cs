using System;

namespace Melnotro.Sch.SignalCreator.ProjectUtils
{
	/// <summary>
	/// A bit-flag set, so differences can be combined and tested with HasFlag.
	/// </summary>
	[Flags]
	public enum ProjectStructuresDifferences
	{
		eNone = 0,
		eDifferentSchematicEntries = 1,
		eSchematicsAdded = 2,
		eSchematicsRemoved = 4,
		/// <summary>
		/// Composite value; testing for it with HasFlag requires both the added and removed bits to
		/// be set.
		/// </summary>
		eSchematicsCollectionChanged = 6, // eSchematicsAdded | eSchematicsRemoved
		eDifferentSchDataSheets = 8,
		// The cross references' updater (143) clears what it wrote when objects changed owner or
		// the project's settings changed.
		OwnershipOfObjects = 16,
		Settings = 32,
	}
}
