using RT_MBA.DataModel;

namespace InteractiveProperties.Providers.MBA.DataModel.Wrappers
{
	/// <summary>
	/// Non-generated extension of data objects to wrap MbaCore getters and setters.
	/// </summary>
	public interface IDocumentHolder
	{
		/// <summary>
		/// Lets wrappers reach the owning document without knowing the concrete data object type.
		/// </summary>
		IMBA_DocumentDataModel Document { get; }
	}
};
