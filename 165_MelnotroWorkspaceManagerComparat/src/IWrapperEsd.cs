using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    /// <summary>
    /// Base class for all Esd wrappers.
    /// </summary>
    /// <remarks>
    /// An Esd wrapper class holds/encapsulates/exposes
    /// properties and methods of interest to the comparators for different
    /// types of Esd object.
    /// 
    /// This base class holds the properties that are common 
    /// to much of the Esd object types.
    /// </remarks>
    internal  interface IWrapperEsd
    {
        IDMObject DMObject { get; }
        
        IDocument Document { get; }

        bool IsValidForComparison();

        /// <summary>
        /// GetUsed and SetUsed read and write the same per-wrapper flag, which each implementation
        /// holds.
        /// </summary>
        bool GetUsed();
        
        void SetUsed(bool aValue);

        /// <summary>
        /// Designator is a method, not a property, so an implementation may compute it on each
        /// call.
        /// </summary>
        string Designator();
    }
}
