using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Immutable record of one proposed model swap on a component; all values are fixed at
    /// construction.
    /// </summary>
    internal class CurrentModelChange : AbstractObject
    {
        /// <summary>
        ///     Original model name on the component that is a candidate for change (e.g. via Update Selected Models)
        /// </summary>
        public string OrigModelName { get; }

        /// <summary>
        /// Name of the model that would replace OrigModelName.
        /// </summary>
        public string NewModelName { get; }

        /// <summary>
        ///     Type of the model (e.g. Footprint)
        /// </summary>
        public string ModelType { get; }

        /// <summary>
        ///     New model that can replace the original model
        /// </summary>
        public ComponentImplementation NewModel { get; }

        /// <summary>
        ///     Indicates whether the change should be applied to the design.
        /// </summary>
        public bool Enabled { get; }

        /// <summary>
        ///     Initializes a new <see cref="CurrentModelChange"/> instance containing information 
        ///     about a model change to perform on the component.
        /// </summary>
        /// <param name="origModelName">The original model name.</param>
        /// <param name="newModelName">The new model name.</param>
        /// <param name="modelType">Type of model (e.g. Footprint).</param>
        /// <param name="newModel">The new model (e.g. from expression evaluation).</param>
        /// <param name="enabled">Indicates whether to perform the change.</param>
        public CurrentModelChange(string origModelName, string newModelName, string modelType, ComponentImplementation newModel, bool enabled)
            : base(null)
        {
            OrigModelName = origModelName;
            NewModelName = newModelName;
            ModelType = modelType;
            NewModel = newModel;
            Enabled = enabled;
        }
    }
}
