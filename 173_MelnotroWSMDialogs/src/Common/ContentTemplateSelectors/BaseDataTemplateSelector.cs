/*
 * Resolves data templates by resource key for derived template selectors and caches each result in
 * one static dictionary. When a key has no template, a template that shows the key as plain text
 * is used instead.
 */
using DevExpress.Xpf.Grid;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.WSM.Dialogs.Common.ContentTemplateSelectors
{
	public abstract class BaseDataTemplateSelector: DataTemplateSelector
	{
		/// <summary>
		/// This cache is shared by every subclass. A failed lookup is cached as null, so later
		/// calls skip the resource search for that key.
		/// </summary>
		private static readonly Dictionary<string, DataTemplate> cacheDataTemplates = new Dictionary<string, DataTemplate>();
		//creation of a new instance of DataTemplate and its private creation is not available in the framework
		protected static readonly DataTemplate EmptyDataTemplate = new DataTemplate();

		protected DataTemplate TryGetDataTemplate(FrameworkElement element, string nameTemplate)
		{
			if (cacheDataTemplates.TryGetValue(nameTemplate, out DataTemplate dataTemplate))
				return dataTemplate;

			var dataTemplateFind = element?.TryFindResource(nameTemplate) as DataTemplate;
			cacheDataTemplates.Add(nameTemplate, dataTemplateFind);

			return dataTemplateFind;
		}

		protected DataTemplate GetDataTemplateOrTextFallback(FrameworkElement element, string nameTemplate)
		{
			var dataTemplate = TryGetDataTemplate(element, nameTemplate);
			
			if (dataTemplate != null)
				return dataTemplate;

			var factory = new FrameworkElementFactory(typeof(TextBlock));
			factory.SetValue(TextBlock.TextProperty, nameTemplate);

			dataTemplate = new DefaultDataTemplate { VisualTree = factory };
			// This uses the indexer rather than Add because TryGetDataTemplate has already stored
			// null under this key.
			cacheDataTemplates[nameTemplate] = dataTemplate;

			return dataTemplate;
		}
	}
}
