namespace PDNAnalyzer.Interfaces.View
{
    /// <summary>
    /// Interface for simulation view components, defines required components and methods
    /// </summary>
    internal interface ISimulatorView
    {
        /// <summary>
        /// Resets the simulation view to its initial state
        /// </summary>
        void Reset();

        /// <summary>
        /// Updates the view with the latest simulation data
        /// </summary>
        void UpdateView();

        /// <summary>
        /// Gets the view related to the source net name
        /// </summary>
        INetNameView SourcePowerNetView { get; }

        /// <summary>
        /// Gets the view related to the load net name
        /// </summary>
        INetNameView LoadPowerNetView { get; }

        /// <summary>
        /// Gets the view related to the ground net name
        /// </summary>
        INetNameView GroundNetView { get; }

        /// <summary>
        /// Adds a new net name view to the simulation
        /// </summary>
        /// <returns>A new instance of INetNameView</returns>
        INetNameView AddNetView();

        /// <summary>
        /// Adds a new component view to the simulation
        /// </summary>
        /// <returns>A new instance of IComponentView</returns>
        IComponentView AddComponentView();

        /// <summary>
        /// Gets the source model view
        /// </summary>
        /// <returns>The source model view</returns>
        ISourceModelView SourceView();

        /// <summary>
        /// Gets the existing load model view
        /// </summary>
        /// <returns>The load model view</returns>
        ILoadModelView LoadView();

        /// <summary>
        /// Adds a new load model view to the simulation
        /// </summary>
        /// <returns>A new instance of ILoadModelView</returns>
        ILoadModelView AddLoadView();

        /// <summary>
        /// Adjusts the location of subviews as necessary to ensure proper layout
        /// </summary>
        public void AdjustSubviewsLocation();
    }
}
