/*
 * Describes one library's migration settings: the source library's name, type and kind, its
 * parameter names and which models it has, plus settable choices for how components, component
 * templates, symbols, footprints and simulations are named, placed in folders, revisioned and
 * given life cycles. Each configuration carries its own IMigrationDirectoryService, whose list
 * queries in turn take arrays of configurations. Parameter mappings, part choice mappings and
 * violation settings are held in get-only lists.
 */
using System.Collections.Generic;
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Contracts.Interfaces;

public interface ILibraryConfiguration : ILibraryMigratorEntity
{
	public string Name { get; }
	public RT_IntegratedLibrary.TLibraryType Type { get; }
	public TLibraryKind Kind { get; }

	public IMigrationDirectoryService MigrationDirectoryService { get; }

	/// <summary>
	/// Get-only lists cannot be replaced by callers, but their contents can still be edited through
	/// the returned reference.
	/// </summary>
	public List<string> ParameterNameList { get; }
	public string GroupParameterName { get; }

	public string NativeComponentTypeName { get; }

	/// <summary>
	/// The Has flags are read-only, unlike the settable SymbolIncluded, FootprintIncluded,
	/// SimulationIncluded and IncludeDatasheets flags.
	/// </summary>
	public bool HasSymbolModel { get; }
	public bool HasFootprintModel { get; }
	public bool HasSimulationModel { get; }
	public bool HasDatasheet { get; }

	public void ResetToDefault();
	/// <summary>
	/// Paired with ResetToDefault so callers can ask whether a reset applies before making it;
	/// nothing here forces that order.
	/// </summary>
	public bool CanResetToDefault();

	ValueSettingsString ComponentType { get; set; }
	ValueSettingsComponentTemplate ComponentTemplate { get; set; }
	List<ParameterMapping> ParameterMappingList { get; }
	List<PartChoiceMapping> PartChoiceMappingList { get; }

	ValueSettingsString ComponentNamingScheme { get; set; }
	ValueSettingsString ComponentFolderPath { get; set; }
	RevisionNamingScheme ComponentRevisionNamingScheme { get; set; }
	LifeCycleDefinition ComponentLifeCycleDefinition { get; set; }
	ValueSettingsString ComponentUniqueField { get; set; }

	ValueSettingsString ComponentTemplateNamingScheme { get; set; }
	ValueSettingsString ComponentTemplateFolderPath { get; set; }
	RevisionNamingScheme ComponentTemplateRevisionNamingScheme { get; set; }
	LifeCycleDefinition ComponentTemplateLifeCycleDefinition { get; set; }

	bool SymbolIncluded { get; set; }
	ValueSettingsString SymbolNamingScheme { get; set; }
	ValueSettingsString SymbolFolderPath { get; set; }
	RevisionNamingScheme SymbolRevisionNamingScheme { get; set; }
	LifeCycleDefinition SymbolLifeCycleDefinition { get; set; }

	bool FootprintIncluded { get; set; }
	ValueSettingsString FootprintNamingScheme { get; set; }
	ValueSettingsString FootprintFolderPath { get; set; }
	RevisionNamingScheme FootprintRevisionNamingScheme { get; set; }
	LifeCycleDefinition FootprintLifeCycleDefinition { get; set; }

	bool SimulationIncluded { get; set; }
	ValueSettingsString SimulationNamingScheme { get; set; }
	ValueSettingsString SimulationFolderPath { get; set; }
	RevisionNamingScheme SimulationRevisionNamingScheme { get; set; }
	LifeCycleDefinition SimulationLifeCycleDefinition { get; set; }

	bool IncludeDatasheets { get; set; }

	List<ViolationSettingsBase> ViolationConfigList { get; }
}
