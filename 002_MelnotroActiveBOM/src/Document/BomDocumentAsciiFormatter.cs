/*
 * Reads and writes a BOM document as a sequence of named parameter records, turning each record
 * into or out of document options, catalog entries, part extra data and lifecycle data. Reading
 * walks the records in file order and keeps the latest catalog item, parent catalog item,
 * manufacturer part extra parameter set and lifecycle provider collection as running state, so
 * child records attach to whichever owner record came before them. Check levels from both check
 * record kinds are gathered during the loop and applied once at the end. Writing emits the
 * document record, then the options, then lifecycles and the catalog, then part extra data,
 * placing owners ahead of their children as reading expects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Options;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Options;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Document
{
	internal sealed partial class BomDocumentAsciiFormatter : ParametricDocumentAsciiFormatter
	{
		protected override Encoding GetEncoding()
		{
			return BOM.EncodingUtils.Default;
		}

		protected override object ReadRecords(ParametricDocumentReader reader)
		{
			var document = BomDocument.Factory.CreateDocument();
			string recordName;
			IParameterList parameters;
			// Owner for PartChoice, Solution and ManufacturerLink records; both CatalogItem and
			// AlternateItem records replace it, so children that follow an alternate item attach
			// to that alternate.
			IActiveBomCatalogItem catalogItem = null;
			// Changes only on CatalogItem records, so consecutive AlternateItem records all attach
			// to the same top-level item rather than nesting under each other.
			IActiveBomCatalogItem parentCatalogItem = null;
			IManufacturerPartExtraParameters manufacturerPartExtraParameters = null;
			// Collects check levels from both CheckOptions and ExternalCheckOptions records so
			// they can be applied together after the loop.
			List<KeyValuePair<string, string>> extraCheckChecks = new List<KeyValuePair<string, string>>();
			// Stays null until the first PartLifecycleProvider record creates it.
			PartLifecycleProviders? partLifecycleProviders = null;
			while (reader.ReadRecord(out recordName, out parameters))
			{
				// Names that match no known kind map to Unknown, which no case handles, so such
				// records are skipped.
				var recordKind = recordName.ToEnum(BomRecordKind.Unknown);
				switch (recordKind)
				{
					case BomRecordKind.BOM:
						ExportImportHelper.AsImportable<IParameterList>(document).ImportFrom(parameters);
						break;

					case BomRecordKind.GeneralOptions:
						ExportImportHelper.AsImportable<IParameterList>(document.Options.General).ImportFrom(parameters);
						break;

					case BomRecordKind.SortOrderOptions:
						// The '!' separator matches the AsString('!', true) used for this option
						// in WriteDocumentOptions.
						document.Options.SortOrder.Set(parameters.Get("SortOrder", ""), '!');
						break;

					case BomRecordKind.GroupOrderOptions:
						document.Options.GroupOrder.Set(parameters.Get("GroupOrder", ""), '!');
						break;

					case BomRecordKind.VisibleOrderOptions:
						document.Options.VisibleOrder.Set(parameters.Get("VisibleOrder", ""), '!');
						break;

					case BomRecordKind.VisibleOrderOptions2:
						ExportImportHelper.AsImportable<IParameterList>(document.Options.VisibleOrder2.Value).ImportFrom(parameters);
						break;

					case BomRecordKind.CustomColumns:
						document.Options.CustomColumns.Value.Set(parameters.Get("CustomColumns", ""), '!');
						break;

					case BomRecordKind.ColumnsAliases:
						document.Options.ColumnsAliases.Value.Set(parameters.Get("ColumnsAliases", ""), '!');
						break;

					case BomRecordKind.FilterOptions:
						document.Options.Filter = parameters.Get("Filter", "");
						break;

					case BomRecordKind.CheckGroupCompParamsOptions:
						// The options are parsed first and then copied into the catalog, so both
						// hold the same group parameter set; this option uses ',' rather than '!'
						// on both read and write.
						document.Options.GroupParameters.Set(parameters.Get("CheckGroupCompParams", ""), ',');
						((IBomCatalog)document.Catalog).GroupParameters.Set(document.Options.GroupParameters);
						break;

					case BomRecordKind.ManufacturerLinkOptions:
						document.Options.ManufacturerLinkParameters.Value.Set(parameters.Get("ManufacturerLinkParameters", ""), '!');
						((IBomCatalog)document.Catalog).ManufacturerLinkParameters.Set(document.Options.ManufacturerLinkParameters.Value);
						break;

					case BomRecordKind.Catalog:
						ExportImportHelper.AsImportable<IParameterList>(document.Catalog).ImportFrom(parameters);
						break;

					case BomRecordKind.CatalogItem:
						// If the factory returns null, catalogItem becomes null and the following
						// PartChoice, Solution, ManufacturerLink and AlternateItem records are
						// dropped until the next CatalogItem record.
						catalogItem = document.Catalog.Factory.CreateItem(document.Catalog, parameters);
						parentCatalogItem = catalogItem;
						if (catalogItem != null)
							document.Catalog.Items.Add(catalogItem);
						break;

					case BomRecordKind.PartChoice:
						if (catalogItem != null)
						{
							var partChoice = document.Catalog.Factory.CreatePartChoice(parameters);
							if (partChoice != null)
								catalogItem.PartChoices.Add(partChoice);
						}
						break;

					case BomRecordKind.Solution:
						if (catalogItem != null)
						{
							var solution = document.Catalog.Factory.CreateSolution(catalogItem, parameters);
							if (solution != null)
								catalogItem.AsObject().Solutions.Add(solution);
						}
						break;

					case BomRecordKind.Item:
						// Instances attach through their own CatalogItem property rather than the
						// tracked catalogItem, so Item records need not directly follow their
						// catalog item; a null result from the factory is skipped.
						var itemInstance = document.Catalog.Factory.CreateItemInstance(document.Catalog, parameters);
						itemInstance?.CatalogItem.ItemInstances.Add(itemInstance);
						break;

					case BomRecordKind.AlternateItem:
						if (parentCatalogItem != null)
						{
							// A null alternate also clears catalogItem, so child records after it
							// are dropped until another item record arrives.
							catalogItem = document.Catalog.Factory.CreateAlternateItem(parentCatalogItem, parameters);
							if (catalogItem != null)
								((IBomCatalogItem)parentCatalogItem).AlternateItems.Add(catalogItem);
						}
						break;

					case BomRecordKind.FavoriteSuppliers:
						ExportImportHelper.AsImportable<IParameterList>(document.Options.FavoriteSuppliers.Value).ImportFrom(parameters);
						break;

					case BomRecordKind.CheckOptions:
					case BomRecordKind.ExternalCheckOptions:
						// Both check record kinds store their levels under the same CheckLevels
						// key as a '!'-separated list with '"' quoting.
						var checks = ParameterList.FromString(parameters.Get("CheckLevels", ""), '!', true, '"');
						extraCheckChecks.AddRange(checks);
						// External check ids are also handed to the part extra data provider,
						// while their levels still go into the combined list applied after the
						// loop.
						if (recordKind == BomRecordKind.ExternalCheckOptions)
							document.Catalog.PartExtraDataProvider.ImportExtraChecksFromParameters(checks);
						break;

					case BomRecordKind.LineNumberingOptions:
						ExportImportHelper.AsImportable<IParameterList>(document.Options.LineNumbering.Value).ImportFrom(parameters);
						break;

					case BomRecordKind.BOMSet:
						IBomSet bomSet = new BomSet();
						ExportImportHelper.AsImportable<IParameterList>(bomSet).ImportFrom(parameters);
						document.Options.BomSets.Value.AddNewBomSet(bomSet);
						break;

					case BomRecordKind.ManufacturerLink:
						var link = document.Catalog.Factory.CreateManufacturerLink(parameters);
						// The link is created even without a current catalog item but is only
						// stored when one exists.
						if (link != null && catalogItem != null)
							((IBomCatalogItem)catalogItem).ManufacturerLinks.Add(link);
						break;

					case BomRecordKind.PartExtraDataProviders:
						document.Catalog.PartExtraDataProvider.ImportPartExtraDataProviders(parameters);
						break;

					case BomRecordKind.PartExtraParameterDefinitions:
						document.Catalog.PartExtraDataProvider.ImportPartExtraParameterDefinitions(parameters);
						break;

					case BomRecordKind.ManufacturerPartExtraParameters:
						// Each such record replaces the current set, so ExtraParameterReferences
						// records attach to the most recent one.
						manufacturerPartExtraParameters = document.Catalog.PartExtraDataProvider.ImportManufacturerPartExtraParameters(parameters);
						break;

					case BomRecordKind.ExtraParameterReferences:
						if (manufacturerPartExtraParameters != null)
							manufacturerPartExtraParameters.ImportDocumentReference(parameters);
						break;

					case BomRecordKind.PartLifecycleProvider:
						// create lifecycle provider and import data
						var provider = new PartLifecycleProvider();
						ExportImportHelper.AsImportable<IParameterList>(provider).ImportFrom(parameters);
						if (partLifecycleProviders == null)
							partLifecycleProviders = new PartLifecycleProviders(PartLifecycleProviderSource.Template, null);
						partLifecycleProviders.Add(provider);
						break;

					case BomRecordKind.PartLifecycle:
						var lifecycle = new PartLifecycle();
						ExportImportHelper.AsImportable<IParameterList>(lifecycle).ImportFrom(parameters);
						// Only providers read earlier can be found, so provider records must
						// precede their lifecycle records, which is the order WriteLifecycles
						// emits; with no providers read, Provider stays null.
						lifecycle.Provider = partLifecycleProviders?.GetProvider(lifecycle.ProviderId);
						break;
				}
			}
			// Applied once after all records so regular and external levels land in a single Set
			// call.
			document.Options.CheckOptions.Value.Set(ParameterList.FromEnumerable(extraCheckChecks));
			// The catalog's provider collection is replaced only when at least one provider record
			// was read.
			if (partLifecycleProviders != null)
				((IBomCatalog)document.Catalog).PartLifecycleProviders = partLifecycleProviders;
			return document;
		}

		protected override void WriteRecords(ParametricDocumentWriter writer, object obj)
		{
			var document = obj as IBomDocument;
			// Any object that is not an IBomDocument, null included, is rejected with a
			// BomException.
			if (document == null)
				throw new BomException("IBomDocument support required.");
			WriteDocument(writer, document);
		}

		private void WriteDocument(ParametricDocumentWriter writer, IBomDocument document)
		{
			// This order places options before the catalog and part extra data, matching the
			// owner-before-child assumptions in ReadRecords.
			WriteRecord(writer, BomRecordKind.BOM, document);
			WriteDocumentOptions(writer, document);
			WriteCatalog(writer, document.Catalog);
			WritePartExtraData(writer, document);
		}

		/// <summary>
		/// Keeps only aliases whose text differs from the provider's alias for that column; for
		/// example, if the provider maps "X" to "Y" and the document also maps "X" to "Y", that
		/// alias is dropped. string.Equals here is ordinal and case-sensitive.
		/// </summary>
		private IColumnsAliasesOption ExcludeDefaultColumnsAliases(IColumnsAliasesOption columnsAliases, IBomDocument document)
		{
			// exclude "default" column aliases
			var tmpColumnsAliases = new TupleList<string, string>();
			foreach (var alias in columnsAliases)
			{
				if (!string.Equals(document.Catalog.PartExtraDataProvider.GetParameterAlias(alias.Item1), alias.Item2))
					tmpColumnsAliases.Add(alias);
			}
			return new ColumnsAliasesOption(tmpColumnsAliases);
		}

		private void WriteDocumentOptions(ParametricDocumentWriter writer, IBomDocument document)
		{
			var options = document.Options;
			WriteRecord(writer, BomRecordKind.GeneralOptions, options.General);
			WriteRecord(writer, BomRecordKind.SortOrderOptions, "SortOrder", options.SortOrder.AsString('!', true));
			WriteRecord(writer, BomRecordKind.GroupOrderOptions, "GroupOrder", options.GroupOrder.AsString('!', true));
			WriteRecord(writer, BomRecordKind.VisibleOrderOptions, "VisibleOrder", options.VisibleOrder.AsString('!', true));
			// The cast to object makes overload resolution pick the exporting overload.
			WriteRecord(writer, BomRecordKind.VisibleOrderOptions2, (object)options.VisibleOrder2.Value);
			WriteRecord(writer, BomRecordKind.CustomColumns, "CustomColumns", options.CustomColumns.Value.AsString('!', true));
			// Default aliases are stripped before writing so only document-specific aliases are
			// stored.
			var columnsAliases = ExcludeDefaultColumnsAliases(options.ColumnsAliases.Value, document);
			WriteRecord(writer, BomRecordKind.ColumnsAliases, "ColumnsAliases", columnsAliases.AsString('!', true));
			WriteRecord(writer, BomRecordKind.FilterOptions, "Filter", options.Filter);
			WriteRecord(writer, BomRecordKind.CheckGroupCompParamsOptions, "CheckGroupCompParams",
				options.GroupParameters.AsString(',', true));
			WriteRecord(writer, BomRecordKind.ManufacturerLinkOptions, "ManufacturerLinkParameters", options.ManufacturerLinkParameters.Value.AsString('!', true));
			WriteRecord(writer, BomRecordKind.FavoriteSuppliers, options.FavoriteSuppliers.Value);
			WriteCheckOptions(writer, document);
			WriteRecord(writer, BomRecordKind.LineNumberingOptions, options.LineNumbering.Value);
			WriteBomSetOptions(writer, options.BomSets.Value.Items);
		}

		/// <summary>
		/// Splits the document's check levels into two records: ids known as extra checks go to
		/// ExternalCheckOptions and all others to CheckOptions. Every extra check is written, with
		/// its default level unless the document overrides it; for example, extra checks {A:
		/// default Warning} and document levels {A: Error, B: Info} give CheckOptions B=Info and
		/// ExternalCheckOptions A=Error.
		/// </summary>
		private void WriteCheckOptions(ParametricDocumentWriter writer, IBomDocument document)
		{
			// exclude extra part checks
			var regularChecks = new TupleList<string, IssueLevel?>();
			var extraChecks = document.Catalog.PartExtraDataProvider.GetExtraChecks()
				.ToDictionary(check => check.Id, check => check.DefaultLevel);
			foreach (var check in document.Options.CheckOptions.Value)
			{
				var checkId = check.Item1;
				var checkLevel = check.Item2;
				if (extraChecks.ContainsKey(checkId))
					extraChecks[checkId] = checkLevel.GetValueOrDefault();
				else
					regularChecks.Add(check);
			}
			var checkOptions = new BomCheckOptions();
			checkOptions.Set(regularChecks);
			var externalCheckOptions = new BomCheckOptions();
			externalCheckOptions.Set(extraChecks.Select(extraCheck => System.Tuple.Create(extraCheck.Key, new IssueLevel?(extraCheck.Value))));
			WriteRecord(writer, BomRecordKind.CheckOptions, "CheckLevels", checkOptions.AsString('!', true));
			WriteRecord(writer, BomRecordKind.ExternalCheckOptions, "CheckLevels", externalCheckOptions.AsString('!', true));
		}

		private void WriteBomSetOptions(ParametricDocumentWriter writer, IEnumerable<IBomSet> bomSets)
		{
			foreach (var bomSet in bomSets)
				WriteRecord(writer, BomRecordKind.BOMSet, bomSet);
		}

		private void WritePartExtraData(ParametricDocumentWriter writer, IBomDocument document)
		{
			var provider = document.Catalog.PartExtraDataProvider;
			// Field names are taken from the first element of each VisibleOrder entry.
			var fields = document.Options.VisibleOrder.Select(x => x.Item1);
			// no extra part parameters if there are no field (parameter) names
			if (!provider.SelectPartExtraParameterFields(fields).Any())
				return;
			var parameterDefinitions = provider.ParameterDefinitions;
			var providers = document.Catalog.PartExtraDataProvider.GetPartExtraDataProviders(parameterDefinitions);
			WriteRecord(writer, BomRecordKind.PartExtraDataProviders, providers, false);
			WriteRecord(writer, BomRecordKind.PartExtraParameterDefinitions, parameterDefinitions, false);
			// Uses every catalog item, alternates included, unlike WriteCatalog, which filters
			// alternates out.
			var manufacturerParts = document.Catalog.Items
				.SelectMany(item => item.Solutions)
				.Where(solution => solution.HasManufacturerData())
				.Select(solution => provider.GetManufacturerPartKey(solution.Manufacturer, solution.ManufacturerPartNo))
				.ToList();
			foreach (var parameters in provider.GetManufacturerPartExtraParameters(manufacturerParts))
			{
				// Each parameter set record is followed directly by its reference records,
				// matching ReadRecords, where references attach to the latest set.
				WriteRecord(writer, BomRecordKind.ManufacturerPartExtraParameters, parameters, false);
				foreach (var parameter in parameters)
				{
					if (parameter.DocumentReferences != null)
						foreach (var parameterReference in parameter.DocumentReferences)
						{
							// Each reference record carries the owning parameter's definition id
							// together with the reference's own exported fields.
							var data = new ParameterList { ["ParameterId"] = parameter.Definition.Id };
							ExportImportHelper.AsExportable<IParameterList>(parameterReference).ExportTo(data);
							WriteRecord(writer, BomRecordKind.ExtraParameterReferences, data, false);
						}
				}
			}
		}

		private void WriteCatalog(ParametricDocumentWriter writer, IActiveBomCatalog catalog)
		{
			// Alternate items are excluded, so this method writes CatalogItem records and Item
			// instance records only for top-level items.
			var items = catalog.Items.Where(_ => !_.IsAlternateItem).ToList();
			WriteLifecycles(writer, catalog, items);
			WriteRecord(writer, BomRecordKind.Catalog, catalog);
			// All catalog item records come before any Item record, so every instance's catalog
			// item has already been read back.
			foreach (var item in items)
				WriteCatalogItem(writer, BomRecordKind.CatalogItem, item);
			foreach (var item in items)
			{
				foreach (var instance in item.ItemInstances)
				{
					WriteRecord(writer, BomRecordKind.Item, instance);
				}
			}
		}

		private void WriteLifecycles(ParametricDocumentWriter writer, IActiveBomCatalog catalog, IEnumerable<IActiveBomCatalogItem> items)
		{
			var providers = ((IBomCatalog)catalog).PartLifecycleProviders;
			// Without a provider collection, no lifecycle records are written.
			if (providers == null)
				return;

			// Gathers the distinct lifecycle ids referenced by part choices of the top-level
			// items.
			var itemLifecycleIds = items
				.SelectMany(item => item.PartChoices)
				.Where(partChoice => partChoice.Lifecycles != null)
				.SelectMany(partChoice => partChoice.Lifecycles)
				.Distinct()
				.ToList();
			// Only referenced lifecycles are written, grouped by provider, with each provider
			// record followed by its lifecycles so ReadRecords can resolve them.
			foreach (var providerGroup in providers
				.SelectMany(provider => provider.Lifecycles)
				.Where(lifecycle => itemLifecycleIds.Any(id => lifecycle.Equals(id)))
				.GroupBy(lifecycle => lifecycle.Provider).ToList())
			{
				var provider = providerGroup.Key;
				WriteRecord(writer, BomRecordKind.PartLifecycleProvider, provider);
				foreach (var lifecycleGroup in providerGroup)
				{
					WriteRecord(writer, BomRecordKind.PartLifecycle, lifecycleGroup);
				}
			}
		}

		private void WriteRecord(ParametricDocumentWriter writer, BomRecordKind recordKind, object obj, bool nameToUpper = true)
		{
			var parameters = new ParameterList();
			// Any object written here must support export to an IParameterList.
			ExportImportHelper.AsExportable<IParameterList>(obj).ExportTo(parameters);
			WriteRecord(writer, recordKind, parameters, nameToUpper);
		}

		private void WriteRecord(ParametricDocumentWriter writer, BomRecordKind recordKind, string paramName, string paramValue, bool nameToUpper = true)
		{
			var parameters = new ParameterList();
			parameters[paramName] = paramValue;
			WriteRecord(writer, recordKind, parameters, nameToUpper);
		}

		private void WriteRecord(ParametricDocumentWriter writer, BomRecordKind recordKind, IParameterList parameters, bool nameToUpper)
		{
			// The record name is the enum's string form, which ReadRecords maps back with ToEnum.
			writer.WriteRecord(recordKind.ToEnumString(), parameters, nameToUpper);
		}
	}
}
