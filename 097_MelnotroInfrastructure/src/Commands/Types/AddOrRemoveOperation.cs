namespace Melnotro.Infrastructure.Commands.Types
{
	/// <summary>
	/// Tells listeners whether an item entered or left a collection.
	/// </summary>
	public enum AddOrRemoveOperation
	 {
		 Add,		// add/insert operation
		 Remove		// Remove operation
	 }
}
