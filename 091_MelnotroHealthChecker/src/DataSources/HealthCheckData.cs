/*
 * Holds the list of objects given to health checks. The constructor rejects null and keeps the
 * caller's list reference rather than a copy; GetObjects returns that same list, so changes made
 * by either side are shared.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics.CodeAnalysis;

namespace Melnotro.HealthChecker.DataSources
{
   [ExcludeFromCodeCoverage]
   public class HealthCheckData
   {
      private readonly IList<IAgileObject> objects;

      public HealthCheckData(IList<IAgileObject> argObjects)
      {
         objects = argObjects;

         if (objects == null)
         {
            throw new ArgumentNullException(nameof(objects));
         }
      }

      public IList<IAgileObject> GetObjects()
      {
         return objects;
      }
   }
}
