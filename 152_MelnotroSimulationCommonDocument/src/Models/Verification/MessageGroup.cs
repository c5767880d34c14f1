/*
 * Groups that verification messages are sorted into.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models.Verification
{
    /// <summary>
    /// Message groups enumeration
    /// </summary>
    public enum MessageGroup
    {
        DuplicateDesignators,
        
        NoReferenceNode,
        
        NoDcPathToGround,
        
        VoltageSourceInductorLoop,
        
        FloatingNodes,
        
        UnsupportedModels,
        
        ModelSyntaxErrors,
        
        ComponentPinMappingErrors,
        
        ExcludedComponents,
        
        GlobalParamErrors,
        
        NoElements,

        /// <summary>
        /// The implicit values run from 0 to 11 and end with Other; MissingModels and NetNameErrors
        /// are set explicitly to 111 and 112, outside that run.
        /// </summary>
        Other,

        /// <summary>
        /// Missing models
        /// </summary>
        MissingModels = 111,

        /// <summary>
        /// Net names errors
        /// </summary>
        NetNameErrors = 112
    }
}
