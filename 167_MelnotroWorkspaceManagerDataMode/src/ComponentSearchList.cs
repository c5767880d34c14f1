/*
 * Buckets components by an uppercased key built from the calculated and logical designators, so
 * that a part can be matched to every component sharing both designators. A lookup returns the
 * stored bucket list itself, or null when no component has that key.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class ComponentSearchList
	{
        public ComponentSearchList()
        {
            fBuckets = new Dictionary<string, List<FullComponent>>();
        }

        public List<FullComponent> FindComponentsForPart(Part aPart)
        {
            string key;
            key = GetKey(aPart);
            List<FullComponent> result;
            if (fBuckets.TryGetValue(key, out result))
            {
                return result;
            }
            return null;
        }

        private string GetKey(Part aPart)
        {
            // For designators "u1" and "U1A" the key is "U1;U1A".
            string designators = aPart.CalculatedDesignator + ";" + aPart.LogicalDesignator;
            return designators.ToUpper();
        }

        public void AddComponent(FullComponent aComponent)
        {
            string key;
            key = GetKey(aComponent);
            List<FullComponent> bucket;
            // A new bucket is created on the first component for a key; later components are
            // appended to it.
            if (fBuckets.TryGetValue(key, out bucket))
            {
                bucket.Add(aComponent);
            }
            else
            {
                bucket = new List<FullComponent>();
                bucket.Add(aComponent);
                fBuckets.Add(key, bucket);
            }
        }

        Dictionary<string, List<FullComponent>> fBuckets;
    }
}
