using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using SelsaRix.ConfigurationStore.Enums;

namespace SelsaRix.ConfigurationStore.Models
{
	public static class ConfigurationHelper
	{
		/// <summary>
		/// Getting the configuration of the configuration model with the given name. Returns null if there is no such model.
		/// </summary>
		/// <param name="cfgModelName">name of the configuration model class</param>
		/// <returns></returns>
		public static ConfigurationModel GetConfigurationModelByName(string cfgModelName)
		{
			// The name is looked up case-insensitively and only in this namespace, so
			// "configurationmodelrevit" resolves too; any other namespace yields null.
			var type = Type.GetType($"SelsaRix.ConfigurationStore.Models.{cfgModelName}", false, true);
			if (null == type)
				return null;

			// ConfigurationStore<T> is only known at runtime here, so the call goes through
			// dynamic and fails at runtime, not compile time, if GetConfiguration is missing.
			dynamic configurationStore = Activator.CreateInstance(typeof(ConfigurationStore<>).MakeGenericType(type));
			return (ConfigurationModel)configurationStore.GetConfiguration();
		}

		public static string GetSourceProductName(this ConfigurationModel cfgModel)
		{
			switch (cfgModel)
			{
				case ConfigurationModelInventor _:
					return "Autodesk Inventor";
				case ConfigurationModelSolidWorksAddIn _:
					return "SOLIDWORKS Workgroup PDM";
				case ConfigurationModelSolidEdge _:
					return "Solid Edge";
				case ConfigurationModelSolidWorksPDM _:
					return "SOLIDWORKS PDM";
				default:
					return GetCadSystemName(cfgModel);
			}
		}


		/// <summary>
		/// returns cad system description (name) from the configuration model (class).
		/// </summary>
		/// <param name="configuration">configuration of CAD system</param>
		/// <returns>cad system description (name)</returns>
		public static string GetCadSystemName(this ConfigurationModel configuration)
		{
			// The product name is the class name minus "ConfigurationModel", e.g.
			// ConfigurationModelRevit gives "Revit"; renaming a model class moves its data folder.
			return configuration.GetType().Name.Replace("ConfigurationModel", string.Empty);
		}

		/// <summary>
		/// Returns the CAD report description (the account type name in MDS) for the profile
		/// </summary>
		/// <param name="cfgModel"></param>
		/// <returns></returns>
		public static string GetCadSystemDisplayName(this ConfigurationModel cfgModel)
		{
			switch (cfgModel)
			{
				case ConfigurationModelInventor _:
					return "Inventor";
				case ConfigurationModelSolidEdge _:
					return "SolidEdge";
				case ConfigurationModelSolidWorksPDM _:
				case ConfigurationModelSolidWorksAddIn _:
				case ConfigurationModelSolidWorksShell _:
					return "SolidWorks";
				default:
					return GetCadSystemName(cfgModel);
			}
		}

		public static string GetSelectedCatalogName(this ConfigurationModel cfgModel)
		{
			// An empty catalog name falls back to the default rather than being sent as-is.
			if (string.IsNullOrEmpty(cfgModel.SelsaRixCatalog.Name))
				return GetDefaultCatalogName(cfgModel);

			return cfgModel.SelsaRixCatalog.Name;
		}

		public static string GetDefaultCatalogName(this ConfigurationModel cfgModel)
		{
			// Uses the display name, so every SolidWorks flavour shares the default catalog
			// "SolidWorks Items".
			return GetCadSystemDisplayName(cfgModel) + " Items";
		}

		/// <summary>
		/// returns application data folder regarding to the CAD system type. 
		/// </summary>
		/// <param name="configuration">configuration of CAD system</param>
		/// <returns>application data folder path</returns>
		public static string GetAppDataFolder(this ConfigurationModel configuration)
		{
			var cadSystemName = GetCadSystemName(configuration);
			// Each CAD system gets its own subfolder under the roaming profile, e.g.
			// ...\SelsaRix\Inventor.
			return $@"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\SelsaRix\{cadSystemName}";
		}

		/// <summary>
		/// returns log folder path. 
		/// </summary>
		/// <param name="configuration">configuration of CAD system</param>
		/// <returns>log folder path</returns>
		public static string GetLogFolder(this ConfigurationModel configuration)
		{
			return $@"{GetAppDataFolder(configuration)}\logs";
		}

		/// <summary>
		/// returns the ProgramData folder path. we use the same folder for all clients
		/// </summary>
		/// <param name="configuration">configuration of CAD system</param>
		/// <returns>the ProgramData folder path</returns>
		public static string GetProgramDataFolder(this ConfigurationModel configuration)
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		}

		/// <summary>
		/// returns log folder path for the uploader. 
		/// it does not depend on the CAD system, use the same for all CAD system
		/// </summary>
		/// <param name="configuration">configuration of CAD system</param>
		/// <returns>log folder path</returns>
		public static string GetUploaderLogFolder(this ConfigurationModel configuration)
		{
			// ProgramData is machine-wide, so this folder is shared by every user and every CAD
			// system.
			return Path.Combine(configuration.GetProgramDataFolder(), "SelsaRix", "BackgroundUploader", "logs");
		}

		/// <summary>
		/// returns log drawing folder path. 
		/// </summary>
		/// <param name="configuration">configuration of CAD system</param>
		/// <returns>log drawing folder path</returns>
		public static string GetDrawingFolder(this ConfigurationModel configuration)
		{
			return $@"{GetAppDataFolder(configuration)}\Drawing";
		}

		/// <summary>
		/// Method returns a full path to the folder containing 3D PDFs
		/// </summary>
		/// <param name="configuration"></param>
		/// <returns></returns>
		public static string Get3DPdfFolder(this ConfigurationModel configuration)
		{
			return $@"{GetAppDataFolder(configuration)}\Pdf3D";
		}

		/// <summary>
		/// Method returns a full path to the folder containing 2D PDFs
		/// </summary>
		/// <param name="configuration"></param>
		/// <returns></returns>
		public static string Get2DPdfFolder(this ConfigurationModel configuration)
		{
			return $@"{GetAppDataFolder(configuration)}\Pdf2D";
		}

		/// <summary>
		/// returns thumbnail folder path. 
		/// </summary>
		/// <param name="configuration">configuration of CAD system</param>
		/// <returns>thumbnail folder path</returns>
		public static string GetThumbnailFolder(this ConfigurationModel configuration)
		{
			return $@"{GetAppDataFolder(configuration)}\Thumbnail";
		}

		/// <summary>
		/// returns Solid Edge Dxf file folder path. 
		/// </summary>
		/// <param name="configuration">configuration of CAD system</param>
		/// <returns>Solid Edge Dxf file folder path</returns>
		public static string GetDxfFolder(this ConfigurationModel configuration)
		{
			return $@"{GetAppDataFolder(configuration)}\DXF";
		}

		/// <summary>
		/// Gets the BoM template template with properties from template.
		/// If there is no chosen template, or if the template does not exist, returns the default template.
		/// </summary>
		/// <param name="configuration"></param>
		public static BOMTemplate GetBoMTemplate(this ConfigurationModel configuration)
		{
			// no template is chosen from the list of templates, meaning select all properties.
			if (string.IsNullOrEmpty(configuration.BomTemplate))
				return BOMTemplate.Default;

			if (configuration.Templates == null)
				return BOMTemplate.Default;

			// Names compare ordinally and case-sensitively; the first match wins when names
			// repeat.
			var chosenTemplate = configuration.Templates.FirstOrDefault(t => string.Equals(t.Name, configuration.BomTemplate));
			return chosenTemplate ?? BOMTemplate.Default;
		}

		/// <summary>
		/// Gets the catalog template with properties from template.
		/// If there is no chosen template, or if the template does not exist, returns the default template.
		/// </summary>
		/// <param name="configuration"></param>
		public static BOMTemplate GetCatalogTemplate(this ConfigurationModel configuration)
		{
			// no template is chosen from the list of templates, meaning select all properties.
			if (string.IsNullOrEmpty(configuration.CatalogTemplate))
				return BOMTemplate.Default;

			if (configuration.Templates == null)
				return BOMTemplate.Default;

			var chosenTemplate = configuration.Templates.FirstOrDefault(t => string.Equals(t.Name, configuration.CatalogTemplate));
			return chosenTemplate ?? BOMTemplate.Default;
		}

		/// <summary>
		/// Gets the Update Properties template with properties from template.
		/// If there is no chosen template, or if the template does not exist, returns the default template.
		/// </summary>
		/// <param name="configuration"></param>
		public static BOMTemplate GetUpdatePropertiesTemplate(this ConfigurationModel configuration)
		{
			// no template is chosen from the list of templates, meaning select all properties.
			if (string.IsNullOrEmpty(configuration.PropertyTemplate))
				return BOMTemplate.Default;

			// Update-properties templates live in their own list, separate from the BoM and
			// catalog templates.
			if (configuration.PropertiesTemplate == null)
				return BOMTemplate.Default;

			var chosenTemplate = configuration.PropertiesTemplate.FirstOrDefault(t => string.Equals(t.Name, configuration.PropertyTemplate));
			return chosenTemplate ?? BOMTemplate.Default;
		}

		/// <summary>
		/// Returns the template to use for current configuration, based on the configuration type
		/// </summary>
		/// <param name="configuration"></param>
		/// <returns></returns>
		public static BOMTemplate GetActiveTemplate(this ConfigurationModel configuration)
		{
			// The BOM template in the UI also handles catalogs, but it is saved in a different variable
			if (EBOMType.PartCatalog == configuration.BOMtype || EBOMType.ItemToCatalog == configuration.BOMtype)
				return configuration.GetCatalogTemplate();

			return configuration.GetBoMTemplate();
		}

		public static bool CheckConfiguration(this ConfigurationModel configuration)
		{
			// Only checks that credentials are present, not that they are valid.
			if (string.IsNullOrEmpty(configuration.UserLogin) || string.IsNullOrEmpty(configuration.UserPassword))
				return false;

			return true;
		}

		/// <summary>
		/// the method serializes the configuration model to the xml file given
		/// </summary>
		/// <param name="fullFileName">full path to the xml file</param>
		/// <param name="configModel"></param>
		/// <param name="properties"></param>
		/// <param name="fields"></param>
		public static void SerializeSettings(string fullFileName, ConfigurationModel configModel, List<System.Reflection.PropertyInfo> properties, List<System.Reflection.FieldInfo> fields)
		{
			XDocument doc = new XDocument(new XDeclaration(new Version(1, 0).ToString(), Encoding.UTF8.HeaderName, false.ToString()));
			doc.Add(new XElement("BoMImportConfiguration"));
			var parentElement = doc.Root;

			// The three list-valued properties get hand-written XML and are removed from the list
			// so the generic loop below does not write them again; this mutates the caller's list.
			var propertyCatalogMapping = properties.FirstOrDefault(p => p.Name.Equals("PropertyCatalogMapping"));
			if (null != propertyCatalogMapping)
			{
				properties.Remove(propertyCatalogMapping);
				var childElement = SerializeCatalogMapping(configModel, propertyCatalogMapping);
				parentElement.Add(childElement);
			}

			// save templates
			var templatesProperty = properties.FirstOrDefault(p => p.Name.Equals("Templates"));
			if (null != templatesProperty)
			{
				properties.Remove(templatesProperty);
				// A null Templates list writes no element at all, unlike PropertyCatalogMapping
				// which always writes an empty element.
				if (configModel.Templates != null)
				{
					var childElement = SerializeTemplates(configModel, templatesProperty, configModel.Templates);
					parentElement.Add(childElement);
				}
			}

			// save templates
			var templatesPropertyProperties = properties.FirstOrDefault(p => p.Name.Equals("PropertiesTemplate"));
			if (null != templatesPropertyProperties)
			{
				properties.Remove(templatesPropertyProperties);
				if (configModel.PropertiesTemplate != null)
				{
					var childElement = SerializeTemplates(configModel, templatesPropertyProperties, configModel.PropertiesTemplate);
					parentElement.Add(childElement);
				}
			}
			//here we serialize all the rest properties except PropertyCatalogMapping 
			foreach (var property in properties)
			{
				var value = property.GetValue(configModel);
				// Non-list values are written through their default XElement content conversion.
				parentElement.Add(new XElement(property.Name, value));
			}

			//here we serialize fields
			foreach (var field in fields)
			{
				// Each field value is expected to format as "Name:Value", e.g. NameValuePair gives
				// "Unit:mm" -> Name "Unit", Value "mm"; a value with no colon throws here and a
				// value containing extra colons keeps only the text before the second colon.
				var nameValuePair = field.GetValue(configModel).ToString().Split(':');
				var element = new XElement(field.Name, new XElement("Name", nameValuePair[0]));
				// only add the value element if it isn't empty
				if (!string.IsNullOrEmpty(nameValuePair[1]))
				{
					element.Add(new XElement("Value", nameValuePair[1]));
				}

				parentElement.Add(element);
			}

			// Overwrites any existing file at this path.
			doc.Save(fullFileName);
		}

		/// <summary>
		/// not a general serialization method, should be used only in regard to the configuration document properties
		/// </summary>
		/// <param name="configModel"></param>
		/// <param name="property"></param>
		/// <returns></returns>
		static XElement SerializeCatalogMapping(ConfigurationModel configModel, System.Reflection.PropertyInfo property)
		{
			XElement parentElement = new XElement(property.Name);
			foreach (var catalogMapping in configModel.PropertyCatalogMapping ?? new List<List<string>>())
			{
				// Each mapping row must hold at least three strings; shorter rows throw and extra
				// entries are dropped.
				parentElement.Add(new XElement("ArrayOfString",
					new XElement("string", catalogMapping[0]),
					new XElement("string", catalogMapping[1]),
					new XElement("string", catalogMapping[2])));
			}

			return parentElement;
		}

		/// <summary>
		/// not a general serialization method, should be used only in regard to the configuration document properties
		/// </summary>
		/// <param name="configModel"></param>
		/// <param name="property"></param>
		/// <param name="templates"></param>
		/// <returns></returns>
		static XElement SerializeTemplates(ConfigurationModel configModel, System.Reflection.PropertyInfo property, List<BOMTemplate> templates)
		{
			XElement parentElement = new XElement(property.Name);
			foreach (var template in templates)
			{
				var bomTemplate = new XElement("BOMTemplate");
				// A nameless template is written with only its Value element.
				if (template.Name == null)
				{
					bomTemplate.Add(new XElement("Value", template.Value.Select(c => new XElement("string", c))));
				}
				else
				{
					bomTemplate.Add(new XElement("Name", template.Name),
					new XElement("Value", template.Value.Select(c => new XElement("string", c))));
				}

				parentElement.Add(bomTemplate);
			}

			return parentElement;
		}

		/// <summary>
		/// the method deserializes xml file to the configuration model given
		/// </summary>
		/// <param name="fullFileName">full path to the xml file</param>
		/// <param name="currentConfiguration">input new configuration model to deserialize to</param>
		public static void DeserializeSettings(string fullFileName, ConfigurationModel currentConfiguration)
		{
			using (var stream = File.OpenRead(fullFileName))
			{
				var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ConfigurationModel));
				// The XmlSerializer pass produces typed values; the XDocument pass below only
				// decides which members the file actually contains.
				var deserializedConfig = serializer.Deserialize(stream) as ConfigurationModel;
				// The stream must be rewound because the serializer left it at the end.
				stream.Seek(0, SeekOrigin.Begin);
				var doc = XDocument.Load(stream);
				// save all field elements names so it will be possible to recognize this members later
				var fieldNameList = new List<string>();
				foreach (var element in doc.Root.Elements())
				{
					// Empty elements are skipped, so the current value is kept instead of being
					// cleared.
					if (element.IsEmpty)
						continue;
					var name = element.Name.ToString();
					
					//get the all public instance properties by its xml name
					var prop = typeof(ConfigurationModel).GetProperty(name);

					// Names that are not properties are assumed to be public fields and handled
					// after the properties.
					if (null == prop)
					{
						//public instance properties do not work for the fields, 
						//so in this case we should process the currentElement as a KeyValueElement
						fieldNameList.Add(name);
						continue;
					}

					// Read-only and XmlIgnore properties keep their current values even if the
					// file has them.
					if (prop.CanWrite && prop.CustomAttributes.FirstOrDefault(a => a.AttributeType == typeof(System.Xml.Serialization.XmlIgnoreAttribute)) == null)
					{
						var newValue = prop.GetValue(deserializedConfig);
						// Only members present in the file are copied, so absent settings keep the
						// defaults of currentConfiguration.
						prop.SetValue(currentConfiguration, newValue);
					}
				}
				// now process all fields
				// Fields are all public members so we need to use another method to set the value
				foreach (var fieldName in fieldNameList)
				{
					var field = typeof(ConfigurationModel).GetField(fieldName);
					// Unknown element names are ignored silently.
					if (null != field)
					{
						var newValue = field.GetValue(deserializedConfig);
						field.SetValue(currentConfiguration, newValue);
					}

				}
			}
		}
	}
}
