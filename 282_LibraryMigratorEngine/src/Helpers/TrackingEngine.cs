/*
 * Records usage telemetry for migration steps through CommonHelper. Static TrackStart methods
 * create a Tracker for a named operation, often suffixed with a library name. The Tracker starts
 * the feature when it is constructed, and on Dispose it records Success or Failure and stops the
 * feature. A Tracker counts as failed unless OperationSucceeded is called before Dispose, so a
 * using block left through an exception records Failure. Migration-wide duration is bracketed
 * separately by TrackFeatureMigrationBegin and one of the TrackFeatureMigrationEnd overloads.
 */
using LibraryMigrator.Contracts;
using System;

namespace LibraryMigrator.Engine.Helpers
{
    public class TrackingEngine
    {
        /// <summary>
        /// These are the feature and operation names sent to telemetry. Changing one changes the
        /// key under which its data is recorded.
        /// </summary>
        private const string FeatureNameMigrationDuration = "MigrationDuration";
        private const string OperationNameFillComponentTemplateList = "FillComponentTemplateList";
        private const string OperationNameFillDatasheetList = "FillDatasheetList";
        private const string OperationNameFillModelList = "FillModelList";
        private const string OperationNameCreateFolderStructure = "CreateFolderStructure";
        private const string OperationNameCreateComponentTypesAndTemplates = "CreateComponentTypesAndTemplates";
        private const string OperationNameReleaseComponentList = "ReleaseComponentList";
        private const string OperationAddLibrary = "AddLibrary";
        private const string OperationLoadSettings = "LoadSettings";
        private const string OperationSplitLibraryList = "SplitLibraryList";
        private const string OperationLoadComponentDataList = "LoadComponentDataList";
        private const string OperationLoadLibraryComponentModels = "LoadLibraryComponentModels";
        private const string OperationLoadModelsFromModelLibraries = "LoadModelsFromModelLibraries";
        private const string OperationUpdateComponentsParametersFromModels = "UpdateComponentsParametersFromModels";
        private const string OperationLoadParameterNameList = "LoadParameterNameList";
        private const string OperationUpdateSettings = "UpdateSettings";
        private const string OperationRecreateModelsAndComponents = "RecreateModelsAndComponents";
        private const string OperationRecreateComponentTemplates = "RecreateComponentTemplates";

        /// <summary>
        /// Outcome values recorded against a feature. Attempt is the key for the migration-wide
        /// outcome.
        /// </summary>
        private const string FeatureNameAttempt = "Attempt";
        private const string FeatureNameCanceled = "Canceled";
        private const string FeatureNameFailure = "Failure";
        private const string FeatureNameSuccess = "Success";
        private const string FeatureNameComponentsFailPercentage = "Components.Fail.Percentage";

        private enum TrackedOperationType
        {
            LibraryLoad,
            LibraryAnalysis,
            MigrationOperation
        }

        private class TrackedOperationInfo
        {
            public string OperationName { get; }
            public TrackedOperationType OperationType { get; }

            public TrackedOperationInfo(TrackedOperationType operationType, string operationName)
            {
                OperationType = operationType;
                OperationName = operationName;
            }
        }

        public class Tracker : IDisposable
        {
            private readonly string featureName;
            /// <summary>
            /// Starts as true, so any exit without OperationSucceeded, including an exception, is
            /// reported as Failure.
            /// </summary>
            private bool isFailure = true;

            public Tracker(string featureName)
            {
                this.featureName = featureName;
                // Timing begins when a TrackStart method returns the Tracker, not when the work
                // inside the using block starts. Each Tracker pairs this start with the stop in
                // Dispose.
                CommonHelper.TrackFeatureStart(featureName);
            }

            public void OperationSucceeded()
            {
                isFailure = false;
            }

            /// <summary>
            /// Dispose writes the outcome first and then stops the feature.
            /// </summary>
            public void Dispose()
            {
                if (isFailure)
                {
                    // The outcome is recorded under this tracker's own feature name.
                    CommonHelper.TrackFeature(featureName, FeatureNameFailure);
                }
                else
                {
                    CommonHelper.TrackFeature(featureName, FeatureNameSuccess);
                }
                CommonHelper.TrackFeatureStop(featureName);
            }
        }

        public static void TrackFeatureMigrationBegin()
        {
            CommonHelper.TrackFeatureStart(FeatureNameMigrationDuration);
        }

        /// <summary>
        /// Used when the migration ends with an exception. A StopException counts as Canceled and
        /// anything else as Failure, and the duration is cancelled rather than stopped, unlike the
        /// bool overload.
        /// </summary>
        public static void TrackFeatureMigrationEnd(Exception exception)
        {
            CommonHelper.TrackFeature(FeatureNameAttempt, exception is StopException ? FeatureNameCanceled : FeatureNameFailure);
            CommonHelper.TrackFeatureCancel(FeatureNameMigrationDuration);
        }

        /// <summary>
        /// Used when the migration runs to completion. Errors still count as Failure, and the
        /// duration feature is stopped normally.
        /// </summary>
        public static void TrackFeatureMigrationEnd(bool hasErrors)
        {
            CommonHelper.TrackFeature(FeatureNameAttempt, hasErrors ? FeatureNameFailure : FeatureNameSuccess);
            CommonHelper.TrackFeatureStop(FeatureNameMigrationDuration);
        }

        public static void TrackFailPercentage(int percentageOfFail)
        {
            // The percentage is recorded as a number passed in by the caller, not as an outcome
            // string.
            CommonHelper.TrackFeature(FeatureNameComponentsFailPercentage, percentageOfFail);
        }

        public static Tracker TrackStartFillComponentTemplateList()
        {
            return new Tracker(OperationNameFillComponentTemplateList);
        }

        public static Tracker TrackStartFillDatasheetList()
        {
            return new Tracker(OperationNameFillDatasheetList);
        }

        public static Tracker TrackStartFillModelList()
        {
            return new Tracker(OperationNameFillModelList);
        }

        public static Tracker TrackStartCreateFolderStructure()
        {
            return new Tracker(OperationNameCreateFolderStructure);
        }

        public static Tracker TrackStartCreateComponentTypesAndTemplates()
        {
            return new Tracker(OperationNameCreateComponentTypesAndTemplates);
        }

        public static Tracker TrackStartReleaseModelList(ModelLibraryType type)
        {
            // The name is built from the enum value, so a ModelLibraryType member X gives
            // ReleaseXModelList. Renaming an enum member changes the telemetry key.
            return new Tracker($"Release{type.ToString()}ModelList");
        }

        public static Tracker TrackStartReleaseComponentList()
        {
            return new Tracker(OperationNameReleaseComponentList);
        }

        public static Tracker TrackStartAddLibrary(string libraryName)
        {
            // Library-scoped names append a colon and the library name, for example
            // AddLibrary:Resistors, so each library is tracked as a separate feature.
            return new Tracker($"{OperationAddLibrary}:{libraryName}");
        }

        public static Tracker TrackStartLoadSettings()
        {
            return new Tracker(OperationLoadSettings);
        }

        public static Tracker TrackStartLoadComponentDataList(string libraryName)
        {
            return new Tracker($"{OperationLoadComponentDataList}:{libraryName}");
        }

        public static Tracker TrackStartLoadLibraryComponentModels(string libraryName)
        {
            return new Tracker($"{OperationLoadLibraryComponentModels}:{libraryName}");
        }

        public static Tracker TrackStartLoadModelsFromModelLibraries(string libraryName)
        {
            return new Tracker($"{OperationLoadModelsFromModelLibraries}:{libraryName}");
        }

        public static Tracker TrackStartUpdateComponentsParametersFromModels(string libraryName)
        {
            return new Tracker($"{OperationUpdateComponentsParametersFromModels}:{libraryName}");
        }

        public static Tracker TrackStartLoadParameterNameList(string libraryName)
        {
            return new Tracker($"{OperationLoadParameterNameList}:{libraryName}");
        }

        public static Tracker TrackStartUpdateSettings(string libraryName)
        {
            return new Tracker($"{OperationUpdateSettings}:{libraryName}");
        }

        public static Tracker TrackStartSplitLibraryList()
        {
            // This uses a fixed name, unlike the library-scoped starts, so every call shares one
            // feature key.
            return new Tracker(OperationSplitLibraryList);
        }

        public static Tracker TrackStartRecreateModelsAndComponents(string libraryName)
        {
            // Like the other library-scoped starts, recreating models and components is keyed per
            // library name.
            return new Tracker($"{OperationRecreateModelsAndComponents}:{libraryName}");
        }

        public static Tracker TrackStartRecreateComponentTemplates(string libraryName)
        {
            // Component template recreation is also keyed per library, so its success or failure
            // is recorded separately for each library.
            return new Tracker($"{OperationRecreateComponentTemplates}:{libraryName}");
        }
    }
}
