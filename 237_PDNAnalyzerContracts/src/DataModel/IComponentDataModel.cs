namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the component in the model.
	/// </summary>
	public interface IComponentDataModel
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the schematic identifier.
        /// </summary>
        string SchUniqueId { get; }

        /// <summary>
        /// Gets the location.
        /// </summary>
        IPrimitiveLocationDataModel Location { get; }

        /// <summary>
        /// Gets the reference designator.
        /// </summary>
        string Designator { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the design item identifier.
        /// </summary>
        string DesignItemId { get; }

        /// <summary>
        /// Gets the vault unique identifier.
        /// </summary>
        string VaultGuid { get; }

        /// <summary>
        /// Gets the item unique identifier.
        /// </summary>
        string ItemGuid { get; }

        /// <summary>
        /// Gets the revision unique identifier.
        /// </summary>
        string RevisionGuid { get; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        string Value { get; }

        /// <summary>
        /// Gets the footprint identifier.
        /// </summary>
        string FootprintId { get; }

        /// <summary>
        /// Gets the resistance, in ohms.
        /// </summary>
        double Resistance { get; }

        /// <summary>
        /// Gets a value indicating whether this component is missing in the model.
        /// </summary>
        bool IsMissing { get; }

        /// <summary>
        /// Gets the additional parameters.
        /// </summary>
        IReadOnlyDictionary<string, string> Parameters { get; }

        /// <summary>
        /// Gets an array of the pins in schematics component definition.
        /// </summary>
        /// <returns>An array of pins.</returns>
        IEnumerable<IPinDataModel> Pins { get; }

        /// <summary>
        /// Gets a pins map of the model component.
        /// </summary>
        /// <returns>A pins map.</returns>
        IReadOnlyDictionary<string, IReadOnlyList<IPinDataModel>> PinsMap { get; }


        /// <summary>
        /// Names of the nets this component's pins touch. It is a lazy sequence, so materialize it
        /// before enumerating it more than once.
        /// </summary>
        IEnumerable<string> ConnectedNets { get; }

        /// <summary>
        /// Datasheet references for the component. This may be empty when none are attached.
        /// </summary>
        IEnumerable<IDatasheetInfoDataModel> Datasheets { get; }

        /// <summary>
        /// The only settable member of this otherwise read-only contract. Writers share one
        /// instance, so setting it changes the port every reader of this component sees. Only the
        /// type bounds its range; the contract does not say what zero or a negative value means.
        /// </summary>
        int Port { get; set; }
    }
}
