/*
 * Supplies export cell text for part request items. Each requested column name is matched against
 * the localized resource column titles and answered with the matching property of the item.
 * LoadData hands the column list to the base class and then passes the items to ProcessData. The
 * event handler given to the constructor is passed on to Initialize.
 */
using System;
using System.Collections.Generic;
using VaultExplorer.Common;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.EventArguments;
using Properties = VaultExplorer.Common.Wpf.Properties;

namespace Plugins.PartRequests.Wpf
{
	internal class ExportDataProvider : AbstractExportDataProvider<PartRequestTaskItem>
	{
		public ExportDataProvider(EventHandler<DataSourceEventArgs> argEventHandlerProcessData)
		{
			Initialize(argEventHandlerProcessData);
		}

		public void LoadData(IList<string> columns, IList<PartRequestTaskItem> source)
		{
			LoadData(columns);
			ProcessData(source);
		}

		#region Overrides of AbstractExportDataProvider<PartRequestTaskItem>
		/// <summary>
		/// Names are compared with current-culture rules against resource strings, so the match
		/// follows the UI language. Only RequestId is converted with ToString; every other property
		/// is returned as stored, so a null property yields null.
		/// </summary>
		protected override string GetOptionValueByName(PartRequestTaskItem component, string columnName)
		{
			if (string.Equals(columnName, Properties.Resources.Column_RequestId, StringComparison.CurrentCulture))
			{
				return component.RequestId.ToString();
			}
			else if (string.Equals(columnName, Properties.Resources.Column_RequiredToDate, StringComparison.CurrentCulture))
			{
				return component.RequiredToDate;
			}
			else if (string.Equals(columnName, Properties.Resources.Column_Manufacturer, StringComparison.CurrentCulture))
			{
				return component.Manufacturer;
			}
			else if (string.Equals(columnName, Properties.Resources.Column_ManufacturerPartNumbers, StringComparison.CurrentCulture))
			{
				return component.ManufacturerPartNumbers;
			}
			else if (string.Equals(columnName, Properties.Resources.Column_Description, StringComparison.CurrentCulture))
			{
				return component.Description;
			}
			else if (string.Equals(columnName, Properties.Resources.Column_CreatedBy, StringComparison.CurrentCulture))
			{
				return component.CreatedBy;
			}
			else if (string.Equals(columnName, Properties.Resources.Column_CreatedAt, StringComparison.CurrentCulture))
			{
				return component.CreatedAt;
			}
			else if (string.Equals(columnName, Properties.Resources.Column_Assignee, StringComparison.CurrentCulture))
			{
				return component.Assignee;
			}
			else if (string.Equals(columnName, Properties.Resources.Column_State, StringComparison.CurrentCulture))
			{
				return component.State;
			}
			else if (string.Equals(columnName, Properties.Resources.Column_ComponentType, StringComparison.CurrentCulture))
			{
				return component.ComponentTypeHrid;
			}

			// A column with no match, for example "Weight", yields "Weight[Unknown]" instead of an
			// error.
			return $"{columnName}[Unknown]";
		}
		#endregion
	}
}
