/*
 * Turns a drawing hit-test result into a display item with a name and a description for the hit
 * target. The name comes from the item type's description, with connection branches and linked
 * properties handled as special cases. The description is the connection group's designator for
 * connections, and for other items it is a Designator property found by reflection on the item or
 * its parent.
 */
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.UI.Components.Common.Hittest;
using Melnotro.Designer.SystemDesign.UI.Models.HitTestResolver;
using AutoMapper;

using System;
using System.Reflection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Dialogs;

/// <summary>
/// Разрешитель получения результата <see cref="HitTestedItem"/> для взаимодействия с целями хит-теста.
/// </summary>
internal class HitTestedItemResolver : ITypeConverter<DrawingHitTestResult, HitTestedItem>
{
    /// <inheritdoc/>
    public HitTestedItem Convert(DrawingHitTestResult source, HitTestedItem destination, ResolutionContext context)
    {
        var item = new HitTestedItem();
        var drawingItem = source.DrawingItem;

        item.SourceObject = source;

        switch (drawingItem.ItemType)
        {
            case DrawingDocumentItemType.Connection:
                var connItem = (ConnectionDocumentItem)drawingItem;

                // A connection that starts a branch gets the branch type description appended
                // after the connection type.
                var postfix = string.Empty;
                if (GraphicConnectionHelper.IsStartOfConnectionBranch(connItem))
                {
                    postfix = ConnectionDrawingItemTypes.Branch.GetDescription();
                }

                item.Name = $"{connItem.ItemType.GetDescription()} {postfix}";
                // Null when the connection has no group.
                item.Description = connItem.ConnectionGroup?.Designator;
                break;

            case DrawingDocumentItemType.LinkedProperty:
                var property = (LinkedPropertyDocumentItem)drawingItem;
                var propertyName = GetLinkedPropertyName(property);

                item.Name = propertyName;
                item.Description = GetComponentDescription(drawingItem);
                break;

            default:
                item.Name = source.DrawingItem.ItemType.GetDescription();
                item.Description = GetComponentDescription(drawingItem);
                break;
        }

        return item;
    }

    private string GetComponentDescription(DrawingDocumentItem documentItem)
    {
        // Looks up the property by name through reflection. The item's own Designator wins, then
        // its parent's, and an empty string is returned when neither has one; the value is cast to
        // string.
        if (ObjectHelper.HasProperty(documentItem, "Designator", out PropertyInfo propertyInfo))
        {
            return (string)propertyInfo.GetValue(documentItem);
        }

        if (ObjectHelper.HasProperty(documentItem.Parent, "Designator", out propertyInfo))
        {
            return (string)propertyInfo.GetValue(documentItem.Parent);
        }

        return string.Empty;
    }

    private string GetLinkedPropertyName(LinkedPropertyDocumentItem property)
    {
        var propertyTypeDescription = GetPropertyTypeDescription(property);
        var parentTypeDescription = property.Parent.ItemType.GetDescription();
        // Properties of a connection group are labelled with the connection type description, so
        // they read as properties of a connection.
        if (property.Parent.ItemType == DrawingDocumentItemType.ConnectionGroup)
        {
            parentTypeDescription = DrawingDocumentItemType.Connection.GetDescription();
        }

        return $"{parentTypeDescription} {propertyTypeDescription}";
    }

    private string GetPropertyTypeDescription(LinkedPropertyDocumentItem property)
    {
        // The Designator group uses the enum name and the Parameters group a fixed label; any
        // other group uses the property's own name.
        switch (property.Group)
        {
            case LinkedPropertyGroupType.Designator:
                return LinkedPropertyGroupType.Designator.ToString();

            case LinkedPropertyGroupType.Parameters:
                return "Parameter";

            default:
                return property.Name;
        }
    }
}
