/*
 * Declares the standard stackup's feature descriptors as public static fields and exposes all of
 * them through a lazily built sequence found by reflection. The back drills descriptor reuses the
 * drill span feature id from the core layer stack manager configuration and adds its own display
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Melnotro.Infrastructure.Features;

namespace Melnotro.LayerStackManager.StandardStackup.Component.Configuration
{
    public static class FeatureDescriptors
    {
        /// <summary>
        /// Feature descriptor for the back drills feature.
        /// </summary>
        public static readonly FeatureDescriptor BackDrillsFeature = new FeatureDescriptor(
            Melnotro.LayerStackManager.Component.Configuration.FeatureDescriptors.DrillSpanFeatureId, Properties.Resources.Feature_BackDrills_DisplayName
            );

        #region . All Descriptors .
        /// <summary>
        /// Return all of the feature descriptors.
        /// </summary>
        public static IEnumerable<IFeatureDescriptor> AllDescriptors => allDescriptors.Value;
        #endregion

        #region . Private Methods .
        /// <summary>
        /// Collection of feature descriptors.
        /// </summary>
        /// <returns></returns>
        private static IEnumerable<IFeatureDescriptor> CollectDescriptors()
        {
            // Picks every public static field whose type implements IFeatureDescriptor and reads
            // it with a null instance. Adding such a field is enough to include it in
            // AllDescriptors.
            return typeof(FeatureDescriptors).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => typeof(IFeatureDescriptor).IsAssignableFrom(f.FieldType))
                .Select(f => (IFeatureDescriptor)f.GetValue(null));
        }
        #endregion


        #region . All Descriptors Hidden Data .
        /// <summary>
        /// Being private, this field is excluded from the scan. Lazy defers the scan until
        /// AllDescriptors is first read. The cached value is the deferred Where/Select query, so
        /// the filter and GetValue calls run again on each enumeration.
        /// </summary>
        private static readonly Lazy<IEnumerable<IFeatureDescriptor>> allDescriptors
            = new Lazy<IEnumerable<IFeatureDescriptor>>(CollectDescriptors);
        #endregion
    }
}
