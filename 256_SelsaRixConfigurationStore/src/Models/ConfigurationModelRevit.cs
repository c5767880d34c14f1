using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SelsaRix.ConfigurationStore.Models
{
	/// <summary>
	/// All models share this root name, so one file shape is readable as the base
	/// ConfigurationModel.
	/// </summary>
	[XmlRoot("BoMImportConfiguration", IsNullable = false)]
	[ConfigurationControlVisibility(ConfigurationControls.DefaultCatalog,true)]
	[ConfigurationControlVisibility(ConfigurationControls.GroupAllConfigurations, false)]
	[ConfigurationControlVisibility(ConfigurationControls.IncludeWeldment, false)]
	[ConfigurationControlVisibility(ConfigurationControls.PartNumberSelector, false)]
	[ConfigurationControlVisibility(ConfigurationControls.UseCategories, true)]
	[ConfigurationControlVisibility(ConfigurationControls.UseDefaultCatalogMapping, true)]
	[ConfigurationControlVisibility(ConfigurationControls.ViewsGeneration, true)]
	[ConfigurationControlVisibility(ConfigurationControls.Viewer3D, false)]
	[ConfigurationControlVisibility(ConfigurationControls.CloudConfiguration, true)]
	[ConfigurationControlVisibility(ConfigurationControls.SendDrawingToCloud, true)]
	[ConfigurationControlVisibility(ConfigurationControls.IncluceImportExportButtons, false)]
	public class ConfigurationModelRevit : ConfigurationModel
	{
		/// <summary>
		/// the property is shown in WinForms config only and is deprecated
		/// </summary>
		public int QuantityOfItems { get; set; }

		/// <summary>
		/// equal to OneCategoryEnough=false if MCR is on.
		/// Implying: OneCategoryEnough=true if MCR is off.
		/// </summary>
		public bool MultipleCategoriesRule { get; set; } = false;

		/// <summary>
		/// true if AddIn is opened in a web pane, false if not.
		/// </summary>
		public bool WebPaneMode { get; set; } = false;

		/// <summary>
		/// need to store the category selected in the WinForm config UI
		/// </summary>
		public string SelectedCategory { get; set; } = string.Empty;

		/// <summary>
		/// need to store the categories selected in the AddIn web pane
		/// </summary>
		public List<string> LastSelectedCategories { get; set; } = new List<string>();

		/// <summary>
		/// this property is shown in WinForms Config only
		/// </summary>
		public int QuantityOfTopProperties { get; set; } = 5;

		/// <summary>
		/// one hash map to show both UIs what catalog to create (the map key is Revit category), 
		/// to drop selected items to the proper catalog (if any revit category) in AddIn 
		/// and to create a path for output if needed in the WinForms version
		/// </summary>
		public List<KeyValueElement> RevitCategoryMapping { get; set; } = new List<KeyValueElement>();

		public ConfigurationModelRevit()
		{
			// Revit starts with DebugMode 1, unlike models that keep the base default.
			DebugMode = 1;
		}
	}

	[Serializable]
	public class KeyValueElement
	{
		public string Key { get; set; }
		public List<List<string>> Value { get; set; }
	}
}
