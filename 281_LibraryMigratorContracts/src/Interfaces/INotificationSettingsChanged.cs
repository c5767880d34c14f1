/*
 * A callback contract for settings edits: adding, removing and changing parameter mappings,
 * including changes to their server parameter, source parameter or type; adding, changing and
 * removing part choice mappings; and changing the level for a ViolationKind. Change methods carry
 * old and new values. Mappings are identified by server parameter name, or by the pair of name and
 * part number fields.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Contracts.Interfaces;

public interface INotificationSettingsChanged
{
	void ParameterMappingAdded(string serverParameter, string sourceParameter, string type);
	void ParameterMappingRemoved(string serverParameter);
	void ParameterMappingServerParameterChanged(string oldValue, string newValue);
	void ParameterMappingSourceParameterChanged(string serverParameter, string type, string oldSourceParameter, string newSourceParameter);
	void ParameterMappingTypeChanged(string serverParameter, string sourceParameter, string type);
	void PartChoiceMappingAdded(string nameFieldName, string partNumberFieldName);
	void PartChoiceMappingChanged(string oldNameFieldName, string oldPartNumberFieldName, string newNameFieldName, string newPartNumberFieldName);
	void PartChoiceMappingRemoved(string nameFieldName, string partNumberFieldName);
	void ViolationLevelChanged(ViolationKind kind, ViolationLevel level);
}
