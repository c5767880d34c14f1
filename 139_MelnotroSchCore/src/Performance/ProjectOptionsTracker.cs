/*
 * Reports a project's net and cross-reference options to analytics under the "Sch.PrjOption"
 * scope. SendStatistics works out the hierarchy mode, the automatic cross-reference state and the
 * list of diff pair suffixes before switching to the main context. It then sends those values and
 * the option flags in one main-context call. A null options object sends nothing.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Performance;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Data.Project;
using RT_ProductFeatureInterfaces;
using RT_Workspace;

namespace Melnotro.Sch.Core.Performance
{
    public class ProjectOptionsTracker
    {
        private const string ScopeName = "Sch.PrjOption";
        private const string NetIdentifierScope = "NetIdentifierScope";
        private const string AllowPortsToNameNets = "AllowPortsToNameNets";
        private const string AllowSheetEntriesToNameNets = "AllowSheetEntriesToNameNets";
        private const string AllowSinglePinNets = "AllowSinglePinNets";
        private const string AppendSheetNumbersToLocalNets = "AppendSheetNumbersToLocalNets";
        private const string HigherLevelNamesTakePriority = "HigherLevelNamesTakePriority";
        private const string PowerPortNamesTakePriority = "PowerPortNamesTakePriority";
        private const string RemovingNetLabels = "RemovingNetLabels";
        private const string ChangingSchematicPins = "ChangingSchematicPins";
        private const string AutomaticCrossRef = "AutomaticCrossRef";
        private const string CustomDiffPairSuffixes = "DiffPair.CustomSuffixes";

        /// <summary>
        /// Static, so every tracker shares one resolved instance; it is resolved again while it is
        /// still null.
        /// </summary>
        private static ISchematicFeatures schematicFeatures;

        private readonly Data.Project.Project.ProjectOptions projectOptions;

        public ProjectOptionsTracker(Data.Project.Project.ProjectOptions projectOptions)
        {
            this.projectOptions = projectOptions;
        }

        public void SendStatistics()
        {
            if (projectOptions == null)
            {
                return;
            }

            TFlattenMode hierarchyMode = projectOptions.HierarchyMode;
            int autoCrossRefsValue = GetAutoCrossReferencesValue(out var autoCrossRefsDescription);

            IReadOnlyList<string> customSuffixes = CollectCustomDiffPairSuffixes();

            ContextSwitcher.MainContextSync(() =>
            {
                // Sent as the numeric enum value with the enum name as its description.
                AnalyticsUtils.TrackValueWithDescription(ScopeName, NetIdentifierScope, (int)hierarchyMode, hierarchyMode.ToString());
                AnalyticsUtils.TrackBool(ScopeName, AllowPortsToNameNets, projectOptions.AllowPortsToNameNets);
                AnalyticsUtils.TrackBool(ScopeName, AllowSheetEntriesToNameNets, projectOptions.AllowSheetEntriesToNameNets);
                AnalyticsUtils.TrackBool(ScopeName, AllowSinglePinNets, projectOptions.AllowSinglePinNets);
                AnalyticsUtils.TrackBool(ScopeName, AppendSheetNumbersToLocalNets, projectOptions.AppendSheetNumbersToLocalNets);
                AnalyticsUtils.TrackBool(ScopeName, HigherLevelNamesTakePriority, projectOptions.HigherLevelNamesTakePriority);
                AnalyticsUtils.TrackBool(ScopeName, PowerPortNamesTakePriority, projectOptions.PowerPortNamesTakePriority);
                // The analytics names differ from the option names: RemovingNetLabels reports
                // PinSwapByNetLabel and ChangingSchematicPins reports PinSwapByPin.
                AnalyticsUtils.TrackBool(ScopeName, RemovingNetLabels, projectOptions.PinSwapByNetLabel);
                AnalyticsUtils.TrackBool(ScopeName, ChangingSchematicPins, projectOptions.PinSwapByPin);
                AnalyticsUtils.TrackValueWithDescription(ScopeName, AutomaticCrossRef, autoCrossRefsValue, autoCrossRefsDescription);

                // Each suffix pair is a separate feature event; the key string equals the scope
                // followed by the suffix constant.
                customSuffixes.ForEach(s => AnalyticsUtils.TrackFeature("Sch.PrjOption.DiffPair.CustomSuffixes", s));
            });
        }

        private static ISchematicFeatures SchematicFeatures()
        {
            return schematicFeatures ??= IoCProvider.Resolve<ISchematicFeatures>();
        }

        private int GetAutoCrossReferencesValue(out string description)
        {
            int result;
            // The product-level feature check wins: when it is off the result is 2 ("DISABLED")
            // whatever the project setting says.
            if (!SchematicFeatures().UseAutomaticCrossReferences())
            {
                result = 2;
                description = "DISABLED";
            }
            else if (projectOptions.AreAutoCrossReferencesEnabled())
            {
                // Feature available and the project turns it on gives 1 ("ON"); available but off
                // gives 0 ("OFF").
                result = 1;
                description = "ON";
            }
            else
            {
                result = 0;
                description = "OFF";
            }

            return result;
        }

        private IReadOnlyList<string> CollectCustomDiffPairSuffixes()
        {
            var result = new List<string>();
            foreach (var suffix in projectOptions.DiffPairSuffixes)
            {
                // Each pair becomes one string with a space between its parts, e.g. positive "_P"
                // and negative "_N" give "_P _N".
                result.Add(suffix.Positive + " " + suffix.Negative);
            }

            return result;
        }
    }
}
