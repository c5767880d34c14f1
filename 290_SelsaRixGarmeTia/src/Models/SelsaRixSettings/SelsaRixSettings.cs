/*
 * Settings tree with SelsaRixSettings at the root: property filters, catalog and BOM templates,
 * category settings, two feature flags and a part-number property name. No JsonProperty attributes
 * appear, so each property binds to a key of its own name.
 */
using System.Collections.Generic;

namespace SelsaRix.GarmeTia.Models.SelsaRixSettings
{
    public class Category
    {
        public string CatName { get; set; }
        public string CatalogId { get; set; }
        public string CatalogName { get; set; }
    }
    public class CategorySettings
    {
        public string CategoryProperty { get; set; }
        /// <summary>
        /// Categories stays null when its key is absent.
        /// </summary>
        public List<Category> Categories { get; set; }
    }

    public class PropertiesFilter
    {
        public List<Filter> Filters { get; set; }
        public string CatFilter { get; set; }
        public string BomFilter { get; set; }
    }

    public class Filter
    {
        public string FilterName { get; set; }
        /// <summary>
        /// Each filter is a name paired with a list of property strings.
        /// </summary>
        public List<string> Properties { get; set; }
    }

    public class Template
    {
        public string Name { get; set; }
        public string Id { get; set; }
    }

    public class Templates
    {
        public Template CatalogTemplate { get; set; }
        public Template BomTemplate { get; set; }
    }

    public class SelsaRixSettings
    {
        public PropertiesFilter PropFilters { get; set; }
        public Templates Templates { get; set; }
        /// <summary>
        /// UseCategories and SendImages default to false when absent.
        /// </summary>
        public bool UseCategories { get; set; }
        public bool SendImages { get; set; }
        public CategorySettings CatSettings { get; set; }
        public string PartNumberProperty { get; set; }
    }
}
