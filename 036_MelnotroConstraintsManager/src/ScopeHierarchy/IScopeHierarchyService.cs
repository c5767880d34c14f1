using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.ScopeHierarchy
{
    /// <summary>
    /// Maps scope group objects to the class group objects that contain them.
    /// </summary>
    public interface IScopeHierarchyService
    {
        /// <summary>
        /// Records scopeObject as a member of classObject.
        /// </summary>
        void RegisterObjectInClass(IScopeGroupData classObject, IScopeGroupData scopeObject);

        /// <summary>
        /// Gets service object for class
        /// If class object has been removed services object will be removed then too.
        /// </summary>
        IScopeGroupData GetParentObject(IScopeGroupData childObject);

        /// <summary>
        /// Removes the mapping held for this child.
        /// </summary>
        void RemoveMapRecord(IScopeGroupData childObject);

        /// <summary>
        /// Drops all mappings.
        /// </summary>
        void ClearData();

        /// <summary>
        /// Gets set of scope objects mapped by class
        /// </summary>
        /// <param name="parentGroup">Class object for request</param>
        IEnumerable<IScopeGroupData> GetChildObjects(IScopeGroupData parentGroup);
    }
}
