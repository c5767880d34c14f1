/*
 * Copies four boolean UI feature flags from the global ProductFeatures object once, at
 * construction, and serves them through read-only accessors. Later changes to the source flags are
 * not seen by an existing instance.
 */
using System;
using EDP.Classes;
using RT_ProductFeatureInterfaces;
using RT_AppBase.Interfaces;
using RT_AppBase;
using RT_SystemClasses;
using static EDP.GlobalVars;

namespace Melnotro.Sch.DataModel.Utils
{
    public class Eda_IPP_UIFeatures : IEDA_IPP_UIFeatures
    {
        private bool primitiveSelectionFilter,
        postSelectionFilter,
        partChoices,
        managedProperties;
        public Eda_IPP_UIFeatures()
        {
            Init();
        }
        private void Init()
        {
            // The null-conditional makes a null ProductFeatures yield null here, so it reaches the
            // throw below.
            var productUIFeatures = ProductFeatures?.GetEDAFeatures().IPP_UIFeatures();
            if (productUIFeatures != null)
            {
                primitiveSelectionFilter = productUIFeatures.PrimitiveSelectionFilter();
                postSelectionFilter = productUIFeatures.PostSelectionFilter();
                partChoices = productUIFeatures.PartChoices();
                managedProperties = productUIFeatures.ManagedProperties();
            }
            else
            {
                // Construction fails instead of leaving every flag at its default false.
                throw new AccessViolationException("SystemFeatures initialization failed");
            }
        }
        /// <summary>
        /// Each accessor returns the value captured in Init.
        /// </summary>
        public bool PrimitiveSelectionFilter() => primitiveSelectionFilter;
        public bool PostSelectionFilter() => postSelectionFilter;
        public bool PartChoices() => partChoices;
        public bool ManagedProperties() => managedProperties;
    }
}
