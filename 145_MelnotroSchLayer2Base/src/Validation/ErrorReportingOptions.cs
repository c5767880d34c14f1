using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Validation;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.Layer2Base.Validation
{
    /// <summary>
    /// Holds the severity for each kind of design-rule problem. A kind with no entry is reported as
    /// EL_None, which means the checker never reports it.
    /// </summary>
    public class ErrorReportingOptions : IErrorReportingOptions
    {
        /// <summary>
        /// Each kind has one level. Writing the same kind again replaces its level; it does not add
        /// a second entry.
        /// </summary>
        private readonly Dictionary<TErrorKind, TErrorLevel> errorLevels = new Dictionary<TErrorKind, TErrorLevel>();

        #region Constructors

        /// <summary>
        /// Starts from the built-in defaults below.
        /// </summary>
        public ErrorReportingOptions()
        {
            SetDefaultErrorLevel();
        }

        /// <summary>
        /// Copies the levels of another instance without reapplying the defaults, so kinds that
        /// were customised or removed there stay that way. The copy has its own dictionary, so
        /// later SetErrorLevel calls on either instance do not affect the other.
        /// </summary>
        public ErrorReportingOptions(ErrorReportingOptions other)
        {
            // This replaces the empty dictionary from the field initializer, so no default is ever
            // mixed in.
            this.errorLevels = new Dictionary<TErrorKind, TErrorLevel>(other.errorLevels);
        }

        #endregion


        #region IErrorReportingOptions

        /// <summary>
        /// Never throws for an unknown kind. It falls back to EL_None, which is the same result as
        /// a kind explicitly set to EL_None.
        /// </summary>
        public TErrorLevel GetErrorLevelByErrorKind(TErrorKind errorKind)
        {
            if (!this.errorLevels.TryGetValue(errorKind, out var errorLevel))
            {
                errorLevel = TErrorLevel.EL_None;
            }
            return errorLevel;
        }

        /// <summary>
        /// Adds the kind if it is missing, otherwise overwrites it. Setting EL_None turns off
        /// reporting for that kind.
        /// </summary>
        public void SetErrorLevel(TErrorKind errorKind, TErrorLevel errorLevel)
        {
            this.errorLevels[errorKind] = errorLevel; 
        }

        /// <summary>
        /// This is a read-only view of the live dictionary, not a snapshot. It shows later
        /// SetErrorLevel changes, and the dictionary must not be changed while a caller enumerates
        /// it.
        /// </summary>
        public IReadOnlyDictionary<TErrorKind, TErrorLevel> ErrorLevels => errorLevels;

        #endregion

        /// <summary>
        /// Built-in severities, one per kind. Kinds mapped to EL_None here, such as DanglingPins
        /// and the ParameterSetUnsupported group, are dropped when violations are collected unless
        /// a caller raises them. Kinds that take their level from the connection matrix ignore
        /// these entries. A kind listed twice keeps its last value.
        /// </summary>
        private void SetDefaultErrorLevel()
        {
            errorLevels[TErrorKind.TypeMismatch] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.DisabledPin] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MultiplePinObjects] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.MultiplePin] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.UnconnectedNetlabel] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.OpenPower] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.OpenPort] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.UnconnectedPower] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.UnconnectedPort] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.UnconnectedNoErc] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.UnconnectedWire] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.UnconnectedSignalHarness] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.UnconnectedBusEntry] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.UnconnectedBus] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.UnconnectedSheetEntry] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.UnconnectedParameter] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.BusNetlabel] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.StackedNetlabel] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.MultipleOutputs] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.UnconnectedHarnessEntry] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.UnconnectedHarness] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.SingleNetPin] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.UnusedPortLocation] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.UnusedSheetLocation] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.UnusedParameter] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.ChannelVariantMismatch] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.DuplicateSheetNumber] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.NoDrivingSource] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.NoDrivingSourceDown] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.NoDrivingSourceUp] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MultiplePort] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.MultipleDown] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.MultipleUp] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.MissingSource] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.SignalHarnessConflict] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.SheetEntryNameNotExist] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.SelfLoop] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MultipleRoot] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.HierarchyLoop] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.DifferentDocumentNetNamelabel] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.DifferentSheetNetNamelabel] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.DisconnectedHierarchyPort] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.UnknownWidthAlignment] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.NonExistingChannelToModule] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.NetNotConnectedToBus] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MismatchParameterSet] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.OffGrid] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.DanglingSheetEntry] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.DanglingWire] = TErrorLevel.EL_Error;
            // EL_None by default, so dangling pins are not reported unless enabled.
            errorLevels[TErrorKind.DanglingPins] = TErrorLevel.EL_None;
            errorLevels[TErrorKind.RemovedBackAnno] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.RemovedSymbol] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.RemovedPin] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.RemovedParameter] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.RemovedRule] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ConstraintViolation] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.PinNotAccessible] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.OutsideSheet] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.UnverifiedDesignRule] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.DuplicateComponentName] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.AnnotationRule] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.DuplicateDesignator] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.DuplicatePathInPinPairs] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.ConflictInSimilarPowers] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.SameCompDuplicateParts] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.Default] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.MismatchedPowerCombination] = TErrorLevel.EL_Error;
            // One of the few EL_Fatal defaults. Fatal kinds rank highest when ordering by
            // relevance.
            errorLevels[TErrorKind.DuplicatedPort] = TErrorLevel.EL_Fatal;
            errorLevels[TErrorKind.OrphanedPort] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.IncompatibleAliases] = TErrorLevel.EL_Error;
            // EL_None by default, so this kind is not reported.
            errorLevels[TErrorKind.IncompatiblePackages] = TErrorLevel.EL_None;
            errorLevels[TErrorKind.MissingRequiredAliases] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.DoesntContainPackages] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.IncompatibleProperties] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ComponentUniqueIdError] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.NetUniqueIdError] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.MultipleNetsPatternSignalHarness] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MultipleNetsPatternBus] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.MultipleNetsPortBus] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MultipleNetsSignalHarnessSignalHarness] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MultipleNetsPortPattern] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MultipleNetsSupply] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MixedImplementationForComponent] = TErrorLevel.EL_Fatal;
            errorLevels[TErrorKind.ComponentImplementationNotFoundInChildDocument] = TErrorLevel.EL_Fatal;
            errorLevels[TErrorKind.ComponentImplementationNotFoundInSameDocument] = TErrorLevel.EL_Fatal;
            errorLevels[TErrorKind.NetNameSharedWithHierPort] = TErrorLevel.EL_Fatal;
            errorLevels[TErrorKind.NetHasMoreThanOneHierPort] = TErrorLevel.EL_Fatal;
            errorLevels[TErrorKind.NetNameSharedWithPowerObject] = TErrorLevel.EL_Fatal;
            errorLevels[TErrorKind.NetNameSharedWithHarness] = TErrorLevel.EL_Fatal;
            errorLevels[TErrorKind.StrayBusEntry] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.DuplicateSheetSymbolFilename] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.VariantModeInvalid] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ComponentsDifferentAlternatePart] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.ComponentsAlternatePartsNotSupported] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.AlternatePartParametersMissing] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.AlternatePartOptionsFlagsNotMatch] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.AlternatePartWrongParameters] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ComponentDisplayModeNotFound] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.DifferentPinQuantitiesInDisplayMode] = TErrorLevel.EL_Error;
            // EL_None by default, so this kind is not reported.
            errorLevels[TErrorKind.DifferentNamedPinsInDisplayMode] = TErrorLevel.EL_None;
            errorLevels[TErrorKind.InvalidPartId] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.PowerPortNameMissing] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.AlternatePartsNotSupported] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.DisplayModesNotSupported] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.PinsNotSymbolSpecific] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.ConstantsDifferentValue] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ProjectVariantNotSupported] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.VariantNameEmpty] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.VariantDescriptionEmpty] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ModifiersInVariantForNonExistentComponents] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.DuplicateDesignVariables] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.DifferentImplementationChildSheet] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.DifferentFootprintAlternateParts] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.DifferentOrderOfPinsAlternateParts] = TErrorLevel.EL_Fatal;
            errorLevels[TErrorKind.MissingImplementationParameterFile] = TErrorLevel.EL_Warning;
            // EL_None by default, so this kind is not reported.
            errorLevels[TErrorKind.AlternateDesignatorMissing] = TErrorLevel.EL_None;
            errorLevels[TErrorKind.AlternateDesignatorParametersMissing] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ConflictingSignalNameValue] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.DuplicateReferenceDesignators] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.DuplicateNetClasses] = TErrorLevel.EL_Fatal;
            errorLevels[TErrorKind.ParametersDifferent] = TErrorLevel.EL_Fatal;
            errorLevels[TErrorKind.ProjectVariantAlreadyExists] = TErrorLevel.EL_Fatal;
            errorLevels[TErrorKind.ParameterSetParameterHasEmptyName] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.ParameterSetParameterHasDuplicateName] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.ParameterSetParameterHasForbiddenName] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.ParameterSetParameterHasEmptyValue] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.ParameterSetParameterHasForbiddenValue] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.ParameterSetInvalidExpression] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ParameterSetDuplicateParameterSet] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ParameterSetParameterNameWasSanitized] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ParameterSetExpressToMGCPCBNotValidInMentor] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ParameterSetExpressToXPEDITIONNotValidInMentor] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ParameterSetExpressToXPEDITIONNotValidInMelnotro] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ParameterSetExpressToALLEGRONotValidInMentor] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ParameterSetExpressToALLEGRONotValidInMelnotro] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.ComponentShowHideParameterAreDifferent] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.NetsNotMatching] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.NetTopologyNotRecognized] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.ComponentPinNotMatchingByDesignator] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.ComponentPinNotMatchingByPinName] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.SharedPanelReference] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MissingOutputJobOption] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MissingOutputJobSetting] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.InvalidSimulationInstanceName] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MissingModelFile] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.InvalidSourceSignal] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.SourceSignalNotAssigned] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.NetTopologyMissingSource] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.MissingProjectOption] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.MissingInputFile] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.MissingMechanicalLayer] = TErrorLevel.EL_Error;
            errorLevels[TErrorKind.InvalidModelParameter] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MissingSourceSignalValue] = TErrorLevel.EL_Warning;
            // This EL_None group hides every ParameterSetUnsupported kind by default.
            errorLevels[TErrorKind.ParameterSetUnsupportedExpression] = TErrorLevel.EL_None;
            errorLevels[TErrorKind.ParameterSetUnsupportedUnit] = TErrorLevel.EL_None;
            errorLevels[TErrorKind.ParameterSetUnsupportedName] = TErrorLevel.EL_None;
            errorLevels[TErrorKind.ParameterSetUnsupportedValue] = TErrorLevel.EL_None;
            errorLevels[TErrorKind.ParameterSetUnsupportedScope] = TErrorLevel.EL_None;
            errorLevels[TErrorKind.ParameterSetUnsupportedType] = TErrorLevel.EL_None;
            errorLevels[TErrorKind.ParameterSetUnsupportedReference] = TErrorLevel.EL_None;
            errorLevels[TErrorKind.ParameterSetUnsupportedFunction] = TErrorLevel.EL_None;
            errorLevels[TErrorKind.MissingComponentLink] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MissingFootprintLink] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.MissingLibraryLink] = TErrorLevel.EL_Warning;
            errorLevels[TErrorKind.InvalidLayerStack] = TErrorLevel.EL_Error;
        }

    }
}
