namespace Melnotro.Edp.Interfaces.ElectronicsSystemDesignInterfaces
{
    /// <summary>
    /// A device key component; nested key components are joined by "/" in Description, for example
    /// "Board/Power/Regulator".
    /// </summary>
    public interface IElectronicsSystemDesignKeyComponent
    {
        /// <summary>
        /// Full path name of this <see cref="IElectronicsSystemDesignKeyComponent"/>
        /// including description and name.
        /// </summary>
        /// <remarks> separator for nested key components is /</remarks>
        string Description { get; }

        /// <summary>
        /// Description of the component that's being assigned to this <see cref="IElectronicsSystemDesignKeyComponent"/>
        /// </summary>
        string AssignedComponentDescription { get; }

        /// <summary>
        /// ID of the component that's being assigned to this key component <see cref="IElectronicsSystemDesignKeyComponent"/>
        /// </summary>
        string AssignedComponentId { get; }
    }
}
