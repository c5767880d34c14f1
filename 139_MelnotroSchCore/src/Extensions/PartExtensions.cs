/*
 * Yields the connection ids of a part's pins from GetPinsBase(false), skipping Layer2Id.Empty, so
 * a connection reached by two pins appears twice. The generic-component check is delegated to the
 * part's SchData.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.DataModel.Objects.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Extensions
{
    public static class PartExtensions
    {
        public static IEnumerable<Layer2Id> GetConnectedConnectionsIds(this PartBase part)
        {
            foreach(var pin in part.GetPinsBase(false))
            {
                var id = pin.GetConnectionId(); 
                if (id != Layer2Id.Empty)
                    yield return id;
            }
        }

        public static bool IsGenericComponent(this Part part)
        {
            return part.SchData.IsGenericComponent();
        }
    }
}
