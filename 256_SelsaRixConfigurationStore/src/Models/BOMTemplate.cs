using System;
using System.Collections;
using System.Collections.Generic;

namespace SelsaRix.ConfigurationStore.Models
{
	/// <summary>
	/// A template used to filter properties in BoM or catalog
	/// </summary>
	public class BOMTemplate
	{
		/// <summary>
		/// A single shared instance; ContainsProperty checks reference equality with it, so a copy
		/// named the same does not match everything.
		/// </summary>
		public static readonly BOMTemplate Default = new BOMTemplate("Default BOM Template");

		public string Name { get; set; }

		/// <summary>
		/// Matching ignores case, so "Mass" and "mass" count as one entry.
		/// </summary>
		public HashSet<string> Value { get; }

		/// <summary>
		/// Create a template without a name
		/// </summary>
		public BOMTemplate()
		{
			Value = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Create a template with given name and template
		/// </summary>
		/// <param name="name"></param>
		public BOMTemplate(string name) :this()
		{
			Name = name;
		}

		/// <summary>
		/// Check if a given property name is a part of the template.
		/// The default template returns true for all propertyNames
		/// </summary>
		public bool ContainsProperty(string propertyName)
		{
			// The default template means every property is included, whatever its Value holds.
			if (this == Default)
				return true;

			return Value.Contains(propertyName);
		}

		/// <summary>
		/// Exposes only the property names, not the template name.
		/// </summary>
		public IEnumerator<string> GetEnumerator()
		{
			return Value.GetEnumerator();
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
