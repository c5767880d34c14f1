/*
 * Maps each TErrorKind to the TErrorLevel at which its violations are reported. The parameterless
 * constructor fills the map from a built-in default table, the copy constructor clones another
 * instance's current map, and SetErrorLevel overrides single entries afterwards.
 * GetErrorLevelByErrorKind returns eErrorLevelNoReport for any kind without an entry, and
 * ViolationsCheckerBase.CollectCheckViolations drops violations at that level. So leaving a kind
 * out of the table has the same effect as setting it to NoReport.
 */
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Validation;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.Layer2Base.Validation
{
    /// <summary>
    /// After construction, SetErrorLevel changes only this instance, because each instance owns its
    /// own dictionary.
    /// </summary>
    public class ErrorReportingOptions : IErrorReportingOptions
    {
        /// <summary>
        /// The initializer runs before either constructor body, so the copy constructor replaces
        /// this empty map with its clone.
        /// </summary>
        private readonly Dictionary<TErrorKind, TErrorLevel> errorLevels = new Dictionary<TErrorKind, TErrorLevel>();

        #region Constructors

        /// <summary>
        /// Gives every kind in SetDefaultErrorLevel its built-in level. All other kinds stay
        /// unlisted and read as NoReport.
        /// </summary>
        public ErrorReportingOptions()
        {
            SetDefaultErrorLevel();
        }

        /// <summary>
        /// Copies the other instance's current levels, including any overrides made through
        /// SetErrorLevel, and does not call SetDefaultErrorLevel. A null argument fails with
        /// NullReferenceException when other.errorLevels is read.
        /// </summary>
        public ErrorReportingOptions(ErrorReportingOptions other)
        {
            // The Dictionary copy constructor puts the entries into a new map, and the values are
            // enum values. Later SetErrorLevel calls on either instance therefore leave the other
            // unchanged.
            this.errorLevels = new Dictionary<TErrorKind, TErrorLevel>(other.errorLevels);
        }

        #endregion


        #region IErrorReportingOptions

        /// <summary>
        /// Example with the defaults: TypeMismatch returns eErrorLevelWarning and DuplicatedPort
        /// returns eErrorLevelFatal. A kind never assigned in SetDefaultErrorLevel or SetErrorLevel
        /// returns eErrorLevelNoReport.
        /// </summary>
        public TErrorLevel GetErrorLevelByErrorKind(TErrorKind errorKind)
        {
            // On a miss TryGetValue leaves errorLevel at the enum's default. The explicit
            // assignment below sets the fallback, whatever the enum's zero value is.
            if (!this.errorLevels.TryGetValue(errorKind, out var errorLevel))
            {
                errorLevel = TErrorLevel.eErrorLevelNoReport;
            }
            return errorLevel;
        }

        /// <summary>
        /// Adds the kind if it is absent and replaces its level if present; the indexer never
        /// throws on an existing key. Setting eErrorLevelNoReport keeps the entry but makes
        /// CollectCheckViolations drop violations of that kind, unless the kind takes its level
        /// from the connection matrix.
        /// </summary>
        public void SetErrorLevel(TErrorKind errorKind, TErrorLevel errorLevel)
        {
            this.errorLevels[errorKind] = errorLevel; 
        }

        /// <summary>
        /// Returns the same dictionary instance, not a snapshot, so later SetErrorLevel changes
        /// show through it. Callers should not rely on its enumeration order, which Dictionary does
        /// not guarantee.
        /// </summary>
        public IReadOnlyDictionary<TErrorKind, TErrorLevel> ErrorLevels => errorLevels;

        #endregion

        /// <summary>
        /// Runs only from the parameterless constructor. Every line uses the indexer, so a kind
        /// listed twice would keep its later level instead of throwing as Dictionary.Add would. The
        /// order of lines has no effect on lookups, since each kind is its own key.
        /// </summary>
        private void SetDefaultErrorLevel()
        {
            // CollectCheckViolations applies the level set here, except for kinds in the
            // connection-matrix set, whose level comes from the pair of connection codes.
            errorLevels[TErrorKind.TypeMismatch] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.DisabledPin] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.MultiplePinObjects] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.MultiplePin] = TErrorLevel.eErrorLevelError;
            // Among the Unconnected kinds in this table, only UnconnectedSignalHarness,
            // UnconnectedBus and UnconnectedParameter are Error; the others are Warning.
            errorLevels[TErrorKind.UnconnectedNetlabel] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.OpenPower] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.OpenPort] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.UnconnectedPower] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.UnconnectedPort] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.UnconnectedNoErc] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.UnconnectedWire] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.UnconnectedSignalHarness] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.UnconnectedBusEntry] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.UnconnectedBus] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.UnconnectedSheetEntry] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.UnconnectedParameter] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.BusNetlabel] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.StackedNetlabel] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.MultipleOutputs] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.UnconnectedHarnessEntry] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.UnconnectedHarness] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.SingleNetPin] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.UnusedPortLocation] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.UnusedSheetLocation] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.UnusedParameter] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.ChannelVariantMismatch] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.DuplicateSheetNumber] = TErrorLevel.eErrorLevelWarning;
            // The three NoDrivingSource kinds are Warning. The MultiplePort, MultipleDown and
            // MultipleUp kinds just below are Error.
            errorLevels[TErrorKind.NoDrivingSource] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.NoDrivingSourceDown] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.NoDrivingSourceUp] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.MultiplePort] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.MultipleDown] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.MultipleUp] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.MissingSource] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.SignalHarnessConflict] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.SheetEntryNameNotExist] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.SelfLoop] = TErrorLevel.eErrorLevelWarning;
            // MultipleRoot and HierarchyLoop are both Error, while SelfLoop just above is only
            // Warning.
            errorLevels[TErrorKind.MultipleRoot] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.HierarchyLoop] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.DifferentDocumentNetNamelabel] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.DifferentSheetNetNamelabel] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.DisconnectedHierarchyPort] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.UnknownWidthAlignment] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.NonExistingChannelToModule] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.NetNotConnectedToBus] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.MismatchParameterSet] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.OffGrid] = TErrorLevel.eErrorLevelWarning;
            // DanglingSheetEntry and DanglingWire are Error. DanglingPins is listed as NoReport,
            // which gives the same lookup result as leaving it out, but the entry still appears
            // when ErrorLevels is enumerated.
            errorLevels[TErrorKind.DanglingSheetEntry] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.DanglingWire] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.DanglingPins] = TErrorLevel.eErrorLevelNoReport;
            // Among the Removed kinds, RemovedBackAnno and RemovedRule are Error, while
            // RemovedSymbol, RemovedPin and RemovedParameter are Warning.
            errorLevels[TErrorKind.RemovedBackAnno] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.RemovedSymbol] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.RemovedPin] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.RemovedParameter] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.RemovedRule] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ConstraintViolation] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.PinNotAccessible] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.OutsideSheet] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.UnverifiedDesignRule] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.DuplicateComponentName] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.AnnotationRule] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.DuplicateDesignator] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.DuplicatePathInPinPairs] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.ConflictInSimilarPowers] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.SameCompDuplicateParts] = TErrorLevel.eErrorLevelError;
            // TErrorKind.Default is an ordinary key here with its own Error level. It is not the
            // fallback for unlisted kinds, which read as NoReport.
            errorLevels[TErrorKind.Default] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.MismatchedPowerCombination] = TErrorLevel.eErrorLevelError;
            // DuplicatedPort is the first kind in the table set to eErrorLevelFatal.
            errorLevels[TErrorKind.DuplicatedPort] = TErrorLevel.eErrorLevelFatal;
            errorLevels[TErrorKind.OrphanedPort] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.IncompatibleAliases] = TErrorLevel.eErrorLevelError;
            // IncompatiblePackages is NoReport even though the kinds listed around it are Error.
            errorLevels[TErrorKind.IncompatiblePackages] = TErrorLevel.eErrorLevelNoReport;
            errorLevels[TErrorKind.MissingRequiredAliases] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.DoesntContainPackages] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.IncompatibleProperties] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ComponentUniqueIdError] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.NetUniqueIdError] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.MultipleNetsPatternSignalHarness] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.MultipleNetsPatternBus] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.MultipleNetsPortBus] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.MultipleNetsSignalHarnessSignalHarness] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.MultipleNetsPortPattern] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.MultipleNetsSupply] = TErrorLevel.eErrorLevelWarning;
            // The seven entries from MixedImplementationForComponent through
            // NetNameSharedWithHarness are all Fatal.
            errorLevels[TErrorKind.MixedImplementationForComponent] = TErrorLevel.eErrorLevelFatal;
            errorLevels[TErrorKind.ComponentImplementationNotFoundInChildDocument] = TErrorLevel.eErrorLevelFatal;
            errorLevels[TErrorKind.ComponentImplementationNotFoundInSameDocument] = TErrorLevel.eErrorLevelFatal;
            errorLevels[TErrorKind.NetNameSharedWithHierPort] = TErrorLevel.eErrorLevelFatal;
            errorLevels[TErrorKind.NetHasMoreThanOneHierPort] = TErrorLevel.eErrorLevelFatal;
            errorLevels[TErrorKind.NetNameSharedWithPowerObject] = TErrorLevel.eErrorLevelFatal;
            errorLevels[TErrorKind.NetNameSharedWithHarness] = TErrorLevel.eErrorLevelFatal;
            errorLevels[TErrorKind.StrayBusEntry] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.DuplicateSheetSymbolFilename] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.VariantModeInvalid] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ComponentsDifferentAlternatePart] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.ComponentsAlternatePartsNotSupported] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.AlternatePartParametersMissing] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.AlternatePartOptionsFlagsNotMatch] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.AlternatePartWrongParameters] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ComponentDisplayModeNotFound] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.DifferentPinQuantitiesInDisplayMode] = TErrorLevel.eErrorLevelError;
            // DifferentNamedPinsInDisplayMode is NoReport, while
            // DifferentPinQuantitiesInDisplayMode above is Error.
            errorLevels[TErrorKind.DifferentNamedPinsInDisplayMode] = TErrorLevel.eErrorLevelNoReport;
            errorLevels[TErrorKind.InvalidPartId] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.PowerPortNameMissing] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.AlternatePartsNotSupported] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.DisplayModesNotSupported] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.PinsNotSymbolSpecific] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.ConstantsDifferentValue] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ProjectVariantNotSupported] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.VariantNameEmpty] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.VariantDescriptionEmpty] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ModifiersInVariantForNonExistentComponents] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.DuplicateDesignVariables] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.DifferentImplementationChildSheet] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.DifferentFootprintAlternateParts] = TErrorLevel.eErrorLevelError;
            // DifferentOrderOfPinsAlternateParts is Fatal, a level above
            // DifferentFootprintAlternateParts on the previous line.
            errorLevels[TErrorKind.DifferentOrderOfPinsAlternateParts] = TErrorLevel.eErrorLevelFatal;
            errorLevels[TErrorKind.MissingImplementationParameterFile] = TErrorLevel.eErrorLevelWarning;
            // AlternateDesignatorMissing is NoReport, but AlternateDesignatorParametersMissing
            // just below is Error.
            errorLevels[TErrorKind.AlternateDesignatorMissing] = TErrorLevel.eErrorLevelNoReport;
            errorLevels[TErrorKind.AlternateDesignatorParametersMissing] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ConflictingSignalNameValue] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.DuplicateReferenceDesignators] = TErrorLevel.eErrorLevelError;
            // DuplicateNetClasses, ParametersDifferent and ProjectVariantAlreadyExists are all
            // Fatal.
            errorLevels[TErrorKind.DuplicateNetClasses] = TErrorLevel.eErrorLevelFatal;
            errorLevels[TErrorKind.ParametersDifferent] = TErrorLevel.eErrorLevelFatal;
            errorLevels[TErrorKind.ProjectVariantAlreadyExists] = TErrorLevel.eErrorLevelFatal;
            // The five ParameterSetParameterHas kinds are Warning. The parameter-set kinds that
            // follow, up to the ExpressTo group, are Error.
            errorLevels[TErrorKind.ParameterSetParameterHasEmptyName] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.ParameterSetParameterHasDuplicateName] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.ParameterSetParameterHasForbiddenName] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.ParameterSetParameterHasEmptyValue] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.ParameterSetParameterHasForbiddenValue] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.ParameterSetInvalidExpression] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ParameterSetDuplicateParameterSet] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ParameterSetParameterNameWasSanitized] = TErrorLevel.eErrorLevelError;
            // Every ParameterSetExpressTo kind in this group is set to Error.
            errorLevels[TErrorKind.ParameterSetExpressToMGCPCBNotValidInMentor] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ParameterSetExpressToXPEDITIONNotValidInMentor] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ParameterSetExpressToXPEDITIONNotValidInMelnotro] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ParameterSetExpressToALLEGRONotValidInMentor] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ParameterSetExpressToALLEGRONotValidInMelnotro] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.ComponentShowHideParameterAreDifferent] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.NetsNotMatching] = TErrorLevel.eErrorLevelError;
            // From here to MissingSourceSignalValue the levels alternate between Warning and Error
            // kind by kind. Each line affects only its own key.
            errorLevels[TErrorKind.NetTopologyNotRecognized] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.ComponentPinNotMatchingByDesignator] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.ComponentPinNotMatchingByPinName] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.SharedPanelReference] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.MissingOutputJobOption] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.MissingOutputJobSetting] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.InvalidSimulationInstanceName] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.MissingModelFile] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.InvalidSourceSignal] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.SourceSignalNotAssigned] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.NetTopologyMissingSource] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.MissingProjectOption] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.MissingInputFile] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.MissingMechanicalLayer] = TErrorLevel.eErrorLevelError;
            errorLevels[TErrorKind.InvalidModelParameter] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.MissingSourceSignalValue] = TErrorLevel.eErrorLevelWarning;
            // The eight ParameterSetUnsupported kinds are all NoReport. They stay visible in
            // ErrorLevels but are dropped during collection.
            errorLevels[TErrorKind.ParameterSetUnsupportedExpression] = TErrorLevel.eErrorLevelNoReport;
            errorLevels[TErrorKind.ParameterSetUnsupportedUnit] = TErrorLevel.eErrorLevelNoReport;
            errorLevels[TErrorKind.ParameterSetUnsupportedName] = TErrorLevel.eErrorLevelNoReport;
            errorLevels[TErrorKind.ParameterSetUnsupportedValue] = TErrorLevel.eErrorLevelNoReport;
            errorLevels[TErrorKind.ParameterSetUnsupportedScope] = TErrorLevel.eErrorLevelNoReport;
            errorLevels[TErrorKind.ParameterSetUnsupportedType] = TErrorLevel.eErrorLevelNoReport;
            errorLevels[TErrorKind.ParameterSetUnsupportedReference] = TErrorLevel.eErrorLevelNoReport;
            errorLevels[TErrorKind.ParameterSetUnsupportedFunction] = TErrorLevel.eErrorLevelNoReport;
            // The three Missing…Link kinds are Warning.
            errorLevels[TErrorKind.MissingComponentLink] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.MissingFootprintLink] = TErrorLevel.eErrorLevelWarning;
            errorLevels[TErrorKind.MissingLibraryLink] = TErrorLevel.eErrorLevelWarning;
            // InvalidLayerStack is the last default entry, at Error.
            errorLevels[TErrorKind.InvalidLayerStack] = TErrorLevel.eErrorLevelError;
        }

    }
}
