namespace Melnotro.DesignReuse.Contracts.Interfaces.Models
{
    /// <summary>
    /// Represents the state of an item life cycle.
    /// States are used to classify individual items and to manage item access and release processes. 
    /// </summary>
    public interface ILifeCycleState
    {
        /// <summary>
        /// Gets the unique identifier of the state.
        /// </summary>
        string Guid { get; } 
        
        /// <summary>
        /// Gets the name of the state. 
        /// </summary>
        string Name { get; }
        
        /// <summary>
        /// Gets the color of the state.
        /// </summary>
        uint Color { get; }
        
        /// <summary>
        /// Gets a value indicating whether the state should be hidden or not.
        /// </summary>
        bool IsHidden { get; }
    }
}
