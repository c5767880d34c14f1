/*
 * Data shapes for a BoM view configuration: a list of column Property entries, owner and update
 * fields, flags, and a UserData wrapper that holds a settings object. Many members are dynamic, so
 * whatever JSON value arrives is kept without a fixed type.
 */
using SelsaRix.GarmeTia.Models.SelsaRixSettings;
using System.Collections.Generic;
using System.Dynamic;

namespace SelsaRix.GarmeTia.Models.BomViewConfig
{
	public class Property
	{
		public string name { get; set; }
		public string propertyid { get; set; }
		public string datatype { get; set; }
		public bool enabled { get; set; }
		public bool pnProperty { get; set; }
		public string sourcePropertyId { get; set; }
		public string source { get; set; }
		/// <summary>
		/// Because alias is dynamic it can be any JSON value, and code that reads it must check its
		/// shape at run time.
		/// </summary>
		public dynamic alias { get; set; }
	}
	
	public class BomViewConfig
	{
		public dynamic _id { get; set; }
		public string name { get; set; }
		public dynamic sourceId { get; set; }
		public List<Property> columns { get; set; }
		public string created_by { get; set; }
		public dynamic updated_by { get; set; }
		public string nameuri { get; set; }
		public dynamic defaultCatalogId { get; set; }
		public bool geometricalData { get; set; }
		public bool combineByName { get; set; }
		public dynamic categoryMapping { get; set; }
		public dynamic modelTypes { get; set; }
		public dynamic drawings { get; set; }
		public UserData userData { get; set; }
	}
	
	public class UserData
	{
		/// <summary>
		/// The type name is qualified because the property has the same name as its type,
		/// SelsaRixSettings.
		/// </summary>
		public Models.SelsaRixSettings.SelsaRixSettings SelsaRixSettings { get; set; }
	}
}
