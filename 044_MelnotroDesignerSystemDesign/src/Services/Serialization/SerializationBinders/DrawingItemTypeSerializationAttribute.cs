using System;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

/// <summary>
/// The drawing item type whose data a page's item data class stores.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class DrawingItemTypeSerializationAttribute : Attribute
{
    public DrawingItemTypeSerializationAttribute(DrawingDocumentItemType itemType)
    {
        ItemType = itemType;
    }

    public DrawingDocumentItemType ItemType { get; }
}
