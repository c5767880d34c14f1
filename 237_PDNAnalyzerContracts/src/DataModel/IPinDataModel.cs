namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the component pin in the model.
	/// </summary>
	public interface IPinDataModel
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the location.
        /// </summary>
        IPrimitiveLocationDataModel Location { get; }

        /// <summary>
        /// Gets the component in the model.
        /// </summary>
        IComponentDataModel Component { get; }

        /// <summary>
        /// Gets the component designator.
        /// </summary>
        string Designator { get; }

        /// <summary>
        ///  Gets the descriptor.
        /// </summary>
        string Descriptor { get; }

        /// <summary>
        /// Gets the net.
        /// </summary>
        INetDataModel Net { get; }

        /// <summary>
        /// Gets the name of the net.
        /// </summary>
        string NetName { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets a value indicating whether this net pin has error description or not.
        /// </summary>
        bool IsMissing { get; }

        /// <summary>
        /// Settable, unlike the other pin members. Any lookup keyed on this value goes stale once
        /// it is reassigned, so set it before the pin is inserted into such a collection.
        /// </summary>
        int Hash { get; set; }
    }
}
