/*
 * Declares the Creo configuration model, which adds no members to the base model; its attributes
 * only choose which configuration controls are shown or hidden for this CAD system.
 */
using System.Xml.Serialization;

namespace SelsaRix.ConfigurationStore.Models
{
	/// <summary>
	/// Matches the root element name that SerializeSettings writes for every configuration file.
	/// </summary>
	[XmlRoot("BoMImportConfiguration", IsNullable = false)]
	[ConfigurationControlVisibility(ConfigurationControls.CloudConfiguration, true)]
	[ConfigurationControlVisibility(ConfigurationControls.DefaultCatalog, true)]
	[ConfigurationControlVisibility(ConfigurationControls.SendDrawingToCloud,true)]
	[ConfigurationControlVisibility(ConfigurationControls.SendStepModelToCloud,true)]
	[ConfigurationControlVisibility(ConfigurationControls.SendSTLModelToCloud,true)]
	[ConfigurationControlVisibility(ConfigurationControls.ViewsGeneration,false)]
	[ConfigurationControlVisibility(ConfigurationControls.BOMTemplate,true)]
	[ConfigurationControlVisibility(ConfigurationControls.UpdatePropertiesEnabled, false)]

	public class ConfigurationModelCreo : ConfigurationModel
	{
	}
}
