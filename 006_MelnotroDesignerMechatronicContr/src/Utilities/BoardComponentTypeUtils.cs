/*
 * Parses and builds component type IDs of the form footprint_libref-revision, and uses the parts
 * together with server naming settings to choose MCAD model names. The same parsing drives the
 * ID-based check for whether two component types differ only by revision, used when item and
 * revision GUIDs are absent. The remaining extension methods read component type data to decide
 * recognition keys, hiding by height, DMS model paths and whether a model cannot be uploaded.
 * Parse failures other than an empty ID are logged through the passed IErrorHandlingService.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;

namespace Melnotro.Designer.Mechatronic.Contracts.Utilities
{
    public static class BoardComponentTypeUtils
    {
        /// <summary>
        /// Separates the footprint from the library reference; only the last '_' piece is treated
        /// as the library reference.
        /// </summary>
        private const char ComponentTypeIdSeparator = '_';
        /// <summary>
        /// Separates the library reference from its trailing revision number.
        /// </summary>
        private const char LibraryReferenceSeparator = '-';

        /// <summary>
        /// Joins with '_', so ("FP","LIB-3") gives "FP_LIB-3". TryParseTypeId recovers the same
        /// parts only if the library reference holds no '_'.
        /// </summary>
        public static string CreateTypeId(string footprint, string libraryReference)
        {
            return footprint + ComponentTypeIdSeparator + libraryReference;
        }

        /// <summary>
        /// Splits on '_' with empty pieces dropped and takes the last piece as the library
        /// reference. Everything before the separator preceding it is the footprint. Example:
        /// "A_B_LIB-3" (length 9) has libRefPart "LIB-3" (length 5), so the footprint is the first
        /// 9-6=3 characters, "A_B". With extraction, "LIB-3" splits on '-': the revision is "3" and
        /// libRefName is the first 5-2=3 characters, "LIB". "LIB-A-3" gives "LIB-A" and "3". All
        /// outputs stay null on any false return.
        /// </summary>
        public static bool TryParseTypeId(string componentTypeId, bool extractLibrefRevisionNumber,
            IErrorHandlingService errorHandlingService,
            out string footprintName, out string libRefName, out string libRefRevisionNumberStr)
        {
            footprintName = null;
            libRefName = null;
            libRefRevisionNumberStr = null;

            // An empty ID fails without logging anything.
            if (string.IsNullOrEmpty(componentTypeId))
            {
                return false;
            }

            string[] substr = componentTypeId.Split(new [] {ComponentTypeIdSeparator}, StringSplitOptions.RemoveEmptyEntries);
            // IDs with fewer than two non-empty pieces, such as "FP" or "FP_", have no library
            // reference.
            if (substr.Length < 2)
            {
                errorHandlingService.Logger.Error("Componernt type id " + componentTypeId + " has no component identifier");
                return false;
            }

            string libRefPart = substr.Last();

            // Without extraction the revision comes back as an empty string rather than null, and
            // the whole last piece is the library reference.
            if (!extractLibrefRevisionNumber)
            {
                footprintName = componentTypeId.Substring(0, componentTypeId.Length - (libRefPart.Length + 1));
                libRefRevisionNumberStr = string.Empty;
                libRefName = libRefPart;
                return true;
            }

            string[] libRefAndRevNumPart = libRefPart.Split(new [] {LibraryReferenceSeparator}, StringSplitOptions.RemoveEmptyEntries);
            // A library reference without '-' fails in extraction mode, even though the same ID
            // parses when extraction is off.
            if (libRefAndRevNumPart.Length < 2)
            {
                errorHandlingService.Logger.Error("Componernt type id " + componentTypeId + " has no '-' separator in library reference, component revision number cannot be extracted");
                return false;
            }

            footprintName = componentTypeId.Substring(0, componentTypeId.Length - (libRefPart.Length + 1));
            libRefRevisionNumberStr = libRefAndRevNumPart.Last();
            libRefName = libRefPart.Substring(0, libRefPart.Length - (libRefRevisionNumberStr.Length + 1));
            
            return true;
        }

        /// <summary>
        /// Decides whether two types are the same library item at different revisions. GUID data
        /// decides when both types have it: the item GUIDs must match and the revision GUIDs must
        /// differ. Otherwise both IDs must parse with revisions and share footprint and library
        /// reference, ignoring case, and their revision strings must differ. So "FP_LIB-2" and
        /// "fp_lib-3" give true, while the same ID twice gives false.
        /// </summary>
        public static bool IsFootprintUpdateRelation(BoardComponentType firstType, BoardComponentType secondType, IErrorHandlingService errorHandlingService)
        {
            if (TryDetectFootprintUpdateRelationByGuids(firstType, secondType, errorHandlingService,
                    out var ret))
            {
                return ret;
            }

            // If some of the items are Melnotro-specific we cannot use legacy logic.
            if (firstType.IsFromLocalPcbLibrary || secondType.IsFromLocalPcbLibrary)
            {
                return false;
            }

            bool res1 = TryParseTypeId(firstType.Id, true, errorHandlingService, out var footprintName1, out var libraryReference1,
                out var revisionNumberStr1);
            bool res2 = TryParseTypeId(secondType.Id, true, errorHandlingService, out var footprintName2, out var libraryReference2,
                out var revisionNumberStr2);

            if (!res1 || !res2)
            {
                return false;
            }

            if (!footprintName1.Equals(footprintName2, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (!libraryReference1.Equals(libraryReference2, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // Revision strings compare case-sensitively here, unlike the footprint and library
            // reference checks above.
            if (revisionNumberStr1 == revisionNumberStr2)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false with the out value false when either type is null or lacks either GUID,
        /// which sends the caller to the ID-based comparison. Otherwise it returns true and the out
        /// value holds the GUID-based answer.
        /// </summary>
        private static bool TryDetectFootprintUpdateRelationByGuids(BoardComponentType firstType,
            BoardComponentType secondType, IErrorHandlingService errorHandlingService,
            out bool isFootprintUpdateRelation)
        {
            isFootprintUpdateRelation = false;

            if (firstType == null || secondType == null)
            {
                return false;
            }

            if (!firstType.HasItemAndRevisionGuids() || !secondType.HasItemAndRevisionGuids())
            {
                return false;
            }

            // Both GUID comparisons ignore case.
            var itemGuidsEqual = firstType.ItemGuid.Equals(secondType.ItemGuid, StringComparison.OrdinalIgnoreCase);
            var revGuidsEqual =
                firstType.RevisionGuid.Equals(secondType.RevisionGuid, StringComparison.OrdinalIgnoreCase);

            isFootprintUpdateRelation = itemGuidsEqual && !revGuidsEqual;
            return true;
        }

        /// <summary>
        /// True only when the body model has no server ID, has a non-empty local path, and that
        /// file is missing or empty. A type without model data returns false.
        /// </summary>
        public static bool IsMcadComponentTypeModelUnableToUpload(BoardComponentType componentType)
        {
            Board3dBodyModelData bodyModelData = componentType?.BodyShape?.ModelData;
            if (bodyModelData == null)
            {
                return false;
            }

            // File.Exists returns false for a null or empty path, so IsEmptyFile is only reached
            // for a file that exists.
            bool modelFileEmpty = !File.Exists(bodyModelData.ModelFilePath) || IoUtilities.IsEmptyFile(bodyModelData.ModelFilePath);
            return string.IsNullOrEmpty(bodyModelData.ModelIdOnServer) &&
                   !string.IsNullOrEmpty(bodyModelData.ModelFilePath) &&
                   modelFileEmpty;
        }

        /// <summary>
        /// Chooses a model name in three steps. Types whose components are all free 3D bodies keep
        /// their ID; an empty Components list also passes All. Next come the server naming rules.
        /// Then, for local PCB library types, the name is the ID plus '_' and the vault revision
        /// from the downloaded model, e.g. ID "FP_LIB" with part "Body_7" gives "FP_LIB_7". If
        /// every step fails, an error is logged and the ID is returned.
        /// </summary>
        public static string GenerateMcadModelName(this BoardComponentType componentType, ServerSettingsLazyCache serverSettingsCache,
            IErrorHandlingService errorHandlingService,
            bool ignoreVaultModelRevision = false, bool reportIssuesToUser = false)
        {
            if (componentType.Components.All(c => c.IsFree3DBody))
            {
                errorHandlingService.Logger.Warn("Attemp to apply naming for 3D body " + componentType?.Id);
                return componentType.Id;
            }

            if (TryGetModelNameByComponentType(componentType, serverSettingsCache, errorHandlingService,
                    out string modelName, ignoreVaultModelRevision, reportIssuesToUser))
            {
                return modelName;
            }

            // Reached only when the naming rules failed, for example when the custom property is
            // missing.
            if (componentType.IsFromLocalPcbLibrary && !ignoreVaultModelRevision)
            {
                if (Board3dBodyModelDataUtils.TryGetVaultRevisionNumberForDownloadedModel(
                        componentType?.BodyShape?.ModelData, out int vaultRevisionNumber))
                {
                    return componentType.Id + Board3dBodyModelDataUtils.VaultRevisionDelimiter + vaultRevisionNumber;
                }
            }

            errorHandlingService.Logger.Error("Cannot apply naming rules for a component " + componentType?.Id);
            return componentType.Id;
        }

        /// <summary>
        /// Builds modelName from the parsed ID according to ComponentModelNamingType. Revision
        /// extraction is requested only for types outside a local PCB library, so their IDs must
        /// contain '-' in the library reference.
        /// </summary>
        private static bool TryGetModelNameByComponentType(BoardComponentType componentType,
            ServerSettingsLazyCache serverSettingsCache, IErrorHandlingService errorHandlingService, out string modelName,
            bool ignoreVaultModelRevision = false, bool reportIssuesToUser = false)
        {
            modelName = string.Empty;
            var namingType = serverSettingsCache.ComponentModelNamingType;
            if (!TryParseTypeId(componentType.Id, !componentType.IsFromLocalPcbLibrary, errorHandlingService, out string footprintName,
                    out string libRefName, out string revisionNumber))
            {
                // After a parse failure the revision output is null. The user-facing warning
                // therefore depends only on reportIssuesToUser and on the naming type not being
                // Revision.
                if (reportIssuesToUser && string.IsNullOrEmpty(revisionNumber) &&
                    namingType != ComponentModelNamingType.Revision)
                {
                    errorHandlingService.LogWarning($"Cannot apply model naming rules for component '{componentType.Id}' because its revision cannot be determined");
                }

                return false;
            }

            bool useVaultRevision = false;
            // For local library types the parsed revision is empty because extraction was off. The
            // revision read from the downloaded model's part name takes its place, and
            // useVaultRevision changes the ComponentIdFirst layout below.
            if (componentType.IsFromLocalPcbLibrary && !ignoreVaultModelRevision)
            {
                if (Board3dBodyModelDataUtils.TryGetVaultRevisionNumberForDownloadedModel(
                        componentType?.BodyShape?.ModelData, out int vaultRevisionNumber))
                {
                    revisionNumber = vaultRevisionNumber.ToString();
                    useVaultRevision = true;
                }
            }            

            string userProp = null;

            // Only the two custom-property naming types need userProp. For them, a missing
            // property-name setting, a missing property or an empty value aborts naming.
            if (serverSettingsCache.ComponentModelNamingType ==
                    ComponentModelNamingType.FootprintFirstCustomPropertyThen
                || serverSettingsCache.ComponentModelNamingType ==
                    ComponentModelNamingType.CustomPropertyFirstFootprintThen)
            {
                if (!string.IsNullOrEmpty(serverSettingsCache.ComponentModelNamingCustomPropertyName))
                {
                    // Property names match ignoring case, and the first match is used.
                    var foundUserPropTuple = componentType.Properties?.FirstOrDefault(tuple =>
                        tuple.Item1.Equals(serverSettingsCache.ComponentModelNamingCustomPropertyName,
                            StringComparison.OrdinalIgnoreCase));
                    if (foundUserPropTuple != null && !string.IsNullOrEmpty(foundUserPropTuple.Item2))
                    {
                        userProp = foundUserPropTuple.Item2;
                    }
                    else
                    {
                        // The failure reaches the user as a warning when requested; otherwise it
                        // goes only to the error log.
                        if (reportIssuesToUser && namingType != ComponentModelNamingType.Revision)
                        {
                            errorHandlingService.LogWarning("Cannot use the property " +
                                                            serverSettingsCache.ComponentModelNamingCustomPropertyName +
                                                            " to build model name for: " + componentType.Id);
                        }
                        else
                        {
                            errorHandlingService.Logger.Error("Cannot use the property " +
                                                         serverSettingsCache.ComponentModelNamingCustomPropertyName +
                                                         " to build model name for: " + componentType.Id);
                        }
                        return false;
                    }
                }
                else
                {
                    errorHandlingService.Logger.Error("Custom property is not configured on server.");
                    return false;
                }
            }

            // A present revision is appended after '-', e.g. "-3"; an empty revision adds nothing.
            string revisionNumberStr = string.IsNullOrEmpty(revisionNumber)
                ? string.Empty
                : LibraryReferenceSeparator + revisionNumber;

            string idAndRevision = libRefName + revisionNumberStr;
            // With footprint "FP", library reference "LIB", revision "3" and property "X":
            // FootprintFirst gives "FP_LIB-3" and FootprintFirstCustomPropertyThen gives "FP_X-3".
            // ComponentIdFirst gives "LIB-3_FP", or "LIB_FP-3" with a vault revision, and
            // CustomPropertyFirstFootprintThen gives "X_FP-3". Any other naming type leaves
            // modelName empty while the method still returns true.
            switch (namingType)
            {
                case ComponentModelNamingType.FootprintFirst:
                    modelName = footprintName + ComponentTypeIdSeparator + idAndRevision;
                    break;
                case ComponentModelNamingType.FootprintFirstCustomPropertyThen:
                    modelName = footprintName + ComponentTypeIdSeparator + userProp + revisionNumberStr;
                    break;
                case ComponentModelNamingType.ComponentIdFirst:
                    if (!useVaultRevision)
                    {
                        modelName = idAndRevision + ComponentTypeIdSeparator + footprintName;
                    }
                    else
                    {
                        modelName = libRefName + ComponentTypeIdSeparator + footprintName + revisionNumberStr;
                    }
                    break;
                case ComponentModelNamingType.CustomPropertyFirstFootprintThen:
                    modelName = userProp + ComponentTypeIdSeparator + footprintName + revisionNumberStr;
                    break;
            }

            errorHandlingService.Logger.Debug("For Component " + componentType.Id + " the model name to use is " +
                                              modelName);
            return true;
        }

        /// <summary>
        /// Returns the company component ID in lower case when the type has one. Otherwise it
        /// returns the first non-empty value of the named property, lower-cased with the invariant
        /// culture. Else it returns null, including when no property name is given.
        /// </summary>
        public static string GetComponentRecognitionParameterValue(this BoardComponentType type, string propertyName = null)
        {
            string value = null;
            if (type.HasCCID)
            {
                value = type.CompanyComponentId.ToLower(CultureInfo.InvariantCulture);
            }
            else if (!string.IsNullOrEmpty(propertyName))
            {
                var foundUserPropTuple = type.Properties?.FirstOrDefault(tuple =>
                    tuple.Item1.Equals(propertyName, StringComparison.OrdinalIgnoreCase));
                if (foundUserPropTuple != null && !string.IsNullOrEmpty(foundUserPropTuple.Item2))
                {
                    value = foundUserPropTuple.Item2.ToLower(CultureInfo.InvariantCulture);
                }
            }

            return value;
        }

        /// <summary>
        /// Hides a type only when the height setting is non-zero and the type has a body shape. The
        /// body height must also be strictly below the threshold, converted by UnitToCoord with the
        /// Imperial unit type.
        /// </summary>
        public static bool IsComponentTypeToBeHidden(this BoardComponentType type, ISettingsService settingsService,
            IMeasurementUnitsService measurementUnitsService)
        {
            double ignoreThresholdInClientUnits = (double)settingsService.IgnoreComponentsSmallerThanHeight;
            // A zero setting turns the filter off.
            if (ignoreThresholdInClientUnits == 0)
            {
                return false;
            }

            if (type?.BodyShape == null)
            {
                return false;
            }

            var ignoreThresholdInMm =
                measurementUnitsService.UnitToCoord(BoardUnitType.Imperial, ignoreThresholdInClientUnits);
            return type.BodyShape.Height < ignoreThresholdInMm;
        }

        /// <summary>
        /// After cloning, the copy's BodyShape is set to the source's instance, so both types share
        /// one body shape.
        /// </summary>
        public static BoardComponentType CreateSyncedCopy(this BoardComponentType componentType)
        {
            var newComponentType = (BoardComponentType)componentType.Clone();
            // since the Board3dBodyModelData is immutable, it's safe not to clone it to save some memory
            newComponentType.BodyShape = componentType.BodyShape;
            return newComponentType;
        }

        /// <summary>
        /// Returns null when native MCAD models are off. Otherwise the explicit DMS component name
        /// comes first. Next is the value of the first property named by the server's
        /// DMSComponentName setting, matched ignoring case and returned even if empty. Without
        /// either, the result is null.
        /// </summary>
        public static string GetDmsModelPathName(this BoardComponentType type, ServerSettingsLazyCache serverSettingsCache)
        {
            if (!serverSettingsCache.UseNativeMCADModels)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(type.DMSComponentName))
            {
                return type.DMSComponentName;
            }

            if (type.Properties?.FirstOrDefault(tuple =>
                    tuple.Item1.Equals(serverSettingsCache.DMSComponentName, StringComparison.OrdinalIgnoreCase)) is { } found)
            {
                return found.Item2;
            }

            return null;
        }

        /// <summary>
        /// The item GUID must be non-empty and the revision GUID must contain at least one
        /// non-whitespace character.
        /// </summary>
        public static bool HasItemAndRevisionGuids(this BoardComponentType type)
        {
            return !string.IsNullOrEmpty(type.ItemGuid) && !string.IsNullOrWhiteSpace(type.RevisionGuid);
        }
    }
}
