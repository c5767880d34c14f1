using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Validation.CheckEngine
{
    public partial class SuppressionProvider
    {
        /// <summary>
        /// Adds to <paramref name="objects"/> the objects of a blanket's directive ids that are of
        /// the kind asked (the no-ERC markers); ids of other objects or of none are passed over.
        /// </summary>
        private static void CollectObjects<T>(IObjectProvider objectProvider, IReadOnlyList<Layer2Id> ids, List<T> objects) where T : CoreObject
        {
            foreach (Layer2Id id in ids)
            {
                if (objectProvider.GetObject(id) is T coreObject)
                {
                    objects.Add(coreObject);
                }
            }
        }
    }
}
