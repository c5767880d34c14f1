/*
 * Lists the checks that can raise a violation, in groups: a general custom kind, component and
 * library checks, then duplicate, length and parameter checks. Members take implicit values from
 * zero in declaration order, so inserting or reordering members changes the numeric value of every
 * later member.
 */
namespace LibraryMigrator.Contracts.Violations;

public enum ViolationKind
{
	GeneralCustom,

	ComponentTemplateIsDuplicated,
	ComponentTemplatePriorityLibraryHasErrors,
	ComponentParameterValueIsInvalid,
	ComponentHasNoModels,
	ComponentSymbolNotFound,
	ComponentTemplateNotFound,
	ComponentTemplateHasErrors,
	ComponentFootprintNotFound,
	ComponentSimulationFileNotFound,
	ComponentDatasheetNotFound,
	ComponentTypeIsUndefined,
	ComponentHRIDIsEmpty,
	ComponentHRIDIsDuplicated,
	ComponentHRIDIsAlreadyReleased,
	ComponentPinMappingNotSupported,
	ComponentSimulationParametersSkipped,
	LibraryParameterMappingIsInvalid,
	LibraryPartChoiceMappingIsInvalid,
	LibrarySettings,

	ComponentIsDuplicatedByParameter,
	ComponentIsDuplicatedByPartChoice,
	ComponentRequiredParameterValueIsEmpty,
	ComponentDescriptionLengthTooLong,
	ComponentModelDescriptionLengthTooLong,
	ComponentModelHasDuplicatesModelsByGeometry,
	ComponentParameterIsSystem
}
