/*
 * Picks a text key for a drawing item. Connections, connection groups and connection points get
 * the description of their connection group's ConnectionType. Every other item gets the name of
 * its ItemType value.
 */
using System;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers
{
	public static class AdesHelpIdHelper
	{
		private static readonly DrawingDocumentItemType[] ConnectionItemTypes =
		{
			DrawingDocumentItemType.Connection,
			DrawingDocumentItemType.ConnectionGroup,
			DrawingDocumentItemType.ConnectionPoint
		};

		public static string GetSubItemKeyByItemType(GraphicalObjects.Implementation.DrawingDocumentItem item)
		{
			if (ConnectionItemTypes.Contains(item.ItemType))
			{
				ConnectionGroupDrawingDocumentItem connectionGroup;
				// Connections and connection points reach their group through ConnectionGroup, so
				// they must be ConnectionDocumentItemBase instances or the cast throws
				// InvalidCastException; a group item is its own group.
				if (item.ItemType == DrawingDocumentItemType.Connection || item.ItemType == DrawingDocumentItemType.ConnectionPoint)
				{
					connectionGroup = ((ConnectionDocumentItemBase)item).ConnectionGroup;
				}
				else
				{
					connectionGroup = (ConnectionGroupDrawingDocumentItem)item;
				}

				return connectionGroup.ConnectionType.GetDescription();
			}
			// For example, an item of type LinkedComponent yields "LinkedComponent".
			return item.ItemType.ToString();
		}
	}
}
