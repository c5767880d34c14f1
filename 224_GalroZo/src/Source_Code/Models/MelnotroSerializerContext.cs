/*
 * Supplies Melnotro-specific naming, part numbers and BoM property lists to the serializer. The
 * product version is read once, in the static constructor. Part numbers come from one of three
 * places, in order: a value set through SetBOMPartNumber (BOM documents only), a "Part Number"
 * property, or the document's file name. GetBoMProperties works only with a
 * ConfigurationModelMelnotro configuration. It lists properties from the BoM template for BoM
 * types All, Top and Base, and from the catalog template for any other type.
 */
using DXP;
using EDP;
using GalroZo.Source_Code.Adapters;
using static GalroZo.Source_Code.Utils;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Serializer;
using SelsaRix.Serializer.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroZo.Source_Code.Models
{
	internal class MelnotroSerializerContext : SerializerContext
	{
		public static string MelnotroVersion { get; private set; }
		static MelnotroSerializerContext()
		{
			// Example: "Version 21.3" becomes "version 21.3", then " 21.3" once "version" is
			// removed, then "21.3" after trimming.
			MelnotroVersion = DXP.GlobalVars.Client.GetProductVersion().ToLower().Replace("version", string.Empty).Trim();
		}

		public override string SourceProductVersion => MelnotroVersion;
		public override string SourceProductName => Properties.Resources.SourceProductName;

		public override string GetSourceID(ICADEntity curDocument)
        {
			var fileName = GetFileNameWithoutException(curDocument.FilePath);

			// Example: SourceId "ABC" and FilePath "C:\lib\r.SchLib" give "ABC_r.SchLib"; with no
			// file path the result is "ABC_".
			return string.Format("{0}_{1}" , curDocument.SourceId, fileName);
		}

		private string bomPartNumber;

		public void SetBOMPartNumber(string partNumber)
		{
			bomPartNumber = partNumber;
		}

		public override string GetBoMDocumentName(string bomDocumentName)
		{
            if (Configuration?.BOMtype == EBOMType.Base)
            {
				return $"{bomDocumentName}";
			}

            return bomDocumentName;
		}

		protected override string GetPartNumber(ICADEntity curDocument)
		{
			// A non-blank value from SetBOMPartNumber applies only to documents of type BOM; parts
			// still use their own properties.
			if (curDocument.Type == CADEntityType.BOM && !string.IsNullOrWhiteSpace(bomPartNumber))
			{
				return bomPartNumber;
			}
			// The first match is taken if two properties are named "Part Number" in any letter case.
			var partNumber = curDocument.Properties?.FirstOrDefault(prop => string.Equals(prop.Name, "Part Number", StringComparison.OrdinalIgnoreCase))?.Value?.ToString();
			if (!string.IsNullOrWhiteSpace(partNumber))
			{
				return partNumber;
			}
			// Last fallback is the file name, which is null when the document has no path.
			return GetFileNameWithoutException(curDocument.FilePath);
		}

		public override IEnumerable<BoMDocumentItemProperty> GetBoMProperties(ICADEntity curDocument, EBOMType? bomType = null, bool catalogOrSaveItemContext = false)
		{
			if (curDocument != null)
			{
				var configurationData = Configuration as ConfigurationModelMelnotro;
				if (configurationData == null)
				{
					yield break;
				}

				bomType = bomType ?? Configuration.BOMtype; ;
				CADProperty cadProperty1 = new CADProperty("fileName", "File Name", GetFileNameWithoutException(curDocument.FilePath));
				CADProperty cadProperty2 = new CADProperty("configuration", "Configuration Name", curDocument.ConfigurationName);
				CADProperty cadProperty3 = new CADProperty("type", "Type", curDocument.Type);
				// The three built-in properties come before the document's own. The map below
				// keeps only the first entry for each name, ignoring case, so a document property
				// named "Type" or "File Name" is dropped.
				IEnumerable<CADProperty> cadProperties = new CADProperty[] { cadProperty1, cadProperty3, cadProperty2 }.Concat(curDocument?.Properties ?? Enumerable.Empty<CADProperty>());
				var bomTemplate = ConfigurationHelper.GetBoMTemplate(this.Configuration);
				var catalogTemplate = ConfigurationHelper.GetCatalogTemplate(this.Configuration);

				var cadPropertyMap = new Dictionary<string, CADProperty>(StringComparer.OrdinalIgnoreCase);

				foreach (var cadProperty in cadProperties)
				{
					var propertyName = cadProperty?.Name;
					if (propertyName != null && !cadPropertyMap.ContainsKey(propertyName))
					{
						cadPropertyMap.Add(propertyName, cadProperty);
					}
				}

				// When no type is passed, the configured one is used. Any value other than these
				// three skips to the catalog template branch.
				if (bomType == EBOMType.All || bomType == EBOMType.Top || bomType == EBOMType.Base)
				{
					// The library reference is yielded first, even when the BoM template is
					// missing or is the default.
					if (configurationData.IncludeLibRef)
					{
						var part = curDocument as PartEntity;
						if (part != null)
						{
							var cadPropertyLibReference = new CADProperty("bomProperty", "Library Reference (Default)", part.GetLibraryReference());
							yield return GetBoMProperty(curDocument, cadPropertyLibReference);
						}
					}
					if (bomTemplate == null)
					{
						yield break;
					}
					if (BOMTemplate.Default == bomTemplate)
					{
						yield break;
					}
					foreach (string name in bomTemplate)
					{
						// Names that a non-default catalog template also contains are skipped.
						// Missing names get a placeholder with a null value, and a null result
						// from GetBoMProperty is dropped.
						if (catalogTemplate == null || BOMTemplate.Default == catalogTemplate || !catalogTemplate.ContainsProperty(name))
						{
							CADProperty cadProperty;
							if (cadPropertyMap.ContainsKey(name))
							{
								cadProperty = cadPropertyMap[name];
							}
							else
							{
								// Create a placeholder if the property is missing, e.g. 'Part Type' for a Resistor.
								cadProperty = new CADProperty(name, name, null);
							}
							var output = GetBoMProperty(curDocument, cadProperty);
							if (output != null)
							{
								yield return output;
							}
						}
					}
					yield break;
				}

				// Unlike the BoM branch, only names found in the map are yielded; no placeholders
				// are made.
				if (catalogTemplate != null)
				{
					if (BOMTemplate.Default == catalogTemplate)
					{
						yield break;
					}

					foreach (string name in catalogTemplate)
					{
						if (name != null && cadPropertyMap.ContainsKey(name))
						{
							CADProperty cadProperty = cadPropertyMap[name];
							BoMDocumentItemProperty output = this.GetBoMProperty(curDocument, cadProperty);
							if (output != null)
							{
								yield return output;
							}
						}
					}

				}
			}
		}

		private string GetFileNameWithoutException(string fullFileName)
		{
			// Splits on backslash only and keeps the extension, so "C:\a\b.SchDoc" gives
			// "b.SchDoc"; a path without backslashes is returned whole.
			return string.IsNullOrEmpty(fullFileName) ? null : fullFileName.Split('\\').Last();
		}
	}
}
